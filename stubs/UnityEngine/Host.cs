// The engine stand-in's own frame loop (not Unity API): the host (example or test) runs frames with
// Host.Frame, in Unity's order: Start, FixedUpdate, Update, invokes, coroutines, LateUpdate, then
// delayed destroys.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static double now;
        static readonly List<(double due, Action action)> scheduled = new List<(double, Action)>();

        internal static void Schedule(float seconds, Action action) { scheduled.Add((now + seconds, action)); }

        /// <summary>Runs one frame of the given length in real seconds (scaled by Time.timeScale).</summary>
        public static void Frame(float seconds = 0.02f)
        {
            Time.frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;

            MonoBehaviour[] all = GameObject.live.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour b in all)
                if (Live(b) && !b.started) { b.started = true; b.Call("Start", null); }
            Send(all, "FixedUpdate");
            Send(all, "Update");
            foreach (MonoBehaviour b in all) if (!b.destroyed) b.RunInvokes();
            foreach (MonoBehaviour b in all) if (!b.destroyed) b.StepRoutines();
            Send(all, "LateUpdate");
            foreach (var s in scheduled.Where(s => s.due <= now + 1e-6).ToArray())
            {
                scheduled.Remove(s);
                s.action();
            }
        }

        /// <summary>Runs frames of the given length until the given seconds of real time have passed.</summary>
        public static void Run(float seconds, float frame = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / frame); i > 0; i--) Frame(frame);
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        static void Send(MonoBehaviour[] all, string message)
        {
            foreach (MonoBehaviour b in all)
                if (Live(b) && b.started) b.Call(message, null);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
        public static float time;
        public static int frameCount;
    }
}
