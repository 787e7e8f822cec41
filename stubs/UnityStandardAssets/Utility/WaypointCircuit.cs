// Stand-in for Unity Standard Assets' WaypointCircuit: the path an enemy follows (no waypoints kept).
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class WaypointCircuit : MonoBehaviour
    {
    }
}
