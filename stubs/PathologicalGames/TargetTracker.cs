// Stand-in for Path-o-logical Games' TargetTracker: collects trigger entrants on its target layers
// and tells its listeners about the others.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class TargetTracker : MonoBehaviour
    {
        public delegate void OnNotDetectedDelegate(TargetTracker source, Target target);

        public LayerMask targetLayers;
        public List<Target> targets = new List<Target>();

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
            Target target = new Target(other.transform);
            if ((targetLayers.value & (1 << other.gameObject.layer)) != 0)
                targets.Add(target);
            else if (onNotDetected != null)
                onNotDetected(this, target);
        }

        public override string ToString()
        {
            return name;
        }
    }
}
