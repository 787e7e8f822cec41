// Stand-in for the Google Play Games plugin's PlayGamesPlatform: Unity's local social platform
// (sign-in and best scores) plus the leaderboard UI and sign-out.
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : Local
    {
        public static bool DebugLogEnabled;

        static PlayGamesPlatform instance;

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null) instance = new PlayGamesPlatform();
                return instance;
            }
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        /// <summary>
        /// Only logs the best score stored for this leaderboard, where the real plugin opens the
        /// native leaderboard screen.
        /// </summary>
        public void ShowLeaderboardUI(string leaderboardId)
        {
            long best;
            if (leaderboardId != null && Scores.TryGetValue(leaderboardId, out best))
                Debug.Log("Leaderboard " + leaderboardId + ": best score " + best);
            else
                Debug.Log("Leaderboard " + leaderboardId + ": no score yet");
        }

        public void SignOut()
        {
            ((LocalUser)localUser).SetAuthenticated(false);
        }
    }
}
