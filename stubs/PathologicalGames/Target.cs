// Stand-in for Path-o-logical Games' Target (TriggerTrackers): one object a tracker has seen.
using UnityEngine;

namespace PathologicalGames
{
    public struct Target
    {
        public GameObject gameObject;

        public Target(Transform transform)
        {
            gameObject = transform.gameObject;
        }

        public override string ToString()
        {
            return gameObject != null ? gameObject.name : "null";
        }
    }
}
