// Stand-in for Unity's Social API: the default Active platform is Unity's local one, which signs in
// a local user and keeps the best reported score per leaderboard.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
    }

    public class Local : ISocialPlatform
    {
        public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

        public ILocalUser localUser { get; } = new Impl.LocalUser();

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool ok = localUser.authenticated;
            if (ok && (!Scores.TryGetValue(board, out long best) || score > best)) Scores[board] = score;
            callback?.Invoke(ok);
        }
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public class LocalUser : ILocalUser
    {
        bool signedIn;

        public bool authenticated { get { return signedIn; } }

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback?.Invoke(true);
        }

        public void SetAuthenticated(bool value) { signedIn = value; }
    }
}
