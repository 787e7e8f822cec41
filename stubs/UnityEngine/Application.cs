// Stand-in for Unity's Debug, Application, PlayerPrefs and SceneManager: logs go to the console and
// to Application.logMessageReceived; loading a scene clears every object not kept by DontDestroyOnLoad.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum LogType { Error, Exception, Log }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Debug
    {
        static void Write(string message, LogType type)
        {
            Console.WriteLine(type == LogType.Log ? message : type + ": " + message);
            Application.Raise(message, type);
        }

        public static void Log(object message) { Write(message?.ToString() ?? "Null", LogType.Log); }

        public static void LogError(object message) { Write(message?.ToString(), LogType.Error); }

        public static void LogException(Exception exception) { Write(exception.ToString(), LogType.Exception); }

        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>
        /// The stack trace is always an empty string here, where Unity passes the trace of the log
        /// call.
        /// </summary>
        internal static void Raise(string message, LogType type) { logMessageReceived?.Invoke(message, "", type); }

        public static string productName = "Game";

        /// <summary>The device's network state; the host may set it.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only, so values are lost when the process ends, whereas Unity writes
        /// PlayerPrefs to disk.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }

        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    namespace SceneManagement
    {
        public struct Scene
        {
            public string name { get; internal set; }
        }

        public static class SceneManager
        {
            static Scene current = new Scene { name = "0" };

            /// <summary>
            /// Ignores the index and gives the last loaded scene, unlike Unity, which returns the
            /// scene at that index.
            /// </summary>
            public static Scene GetSceneAt(int index) { return current; }

            public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex.ToString()); }

            /// <summary>Clears every object not kept by DontDestroyOnLoad; scenes have no content here.</summary>
            public static void LoadScene(string sceneName)
            {
                foreach (GameObject go in GameObject.live.ToArray())
                    if (go.transform.parent == null && !go.keptOnLoad) Object.Destroy(go);
                current = new Scene { name = sceneName };
            }
        }
    }

    public sealed class SerializeField : Attribute { }

    public sealed class HideInInspector : Attribute { }

    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
