/*
 * Carries out the achievement controller calls through Unity's Social API, backed by Google Play
 * Games. Initialize must run first: it activates PlayGamesPlatform as Social.Active and starts
 * sign-in. The sign-in callback then enables the achievement buttons through
 * ExternalAchievementManager.
 */
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

namespace Com.Cyvotix.FlipTheBoard.Integration
{
    public class PlayGamesAchievementController : MonoBehaviour, IExternalAchievementController
    {
        /// <summary>
        /// True while a sign-in request started by Authenticate has not yet returned.
        /// </summary>
        private bool _isWaitingForAuth;

        public void Initialize()
        {
            PlayGamesPlatform.Activate();
            Authenticate();
        }

        public void ResetAchievements()
        {
            GameCenterPlatform.ResetAllAchievements(
                (success) =>
                {
                    Debug.Log("Achievements reseted");
                });
        }

        public void ShowAchievements()
        {
            Social.ShowAchievementsUI();
        }


        /// <summary>
        /// The cast needs PlayGamesPlatform to be Social.Active, which Initialize arranges;
        /// otherwise it throws InvalidCastException.
        /// </summary>
        public void ShowLeaderBoards()
        {
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("YOUR_GPGS_LEADERBOARD_ID");
        }

        public void SubmitAllAchievements(List<MobileReward> rewards)
        {
            foreach (var reward in rewards)
            {
                SubmitAchievementProgress(reward);
            }
        }

        private void SubmitAchievementProgress(MobileReward reward)
        {
            // Rewards that are not complete are skipped, so partial progress is never sent;
            // completed ones are reported at 100 percent.
            if (!reward.IsComplete())
            {
                return;
            }
            Social.ReportProgress(reward.Id, MoblieAchievementUtils.AchievementCompletePercent, success =>
            {
                Debug.Log("Progress " + reward.Id + " with percentage " + reward.CalculatePercentageProgress());
            });
        }

        public void ReportLeaderboardScore(int score)
        {
            Social.ReportScore(score, "YOUR_GPGS_LEADERBOARD_ID", success => { });
        }

        public float RetrieveAchievementProgress(string id)
        {
            throw new System.NotSupportedException();
        }

        public void Authenticate()
        {
            Debug.Log("Android Google Play Games auth");

            // Sign-in is requested only when the user is not already signed in, and the callback
            // enables the buttons whether or not sign-in succeeded.
            if (!Social.localUser.authenticated)
            {
                _isWaitingForAuth = true;
                Social.localUser.Authenticate(success =>
                {
                    _isWaitingForAuth = false;
                    ExternalAchievementManager.Instance.EnableButtons();

                });
            }
        }
    }
}
