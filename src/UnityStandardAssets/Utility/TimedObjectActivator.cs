using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;


namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Each entry's action runs once, timed from Awake. The coroutine actions stop if this object
    /// is deactivated or destroyed before their delay ends.
    /// </summary>
    public class TimedObjectActivator : MonoBehaviour
    {
        public enum Action
        {
            Activate,
            Deactivate,
            Destroy,
            ReloadLevel,
            Call
        }


        [System.Serializable]
        public class Entry
        {
            public GameObject target;        // the game object to target
            public Action action;            // the action to perform on the game object
            public float delay;              // the delay after which to perform the action
        }


        [System.Serializable]
        public class Entries
        {
            public Entry[] entries;          // the entries that define the actions to carry out on objects
        }


        public Entries entries = new Entries(); // the entries used for this instance


        /// <summary>
        /// All entries are scheduled together, so each delay is measured from Awake, not from the
        /// previous entry.
        /// </summary>
        private void Awake ()
        {
            // activate each object
            foreach (var entry in entries.entries)
            {
                switch (entry.action)
                {
                    case Action.Activate:
                        StartCoroutine(Activate(entry));
                        break;

                    case Action.Deactivate:
                        StartCoroutine(Deactivate(entry));
                        break;

                    case Action.Destroy:
                        Destroy(entry.target, entry.delay);
                        break;

                    case Action.ReloadLevel:
                        StartCoroutine(ReloadLevel(entry));
                        break;
                }
            }
        }


        private IEnumerator Activate(Entry entry)
        {
            // wait for object's delay time, then activate it
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(true);
        }


        private IEnumerator Deactivate(Entry entry)
        {
            // wait for object's delay time, then deactivate it
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(false);
        }


        private IEnumerator ReloadLevel(Entry entry)
        {
            // wait for object's delay time, then reload level
            yield return new WaitForSeconds(entry.delay);
            // Reloads, by name, the first scene in the loaded-scene list. It loads in single mode,
            // so every other open scene is unloaded.
            SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
        }
    }
}
