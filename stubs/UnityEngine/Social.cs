// Stand-in for the Unity 4 Social API and GameCenterPlatform; by default a local platform whose user is not signed in.
using System;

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
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
    }

    class Local : ISocialPlatform, ILocalUser
    {
        public ILocalUser localUser { get { return this; } }
        public bool authenticated { get { return false; } }
        public void Authenticate(Action<bool> callback) { Debug.Log("Social: no sign-in on this platform"); callback(false); }
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) { Debug.Log("Social: progress " + achievementID + " " + progress + " not sent"); callback(false); }
        public void ReportScore(long score, string board, Action<bool> callback) { Debug.Log("Social: score " + score + " on " + board + " not sent"); callback(false); }
        public void ShowAchievementsUI() { Debug.Log("Social: no achievements UI"); }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform
    {
        /// <summary>
        /// Only logs and reports success, while Unity's call asks Game Center to reset the
        /// achievements.
        /// </summary>
        public static void ResetAllAchievements(Action<bool> callback) { Debug.Log("GameCenter: achievements reset"); callback(true); }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    public static class Social
    {
        static ISocialPlatform _active;
        public static ISocialPlatform Active { get { return _active ?? (_active = new Local()); } set { _active = value; } }
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
    }
}
