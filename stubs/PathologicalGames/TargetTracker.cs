// Stand-in for Path-o-logical Games' TargetTracker: tells its listeners about the trigger entrants
// that are not on its target layers.
using UnityEngine;

namespace PathologicalGames
{
    public class TargetTracker : MonoBehaviour
    {
        public delegate void OnNotDetectedDelegate(TargetTracker source, Target target);

        public LayerMask targetLayers;

        OnNotDetectedDelegate onNotDetected;

        public void AddOnNotDetectedDelegate(OnNotDetectedDelegate del)
        {
            onNotDetected += del;
        }

        public void RemoveOnNotDetectedDelegate(OnNotDetectedDelegate del)
        {
            onNotDetected -= del;
        }

        void OnTriggerEnter(Collider other)
        {
            if ((targetLayers.value & (1 << other.gameObject.layer)) == 0 && onNotDetected != null)
                onNotDetected(this, new Target(other.transform));
        }

        public override string ToString()
        {
            return name;
        }
    }
}
