/*
 * Holds the helpers the other test classes share, plus two start-up checks. NewDir names a fresh
 * temp path for a game's saved data, Screen asks the Host for its screen dump, Output captures
 * console writes made during an action, and SaveLevels writes finished levels into storage.
 */
using System;
using System.IO;
using System.Linq;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.FlipTheBoard.Static;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class StartTests
{
    internal static string NewDir()
    {
        // Only a path is returned; FreshData creates the directory itself.
        return Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
    }

    internal static string Screen(Host host)
    {
        host.Execute("screen");
        return host.LastOutput;
    }

    /// <summary>What the game and the stand-ins print while the action runs.</summary>
    internal static string Output(Action action)
    {
        // The earlier writer is put back in finally, so a failing assertion inside the action does
        // not leave the console captured.
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>Saves the pack's first levels as finished with the status.</summary>
    internal static void SaveLevels(string pack, int count, AchievementUtils.LevelCompletionStatus status)
    {
        var storage = new ProgressStorageManager();
        // Loads the pack first, then saves levels 0 to count − 1 with the status.
        storage.LoadProgress(pack);
        for (var i = 0; i < count; i++) {
            storage.SaveProgress(pack, i, new LevelAchievement(status));
        }
    }

    [Fact]
    public void StartsOnTheMainMenuWithTheManagersReady()
    {
        FlurryAgent.log.Clear();
        var host = new Host(BuildTypes.GooglePlayAndroid, NewDir(), false);
        Assert.StartsWith("screen: PanelMainMenu\nBackgroundMenu\n[ButtonPlay]\n[ButtonSettings]\n[ButtonAbout]\n", Screen(host));
        Assert.StartsWith("StartSession", FlurryAgent.log.First());
        // Starting raised no exception.
        Assert.Empty(EngineDriver.Exceptions);
    }

    [Fact]
    public void SettingsAboutAndBackButtonsSwitchScreens()
    {
        var host = new Host(BuildTypes.GooglePlayAndroid, NewDir(), false);
        foreach (var step in new[] {"ButtonSettings PanelSettings", "ButtonBackFromSettings PanelMainMenu",
                                    "ButtonAbout PanelAbout", "ButtonBackFromAbout PanelMainMenu"})
        {
            host.Execute("click " + step.Split(' ')[0]);
            // The second part is the screen the button must lead to.
            Assert.StartsWith("screen: " + step.Split(' ')[1] + "\n", Screen(host));
        }
    }
}
