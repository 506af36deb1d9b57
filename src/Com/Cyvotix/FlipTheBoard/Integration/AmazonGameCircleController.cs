/*
 * Implements IExternalAchievementController on top of the AGS client. Initialize subscribes the
 * readiness handlers and starts the client, and the ready handler enables the achievement buttons
 * through ExternalAchievementManager. Every show or submit call returns at once while the service
 * is not ready. Submissions only log their outcome through the success and failure handlers.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Com.Cyvotix.Framework;

namespace Com.Cyvotix.FlipTheBoard.Integration
{
public class AmazonGameCircleController : MonoBehaviour, IExternalAchievementController 
{
	public void Initialize()
    {
		AGSClient.ServiceReadyEvent += serviceReadyHandler;
		AGSClient.ServiceNotReadyEvent += serviceNotReadyHandler;
		AGSClient.Init(true, true, false);
	}

	public void ResetAchievements() 
    {
    }

    public void ShowAchievements()
	{
        if (AGSClient.IsServiceReady() == false)
        {
            return;
        }
		AGSAchievementsClient.ShowAchievementsOverlay();
	}

	public void ShowLeaderBoards() 
	{
        if (AGSClient.IsServiceReady() == false)
        {
            return;
        }
		AGSLeaderboardsClient.ShowLeaderboardsOverlay();
	}

	public void SubmitAllAchievements(List<MobileReward> rewards)
    {
        if (AGSClient.IsServiceReady() == false)
        {
            return;
        }

        foreach (MobileReward reward in rewards)
        {
            // Removing each handler before adding it keeps exactly one subscription, however many
            // rewards are looped over and however often this is called.
            AGSAchievementsClient.UpdateAchievementSucceededEvent  -= updateAchievementSucceeded;
            AGSAchievementsClient.UpdateAchievementFailedEvent  -= updateAchievementFailed;
            AGSAchievementsClient.UpdateAchievementSucceededEvent  += updateAchievementSucceeded;
            AGSAchievementsClient.UpdateAchievementFailedEvent  += updateAchievementFailed;

            // Each reward is sent as a percentage of progress that the reward computes itself;
            // results arrive later through the handlers.
            AGSAchievementsClient.UpdateAchievementProgress(reward.Id, reward.CalculatePercentageProgress());
        }
    }

    public void ReportLeaderboardScore(int score) 
    {
        if (!AGSClient.IsServiceReady())
        {
            return;
        }

        // The same remove-then-add pattern as for achievements, so repeated score reports never
        // stack handlers.
        AGSLeaderboardsClient.SubmitScoreSucceededEvent -= submitScoreSucceeded;
        AGSLeaderboardsClient.SubmitScoreFailedEvent -= submitScoreFailed;
        AGSLeaderboardsClient.SubmitScoreSucceededEvent += submitScoreSucceeded;
        AGSLeaderboardsClient.SubmitScoreFailedEvent += submitScoreFailed;
        AGSLeaderboardsClient.SubmitScore("plumberbobleaderboardamazon", score);
    }

    public float RetrieveAchievementProgress(string id)
    {
        // Progress cannot be read back through this controller; callers get NotSupportedException.
        throw new NotSupportedException();
    }

    private void serviceNotReadyHandler(string error) 
    {
        Debug.Log("Service is not ready");
    }
	
    private void serviceReadyHandler() 
    {
        Debug.Log("Service is ready");
        // A ready service is what turns the achievement buttons on.
        ExternalAchievementManager.Instance.EnableButtons();
    }

    private void submitScoreSucceeded(string leaderboardId)
    {
        Debug.Log("AMAZON score report success");
    }

    private void submitScoreFailed(string leaderboardId, string error)
    {
        Debug.Log("AMAZON score report fail");
    }

    private void updateAchievementSucceeded(string achievementId) 
    {
        Debug.Log("AMAZON ach report success : " + achievementId);
    }

    private void updateAchievementFailed(string achievementId, string error) 
    {
        Debug.Log("AMAZON ach report fail : " + achievementId);
    }
}
}
