// Stand-in for the Google Play Games plugin: a Social platform whose player signs in at once and
// which keeps the achievement progress and scores it is sent.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public readonly Dictionary<string, double> achievementProgress = new Dictionary<string, double>();
        public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        readonly PlayGamesLocalUser _localUser = new PlayGamesLocalUser();

        public static void Activate()
        {
            Social.Active = new PlayGamesPlatform();
        }

        public ILocalUser localUser {
            get { return _localUser; }
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Play Games: achievement " + achievementID + " at " + progress + "%");
            achievementProgress[achievementID] = progress;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Play Games: score " + score + " on " + board);
            scores[board] = score;
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            Debug.Log("Play Games achievements:");
            foreach (var pair in achievementProgress) {
                Debug.Log("  " + pair.Key + " " + pair.Value + "%");
            }
        }

        public void ShowLeaderboardUI(string board)
        {
            long score;
            scores.TryGetValue(board, out score);
            Debug.Log("Play Games leaderboard " + board + ": " + score);
        }
    }

    class PlayGamesLocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }

        /// <summary>
        /// Signs in at once, with no account or network, and always reports success, whereas the
        /// real plugin's sign-in can fail or be cancelled and calls back later.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Debug.Log("Play Games: player signed in");
            callback(true);
        }
    }
}
