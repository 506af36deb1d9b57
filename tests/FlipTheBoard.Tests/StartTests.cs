using System;
using System.IO;
using System.Linq;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.Moves;
using Com.Cyvotix.FlipTheBoard.Static;
using Com.Cyvotix.FlipTheBoard.UI;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class StartTests
{
    internal static string NewDir()
    {
        return Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
    }

    internal static string Screen(Host host)
    {
        host.Execute("screen");
        return host.LastOutput;
    }

    [Fact]
    public void StartsOnTheMainMenuWithTheManagersReady()
    {
        FlurryAgent.log.Clear();
        var host = new Host(BuildTypes.GooglePlayAndroid, NewDir(), false);
        Assert.StartsWith("screen: PanelMainMenu\nBackgroundMenu\n[ButtonPlay]\n[ButtonSettings]\n[ButtonAbout]\n", Screen(host));
        Assert.StartsWith("StartSession", FlurryAgent.log.First());
        Assert.Equal("Red", MaterialStorage.Instance.GetElementMaterial(BubbleColors.Red).name);
        Assert.Contains(PhrasesStorage.Instance.GetPraiseText(AchievementUtils.LevelCompletionStatus.Perfect),
                        PhrasesStorage.Instance.perfectPraises);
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
            Assert.StartsWith("screen: " + step.Split(' ')[1] + "\n", Screen(host));
        }
    }

    [Fact]
    public void QuitWritesPlayerPrefsInTheDataFolder()
    {
        var dir = NewDir();
        var host = new Host(BuildTypes.GooglePlayAndroid, dir, false);
        Assert.Empty(Directory.GetFiles(dir));
        Assert.False(host.Execute("quit"));
        Assert.NotEmpty(Directory.GetFiles(dir));
    }
}
