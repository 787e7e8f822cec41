// Stand-in for Unity Standard Assets' CrossPlatformInputManager: keeps the held state of the
// virtual buttons that on-screen buttons press and release.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, bool> held = new Dictionary<string, bool>();
        static readonly Dictionary<string, int> pressedFrame = new Dictionary<string, int>();

        public static bool GetButton(string name)
        {
            bool isHeld;
            return held.TryGetValue(name, out isHeld) && isHeld;
        }

        // True only during the first frame run after the press.
        public static bool GetButtonDown(string name)
        {
            int frame;
            return GetButton(name) && pressedFrame.TryGetValue(name, out frame) && Time.frameCount == frame + 1;
        }

        public static void SetButtonDown(string name)
        {
            held[name] = true;
            pressedFrame[name] = Time.frameCount;
        }

        public static void SetButtonUp(string name)
        {
            held[name] = false;
        }
    }
}
