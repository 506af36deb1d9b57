/*
 * Platform achievement service contract: initialize, reset, show achievements and leaderboards,
 * submit rewards, report scores, query progress.
 */
using System.Collections.Generic;

namespace Com.Cyvotix.FlipTheBoard.Integration
{
    public interface IExternalAchievementController
    {
        void Initialize();

        void ResetAchievements();

        void ShowAchievements();
        void ShowLeaderBoards();

        void SubmitAllAchievements(List<MobileReward> rewards);
        void ReportLeaderboardScore(int score);

        float RetrieveAchievementProgress(string id);
    }
}
