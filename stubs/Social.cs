// Stand-in for the engine's social API (UnityEngine.Social, UnityEngine.SocialPlatforms). Sign-in
// is a service and is not rebuilt: the local user signs in when asked; scores and achievement
// progress are kept, logged and answered with success; the UIs log what was kept.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    public class Local : ISocialPlatform
    {
        class User : ILocalUser
        {
            public bool authenticated { get; set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Debug.Log("Social: signed in");
                callback(true);
            }
        }

        readonly User user = new User();
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        public ILocalUser localUser { get { return user; } }

        protected void SignOutUser()
        {
            user.authenticated = false;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            // Unity's Local platform first checks that the user is signed in and gives no report
            // otherwise; this stub stores the score and calls back with success either way, as
            // ReportProgress below does.
            scores[board] = score;
            Debug.Log("Social: score " + score + " reported to " + board);
            callback(true);
        }

        public void ReportProgress(string achievementID, double value, Action<bool> callback)
        {
            progress[achievementID] = value;
            Debug.Log("Social: achievement " + achievementID + " at " + value + "%");
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("Social: achievements UI, " + progress.Count + " reported");
            foreach (var pair in progress) Debug.Log("  " + pair.Key + ": " + pair.Value + "%");
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("Social: leaderboard UI");
            foreach (var pair in scores) Debug.Log("  " + pair.Key + ": " + pair.Value);
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active = new Local();

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        public static void ShowAchievementsUI()
        {
            Active.ShowAchievementsUI();
        }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }
    }
}
