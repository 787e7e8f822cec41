// Stand-in for Unity Standard Assets' WaypointProgressTracker: keeps the circuit it is given.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class WaypointProgressTracker : MonoBehaviour
    {
        public WaypointCircuit circuit;

        public void SetCircuit(WaypointCircuit newCircuit)
        {
            circuit = newCircuit;
        }
    }
}
