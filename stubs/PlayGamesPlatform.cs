// Stand-in for the Play Games sign-in plug-in's platform class: a sign-in service, not rebuilt.
// Activate makes it the active social platform; it signs in, keeps and logs as Local does.
namespace GooglePlayGames
{
    using UnityEngine;
    using UnityEngine.SocialPlatforms;

    public class PlayGamesPlatform : Local
    {
        public static bool DebugLogEnabled;

        public static void Activate()
        {
            if (!(Social.Active is PlayGamesPlatform)) Social.Active = new PlayGamesPlatform();
        }

        public void SetDefaultLeaderboardForUI(string leaderboardId)
        {
            Debug.Log("Play Games: default leaderboard " + leaderboardId);
        }

        public void SignOut()
        {
            SignOutUser();
        }
    }
}
