// Stand-in for UnityEngine.GameObject: components, activation (Awake on first activation,
// OnEnable/OnDisable at once), tags, layers and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;
        internal bool keptOnLoad;

        public int layer;
        public string tag = "Untagged";

        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AttachComponent(typeof(Transform));
            live.Add(this);
        }

        public bool activeSelf { get { return selfActive; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            bool was = activeInHierarchy;
            if (!value) Deactivated(was);
            selfActive = value;
            if (value && !was && activeInHierarchy) Activated();
        }

        /// <summary>Awake (once) and OnEnable for every behaviour of the tree that is now active.</summary>
        internal void Activated()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray())
            {
                if (destroyed || !selfActive) return;
                if (c is Behaviour b) b.Activate();
            }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Activated();
        }

        void Deactivated(bool wasActive)
        {
            if (!wasActive) return;
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.selfActive) child.gameObject.Deactivated(true);
            foreach (Component c in components.ToArray())
                if (c is Behaviour b) b.Deactivate();
        }

        internal Component AttachComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            foreach (RequireComponent r in typeof(T).GetCustomAttributes<RequireComponent>(true))
                if (!components.Any(r.m_Type0.IsInstanceOfType)) AttachComponent(r.m_Type0);
            var c = (T)AttachComponent(typeof(T));
            if (activeInHierarchy && c is Behaviour b) b.Activate();
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is Behaviour b && activeInHierarchy) b.Deactivate();
            components.Remove(c);
            c.destroyed = true;
        }

        internal void DestroyTree()
        {
            Deactivated(activeInHierarchy);
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.DestroyTree();
            transform.parentTransform?.children.Remove(transform);
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            live.Remove(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            var results = new List<T>();
            transform.Collect(results);
            return results.ToArray();
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public static GameObject Find(string name)
        {
            // Matches the whole name only, whereas Unity reads a name containing slashes as a path
            // through the hierarchy.
            return live.FirstOrDefault(go => go.activeInHierarchy && go.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return live.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
        }

        /// <summary>Calls the named method, whatever its access, on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // Messages go out even when this object is inactive, whereas Unity sends none to
            // inactive objects.
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && mb.Call(methodName, value))
                    received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner?.transform; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            results.Clear();
            transform.Collect(results);
        }

        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        internal bool awoken;
        bool onEnableSent;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (owner == null || !awoken || !owner.activeInHierarchy) return;
                if (value) SendEnable(); else SendDisable();
            }
        }

        internal void Activate()
        {
            if (!awoken) { awoken = true; Message("Awake"); }
            if (m_Enabled && !destroyed && owner.activeInHierarchy) SendEnable();
        }

        internal void Deactivate()
        {
            if (m_Enabled) SendDisable();
            OnDeactivated();
        }

        void SendEnable() { if (!onEnableSent) { onEnableSent = true; Message("OnEnable"); } }

        void SendDisable() { if (onEnableSent) { onEnableSent = false; Message("OnDisable"); } }

        internal virtual void Message(string name) { }

        internal virtual void OnDeactivated() { }
    }
}
