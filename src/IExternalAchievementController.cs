using Com.Cyvotix.Framework;
using Com.Cyvotix.FlipTheBoard.Integration;

using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Achievement and leaderboard operations that an online game service backend provides to the game.
/// </summary>
public interface IExternalAchievementController
{
    /// <summary>
    /// Initialize this instance.
    /// </summary>
    void Initialize();

    /// <summary>
    /// Resets the achievements.
    /// </summary>
    void ResetAchievements();

    /// <summary>
    /// Shows all achievements.
    /// </summary>
    void ShowAchievements();

    /// <summary>
    /// Shows the leader boards.
    /// </summary>
    void ShowLeaderBoards();

    /// <summary>
    /// Submits all achievements. 
    /// 
    /// NOTE: All achievement mapping should be here(achievement code comparing)
    /// </summary>
    /// <param name="rewards">List of MobileReward objects.</param>
    void SubmitAllAchievements(List<MobileReward> rewards);

    /// <summary>
    /// The GameCircle implementation drops the score silently while its service is not ready.
    /// </summary>
    void ReportLeaderboardScore(int score);

    /// <summary>
    /// Retrieves the achievement progress in percents.
    /// </summary>
    /// <returns>Progress in percents.</returns>
    /// <param name="id">Achievement id.</param>
    float RetrieveAchievementProgress(string id);
}
