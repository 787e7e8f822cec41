// Stand-in for the GameAnalytics SDK: records progression events instead of sending them.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static readonly List<string> Events = new List<string>();

        public static void NewProgressionEvent(GAProgressionStatus status, string progression01)
        {
            string e = status + ":" + progression01;
            Events.Add(e);
            Debug.Log("GameAnalytics progression event " + e);
        }
    }
}
