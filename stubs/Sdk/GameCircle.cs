// Stand-in for the Amazon GameCircle plugin: the service is ready on Init (unless ServiceAvailable is
// off) and keeps the achievement percentages and leaderboard scores it is sent.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AGSClient
{
    public static bool ServiceAvailable = true;
    public static event Action ServiceReadyEvent;
    public static event Action<string> ServiceNotReadyEvent;
    static bool _ready;

    /// <summary>
    /// Readiness is decided here at once from ServiceAvailable, and its event fires before Init
    /// returns, while the real plugin reports it later from native code; the three support flags
    /// are ignored.
    /// </summary>
    public static void Init(bool supportsLeaderboards, bool supportsAchievements, bool supportsWhispersync)
    {
        _ready = ServiceAvailable;
        Debug.Log("GameCircle: init, ready " + _ready);
        if (_ready && ServiceReadyEvent != null) {
            ServiceReadyEvent();
        } else if (!_ready && ServiceNotReadyEvent != null) {
            ServiceNotReadyEvent("GameCircle not available");
        }
    }

    public static bool IsServiceReady()
    {
        return _ready;
    }
}

public static class AGSAchievementsClient
{
    public static readonly Dictionary<string, float> progress = new Dictionary<string, float>();
    public static event Action<string> UpdateAchievementSucceededEvent;
    public static event Action<string, string> UpdateAchievementFailedEvent;

    public static void UpdateAchievementProgress(string achievementId, float percent)
    {
        Debug.Log("GameCircle: achievement " + achievementId + " at " + percent + "%");
        progress[achievementId] = percent;
        if (UpdateAchievementSucceededEvent != null) {
            UpdateAchievementSucceededEvent(achievementId);
        }
    }

    /// <summary>
    /// Only logs the stored values here; no overlay appears.
    /// </summary>
    public static void ShowAchievementsOverlay()
    {
        Debug.Log("GameCircle achievements:");
        foreach (var pair in progress) {
            Debug.Log("  " + pair.Key + " " + pair.Value + "%");
        }
    }
}

public static class AGSLeaderboardsClient
{
    public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
    public static event Action<string> SubmitScoreSucceededEvent;
    public static event Action<string, string> SubmitScoreFailedEvent;

    public static void SubmitScore(string leaderboardId, long score)
    {
        Debug.Log("GameCircle: score " + score + " on " + leaderboardId);
        scores[leaderboardId] = score;
        if (SubmitScoreSucceededEvent != null) {
            SubmitScoreSucceededEvent(leaderboardId);
        }
    }

    public static void ShowLeaderboardsOverlay()
    {
        Debug.Log("GameCircle leaderboards:");
        foreach (var pair in scores) {
            Debug.Log("  " + pair.Key + " " + pair.Value);
        }
    }
}
