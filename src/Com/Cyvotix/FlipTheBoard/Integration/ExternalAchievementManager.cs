/*
 * Exposes achievement and leaderboard actions to the rest of the game as a singleton and forwards
 * them to one platform controller chosen in Init. UpdateExternalProgress loads the saved totals
 * and has AchievementsCreator turn them into rewards. It then passes the rewards, along with a
 * computed leaderboard score, to that controller.
 */
using System.Collections.Generic;
using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.Managers;
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard.Integration
{
    /// <summary>
    /// RequireComponent guarantees that the AchievementsCreator which UpdateAchievements fetches
    /// with GetComponent is on the same object.
    /// </summary>
    [RequireComponent(typeof(AchievementsCreator))]
    public class ExternalAchievementManager : MonoSingleton<ExternalAchievementManager>
    {

        public GameObject achievementsButton;
        public GameObject leaderboardsButton;

        private IExternalAchievementController _externalAchievementController;

        public override void Init()
        {

            // The controller component is added on every build, but Initialize runs only with
            // game-center integration, so on other builds the controller exists without having
            // been set up.
            if (BuildManager.Instance.IsAmazon)
            {
                _externalAchievementController = gameObject.AddComponent<AmazonGameCircleController>();
            }
            else
            {
                _externalAchievementController = gameObject.AddComponent<PlayGamesAchievementController>();
            }

			if(BuildManager.Instance.HasGameCenterIntegration)
			{
				_externalAchievementController.Initialize();
			}

            Debug.Log("ExternalAchievementManager inited.");
        }

        /// <summary>
        /// Called from PlayGamesAchievementController once its sign-in request returns.
        /// </summary>
        public void EnableButtons()
        {
            achievementsButton.Enable();
            leaderboardsButton.Enable();
        }

        public void ResetAchievements()
        {
            // These forwarding methods need Init to have run, since the controller field is null
            // until then.
            _externalAchievementController.ResetAchievements();
        }

        public void ShowAchievements()
        {
            _externalAchievementController.ShowAchievements();
        }

        public void ShowLeaderBoards()
        {
            _externalAchievementController.ShowLeaderBoards();
        }

        /// <summary>
        /// updates the achievements and leaderboard progress to the current total
        /// </summary>
        public void UpdateExternalProgress()
        {
			if(!BuildManager.Instance.HasGameCenterIntegration)
			{
				return;
			}

            // Progress is loaded once and the same list feeds both updates, so achievements and
            // leaderboard are computed from identical data.
            var levelPacks = new ProgressStorageManager().LoadProgressTotal();
            UpdateAchievements(levelPacks);
            UpdateLeaderBoard(levelPacks);
        }

        /// <summary>
        /// Updates all the achievements, normally star, wrench and progress achievements
        /// </summary>
        /// <param name="levelPacks"></param>
        private void UpdateAchievements(List<LevelPack> levelPacks)
        {
            Debug.Log("ExternalAchievementManager - UpdateAchievements()");

            var achievements = GetComponent<AchievementsCreator>().CreateAchievements(levelPacks);
            foreach (var achievement in achievements)
            {
                print(achievement.Id + " : " + achievement.CalculatePercentageProgress());
            }
            _externalAchievementController.SubmitAllAchievements(achievements);
        }

        /// <summary>
        /// Updates and submits the current number of stars achieved for the leader board
        /// </summary>
        /// <param name="levelPacks"></param>
        private void UpdateLeaderBoard(List<LevelPack> levelPacks)
        {
            Debug.Log("Update Leaderboards");

            var totalScore = MoblieAchievementUtils.CalculatePacksLeaderBoardScore(levelPacks);
            Debug.Log("UpdateLeaderBoard() total score is : " + totalScore);
            _externalAchievementController.ReportLeaderboardScore(totalScore);
        }
    }
}
