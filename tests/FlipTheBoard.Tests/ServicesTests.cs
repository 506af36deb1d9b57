/*
 * Checks the game's outside services as the Host reports them: analytics session events, ad
 * frequency, achievement and leaderboard reporting for Play Games and GameCircle, the rate dialog
 * schedule, the promo store link and the daily bonus ping. The SDK types keep what they receive in
 * static lists and dictionaries, so tests clear the ones they count before acting. The bonus ping
 * test runs a small HTTP server on a loopback port and points HTTP_PROXY at it to see and answer
 * the game's requests.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ChartboostSDK;
using Com.Cyvotix.FlipTheBoard;
using Com.Cyvotix.FlipTheBoard.Integration;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.FlipTheBoard.Static;
using GooglePlayGames;
using PlayHaven;
using UnityEngine;
using Xunit;
using static StartTests;

[Collection("Game")]
public class ServicesTests
{
    static void RunUntil(Host host, Func<bool> done)
    {
        // Alternates 0.05 s of game time with 10 ms of real time so work on other threads, such as
        // the HTTP request, can finish; after 300 rounds, 15 s of game time, it stops and the
        // assertion fails.
        for (var i = 0; i < 300 && !done(); i++) {
            host.Execute("wait 0.05");
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    [Fact]
    public void SessionPauseResumeQuitAndEventsReachFlurry()
    {
        FlurryAgent.log.Clear();
        var host = new Host(BuildTypes.DevelopmentAndroid, NewDir(), false);
        host.Execute("click ButtonSettings");
        host.Execute("pause");
        host.Execute("resume");
        host.Execute("quit");
        // Pause ends the session and resume logs a PageView; quit ends the session again.
        Assert.Equal(new[] { "StartSession YOUR_FLURRY_API_KEY", "Event SettingsEntered", "EndSession", "PageView", "EndSession" },
                     FlurryAgent.log);
    }

    [Fact]
    public void FirstAdRequestMarksAdsValidThenEveryFifthShowsInterstitial()
    {
        new Host(BuildTypes.GooglePlayAndroid, NewDir(), false);
        Chartboost.interstitials.Clear();
        PlayHavenContentRequester.requests.Clear();
        // The first call only marks ads as valid; after it every fifth call shows an interstitial,
        // so of six calls only the sixth shows one.
        for (var i = 0; i < 6; i++) {
            AdsManager.Instance.ShowAdsOnLevelPickerScreen(AdsManager.AdProviders.Chartboost);
            Assert.Equal(i == 5 ? 1 : 0, Chartboost.interstitials.Count);
        }
        for (var i = 0; i < 5; i++) {
            AdsManager.Instance.ShowAdsOnWinScreen(AdsManager.AdProviders.Playhaven);
        }
        // Five win-screen calls give exactly one PlayHaven request.
        Assert.Equal(new[] { "win_screen" }, PlayHavenContentRequester.requests);
    }

    [Fact]
    public void PlayGamesGetsOnlyCompleteRewardsAndTheScore()
    {
        new Host(BuildTypes.GooglePlayAndroid, NewDir(), false);
        // Nine AllStars levels give 27 stars: only the bronze star achievement is reported, at 100
        // percent, and 27 is sent as the score.
        SaveLevels(LevelPackNames.City, 9, AchievementUtils.LevelCompletionStatus.AllStars);
        ExternalAchievementManager.Instance.UpdateExternalProgress();
        var platform = (PlayGamesPlatform)Social.Active;
        var bronze = AchIdsStorage.GetStarBronze(BuildTypes.GooglePlayAndroid);
        Assert.Equal(new[] { bronze }, platform.achievementProgress.Keys);
        Assert.Equal(100.0, platform.achievementProgress[bronze]);
        Assert.Equal(27L, platform.scores["YOUR_GPGS_LEADERBOARD_ID"]);
        var shown = Output(() => { EngineDriver.Click("ButtonAchievements"); EngineDriver.Click("ButtonLeaderboards"); });
        Assert.Contains("  " + bronze + " 100%", shown);
        Assert.Contains("Play Games leaderboard YOUR_GPGS_LEADERBOARD_ID: 27", shown);
    }

    [Fact]
    public void GameCircleGetsEveryRewardAsPercentage()
    {
        AGSAchievementsClient.progress.Clear();
        new Host(BuildTypes.AmazonAndroid, NewDir(), false);
        SaveLevels(LevelPackNames.City, 1, AchievementUtils.LevelCompletionStatus.AllStars);
        ExternalAchievementManager.Instance.UpdateExternalProgress();
        // One AllStars level gives 3 stars; GameCircle receives all 12 achievements as
        // percentages, bronze at 12, and the score 3.
        Assert.Equal(12, AGSAchievementsClient.progress.Count);
        Assert.Equal(12f, AGSAchievementsClient.progress[AchIdsStorage.GetStarBronze(BuildTypes.AmazonAndroid)]);
        Assert.Equal(3L, AGSLeaderboardsClient.scores[IdsAmazon.LeaderBoardId]);
        var shown = Output(() => { EngineDriver.Click("ButtonAchievements"); EngineDriver.Click("ButtonLeaderboards"); });
        Assert.Contains("GameCircle achievements:", shown);
        Assert.Contains("  " + IdsAmazon.LeaderBoardId + " 3", shown);
    }

    [Theory]
    [InlineData(BuildTypes.DevelopmentAndroid)]
    [InlineData(BuildTypes.AmazonAndroid)]
    public void WithoutIntegrationOrReadyServiceNothingIsSent(BuildTypes build)
    {
        // A new PlayGamesPlatform is made active so its progress starts empty, and GameCircle is
        // made unavailable; finally restores availability for later tests.
        var platform = new PlayGamesPlatform();
        Social.Active = platform;
        AGSAchievementsClient.progress.Clear();
        AGSClient.ServiceAvailable = false;
        try {
            new Host(build, NewDir(), false);
            SaveLevels(LevelPackNames.City, 9, AchievementUtils.LevelCompletionStatus.AllStars);
            ExternalAchievementManager.Instance.UpdateExternalProgress();
        } finally {
            AGSClient.ServiceAvailable = true;
        }
        Assert.Empty(platform.achievementProgress);
        Assert.Empty(AGSAchievementsClient.progress);
        // With nothing sent, the achievements button does not respond.
        Assert.False(EngineDriver.Click("ButtonAchievements"));
    }

    [Fact]
    public void RateDialogOnEveryFourthStartUntilRated()
    {
        var dir = NewDir();
        // Five starts on one directory: the rate dialog appears only on the fourth.
        for (var start = 1; start <= 5; start++) {
            var host = new Host(BuildTypes.GooglePlayAndroid, dir, false);
            Assert.Equal(start == 4, EngineDriver.Click("ButtonConfirmRate"));
            if (start == 4) {
                Assert.Contains(AndroidConfigs.GooglePlayUrl, EngineDriver.OpenedUrls);
                Assert.True(PlayerPrefsStorage.AlreadyRatedAndroid());
                Assert.Contains("Event UserRatedGameAndroid", FlurryAgent.log);
                // The counter is due again at the next start: only the rated mark keeps the dialog away.
                PlayerPrefs.SetInt("AndroidRatedCounter", 3);
            }
            host.Execute("quit");
        }
    }

    [Theory]
    [InlineData(BuildTypes.GooglePlayAndroid, true)]
    [InlineData(BuildTypes.AmazonAndroid, false)]
    public void PromoButtonOpensStoreOnlyOnGooglePlay(BuildTypes build, bool opens)
    {
        var host = new Host(build, NewDir(), false);
        var before = EngineDriver.OpenedUrls.Count;
        host.Execute("click ButtonPromo");
        Assert.Equal(opens ? before + 1 : before, EngineDriver.OpenedUrls.Count);
    }

    [Fact]
    public void BonusPingOncePerDayAndRetriedAfterFailure()
    {
        var requests = new ConcurrentQueue<string>();
        // Port 0 lets the system pick a free port, read back below to build the proxy address.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // Reads the request line, skips headers up to the blank line, answers 400 to the first
        // request and 200 to the rest, and records each request line.
        Task.Run(() => {
            while (true) {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream()) {
                    var reader = new StreamReader(stream);
                    var line = reader.ReadLine();
                    while (!string.IsNullOrEmpty(reader.ReadLine())) {
                    }
                    var status = requests.IsEmpty ? "400 Bad Request" : "200 OK";
                    requests.Enqueue(line);
                    var answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    stream.Write(answer, 0, answer.Length);
                }
            }
        });
        // The earlier proxy value is put back in finally, since the test setup points every test
        // at a closed port.
        var proxy = Environment.GetEnvironmentVariable("HTTP_PROXY");
        Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        try {
            var dir = NewDir();
            var host = new Host(BuildTypes.GooglePlayAndroid, dir, false);
            // First start: the request gets 400, so today is not marked as pinged.
            RunUntil(host, () => requests.Count == 1);
            host.Execute("quit");
            Assert.False(PlayerPrefsStorage.AlreadyPingedToday());
            // Second start retries and the 200 answer marks today as pinged.
            host = new Host(BuildTypes.GooglePlayAndroid, dir, false);
            RunUntil(host, PlayerPrefsStorage.AlreadyPingedToday);
            host.Execute("quit");
            host = new Host(BuildTypes.GooglePlayAndroid, dir, false);
            // Third start sends nothing: a second of game time later there are still two requests.
            host.Execute("wait 1");
            Assert.Equal(2, requests.Count);
            // Sent through a proxy, the request line carries the full URL, with a non-empty uid
            // and the package as game_id.
            Assert.Matches("^GET http://bonus-partner.example/google_play_ads/add_bonus\\?uid=.+&game_id=" + AndroidConfigs.Package + " HTTP/1.1$",
                           requests.ToArray()[1]);
        } finally {
            Environment.SetEnvironmentVariable("HTTP_PROXY", proxy);
            listener.Stop();
        }
    }
}
