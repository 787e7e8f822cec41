/*
 * Logs a message each time the TargetTracker on the same GameObject raises its not-detected event,
 * subscribing while enabled and unsubscribing when disabled.
 */
using UnityEngine;
using PathologicalGames;

// To use TargetTracker
public class DemoAreaTargetTrackerOnNotDetected : MonoBehaviour
{
	protected TargetTracker tracker;

	protected void Awake()
	{ tracker = GetComponent<TargetTracker>(); }

	protected void OnEnable()
	{
		// Awake runs before OnEnable, so the tracker has already been looked up here; without the
		// component, nothing is subscribed.
		if ( tracker != null )
			tracker.AddOnNotDetectedDelegate( OnNotDetected );
	}

	protected void OnDisable()
	{
		if ( tracker != null )
			tracker.RemoveOnNotDetectedDelegate( OnNotDetected );
	}

	protected void OnNotDetected( TargetTracker source, Target target )
	{ Debug.Log( string.Format( "OnNotDetected triggered for tracker '{0}' by target '{1}'.", source, target ) );	}
}
