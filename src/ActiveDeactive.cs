/*
 * Logs whenever this object's renderer enters or leaves any camera's view.
 */
using UnityEngine;

public class ActiveDeactive : MonoBehaviour {
    /// <summary>
    /// Unity sends these only to objects with a Renderer.
    /// </summary>
    private void OnBecameInvisible() {
        print("Invisible");
    }
    private void OnBecameVisible() {
        print("Visible");
    }
}
