// Stand-in for UnityEngine.MonoBehaviour: messages found by name whatever their access,
// coroutines, Invoke/InvokeRepeating and print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal bool started;
        readonly List<Routine> routines = new List<Routine>();
        readonly List<Invocation> invokes = new List<Invocation>();

        class Routine
        {
            public IEnumerator body;
            public int resumeFrame;
            public double resumeTime;
        }

        class Invocation
        {
            public string name;
            public double due;
            public float rate;
        }

        /// <summary>The method of that name taking the given argument, or none when argType is null.</summary>
        static MethodInfo Find(Type type, string name, Type argType)
        {
            if (methods.TryGetValue((type, name + argType), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] p = m.GetParameters();
                    if (m.Name == name && (argType == null ? p.Length == 0 : p.Length == 1 && p[0].ParameterType.IsAssignableFrom(argType)))
                        { found = m; break; }
                }
            return methods[(type, name + argType)] = found;
        }

        /// <summary>Calls a message by name with no argument or one; an exception is logged, as Unity does.</summary>
        internal bool Call(string name, object value)
        {
            MethodInfo m = Find(GetType(), name, value?.GetType()) ?? Find(GetType(), name, null);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
                if (result is IEnumerator routine) StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        internal override void Message(string name) { Call(name, null); }

        internal override void OnDeactivated() { routines.Clear(); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var r = new Routine { body = routine };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        void Step(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.resumeFrame = Time.frameCount + 1;
            // Every yielded value except WaitForSeconds, a yielded Coroutine included, resumes on
            // the next frame here, whereas Unity waits for a yielded Coroutine to finish.
            r.resumeTime = r.body.Current is WaitForSeconds wait ? Host.now + wait.seconds : 0;
        }

        internal void StepRoutines()
        {
            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && Time.frameCount >= r.resumeFrame && Host.now + 1e-6 >= r.resumeTime)
                    Step(r);
        }

        internal void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (destroyed || !invokes.Contains(i) || Host.now + 1e-6 < i.due) continue;
                if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
                Call(i.name, null);
            }
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Invocation { name = methodName, due = Host.now + time, rate = repeatRate });
        }

        public bool IsInvoking(string methodName) { return invokes.Exists(i => i.name == methodName); }

        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.name == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }
}
