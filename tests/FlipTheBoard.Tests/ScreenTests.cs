/*
 * Drives the game's screens through a Host and checks the screen dump and console output: the win
 * screen's timed star reveal, the pack start and end stories, navigation buttons and the Android
 * back key, kept settings toggles, the atlas choice and the Google Play promo banner. Open and Win
 * call the game's managers directly instead of playing a board, and each then waits some game time
 * so the screen has settled before it is read. Screen, Output and NewDir come from StartTests.
 */
using System.Text.RegularExpressions;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Static;
using Com.Cyvotix.FlipTheBoard.UI;
using UnityEngine;
using Xunit;
using static StartTests;

[Collection("Game")]
public class ScreenTests
{
    static Host Start(string dir = null)
    {
        // With no directory a new one is used, so the game starts as a first run; tests that
        // restart pass the same directory to keep what was saved.
        return new Host(BuildTypes.GooglePlayAndroid, dir ?? NewDir(), false);
    }

    /// <summary>Opens a level through the game's own calls, as a grid tile does.</summary>
    static void Open(Host host, string pack, int index)
    {
        UIManager.Instance.ShowLevelPackGrid(pack);
        GameManager.Instance.LoadLevel(index);
        host.Execute("wait 0.1");
    }

    /// <summary>Finishes the level as the last connection does; with no move made it grades Perfect.</summary>
    static void Win(Host host)
    {
        // CompleteLevel is a coroutine, so it has to be started on GameManager; the 0.6 s wait
        // runs it before the screen is read.
        GameManager.Instance.StartCoroutine(GameManager.Instance.CompleteLevel());
        host.Execute("wait 0.6");
    }

    static int Count(string text, string part)
    {
        // Escaping makes the count literal, so a name such as Star(Clone) is not read as a regex
        // group.
        return Regex.Matches(text, Regex.Escape(part)).Count;
    }

    [Fact]
    public void WinScreenShowsThePraiseThenTheStarsOneByOneAndTheBadgeForPerfect()
    {
        var host = Start();
        Open(host, "City", 1);
        // Sounds are collected over three spans: right after the win no star is shown, one after
        // 0.35 s more, three after another second, and four Star sounds are played across them.
        var sounds = Output(() => Win(host));
        var screen = Screen(host);
        Assert.StartsWith("screen: PanelLevelComplete\n", screen);
        Assert.Contains(PhrasesStorage.Instance.perfectPraises, praise => screen.Contains("LabelPraise: " + praise));
        Assert.Equal(0, Count(screen, "Star(Clone)"));
        sounds += Output(() => host.Execute("wait 0.35"));
        Assert.Equal(1, Count(Screen(host), "Star(Clone)"));
        sounds += Output(() => host.Execute("wait 1"));
        screen = Screen(host);
        Assert.Equal(3, Count(screen, "Star(Clone)"));
        Assert.Equal(1, Count(screen, "SuperBadge(Clone)"));
        Assert.Equal(4, Count(sounds, "Audio: play once Star"));
    }

    [Fact]
    public void PacksLastLevelShowsTheEndStoryOnceOverThePacksGridThenTheWinScreenWithNoNext()
    {
        var host = Start();
        // Index 63 is the pack's last level; winning it shows the end story over the grid instead
        // of the win screen.
        Open(host, "City", 63);
        Win(host);
        var screen = Screen(host);
        Assert.StartsWith("screen: PanelLevelGrid, PanelStory(Clone)\n", screen);
        Assert.Contains("LabelStory: " + PhrasesStorage.Instance.endCityStory, screen);
        host.Execute("click ButtonCancel");
        Assert.StartsWith("screen: PanelLevelGrid\n", Screen(host));
        // Level64 is the tile for index 63; winning it again gives the win screen without the
        // story, and with no Next button.
        host.Execute("click Level64");
        Win(host);
        screen = Screen(host);
        Assert.StartsWith("screen: PanelLevelComplete\n", screen);
        Assert.DoesNotContain("[ButtonNext]", screen);
    }

    [Fact]
    public void PlayOpensCityLevel0OnTheFirstRunAndThePackListLater()
    {
        var dir = NewDir();
        var host = Start(dir);
        // On a first run Play goes straight to City level 0; after quitting and restarting on the
        // same directory it opens the pack list.
        host.Execute("click ButtonPlay");
        Assert.Equal(0, GameManager.Instance.CurrentGameLevel.LevelIndex);
        Assert.Equal("City", UIManager.Instance.CurrentLevelPackName);
        host.Execute("quit");
        host = Start(dir);
        host.Execute("click ButtonPlay");
        Assert.StartsWith("screen: PanelLevelPacks\n", Screen(host));
    }

    [Fact]
    public void PacksFirstLevelShowsTheStartStoryOnceAndItGoesWithTheScreen()
    {
        var host = Start();
        host.Execute("click ButtonPlay");
        var screen = Screen(host);
        Assert.StartsWith("screen: PanelGame, PanelStory(Clone)\n", screen);
        Assert.Contains("LabelStory: " + PhrasesStorage.Instance.startCityStory, screen);
        // Leaving the game removes the story panel with it, and opening another level does not
        // bring it back.
        host.Execute("click ButtonBackToGrid");
        Assert.StartsWith("screen: PanelLevelGrid\n", Screen(host));
        host.Execute("click Level1");
        Assert.StartsWith("screen: PanelGame\n", Screen(host));
    }

    [Fact]
    public void NextReloadAndBackButtonsLeadThroughTheScreensWithTheirBackgrounds()
    {
        var host = Start();
        Open(host, "Factory", 1);
        Win(host);
        host.Execute("click ButtonNext");
        Assert.Equal(2, GameManager.Instance.CurrentGameLevel.LevelIndex);
        Win(host);
        // Reload from the win screen returns to the game with the Factory background; after 2.1 s
        // at least one steam source of that background is playing.
        host.Execute("click ButtonWinReload");
        Assert.StartsWith("screen: PanelGame\nBackgroundFactory\n", Screen(host));
        host.Execute("wait 2.1");
        Assert.Contains(GameObject.Find("BackgroundFactory").GetComponent<SteamController>().steamSources, s => s.isPlaying);
        // The log is cleared so the assertion sees only the two events the in-game Reload sends,
        // in that order.
        FlurryAgent.log.Clear();
        host.Execute("click ButtonReload");
        Assert.Equal(new[] {"Event LevelReloaded level=2", "Event LevelLoaded level=2"}, FlurryAgent.log);
        Win(host);
        host.Execute("click ButtonWinToGrid");
        // Tile Level2 is index 1, won Perfect at the start of the test.
        Assert.Contains("[Level2] GoldStar1 GoldStar2 GoldStar3 Super 2\n", Screen(host));
        foreach (var step in new[] {"Level3 PanelGame", "ButtonBackToGrid PanelLevelGrid\nBackgroundFactory",
                                    "ButtonBackToPacks PanelLevelPacks\nBackgroundMenu", "ButtonBackToMainMenu PanelMainMenu"})
        {
            // Each step is a button and the screen it must lead to, split at the only space; the
            // second part may carry the background line as well.
            host.Execute("click " + step.Split(' ')[0]);
            Assert.StartsWith("screen: " + step.Split(' ')[1] + "\n", Screen(host));
        }
    }

    [Fact]
    public void SettingsTogglesFlipAreKeptAfterARestartAndSoundOffIsNotPlayed()
    {
        var dir = NewDir();
        var host = Start(dir);
        // Opens settings and flips both toggles, then quits so the restart below reads them back.
        foreach (var button in new[] {"ButtonSettings", "ToggleMusic", "ToggleSound"}) host.Execute("click " + button);
        host.Execute("quit");
        var output = Output(() =>
        {
            host = Start(dir);
            host.Execute("click ButtonSettings");
            Assert.Contains("[ToggleMusic] Disabled Music off\n[ToggleSound] Disabled Sound off\n", Screen(host));
            Open(host, "City", 1);
            Win(host);
            host.Execute("wait 1.5");
        });
        Assert.Contains("Star(Clone)", Screen(host));
        // Stars still appear after the win, but with both music and sound off nothing is played.
        Assert.DoesNotContain("Audio: play", output);
    }

    [Fact]
    public void AndroidBackKeyPressesTheFirstBackButtonShownAndQuitsOnlyOnTheMainMenu()
    {
        var host = Start();
        Open(host, "City", 1);
        Win(host);
        // From the win screen each Escape goes back one screen: game, grid, pack list, main menu;
        // on the main menu Execute reports false.
        foreach (var screen in new[] {"PanelGame", "PanelLevelGrid", "PanelLevelPacks", "PanelMainMenu"})
        {
            Assert.True(host.Execute("key Escape"));
            Assert.StartsWith("screen: " + screen + "\n", Screen(host));
        }
        Assert.False(host.Execute("key Escape"));
    }

    [Fact]
    public void AtlasSwitcherLoadsTheVariantForTheScreenHeight()
    {
        Start();
        var switcher = UnityEngine.Object.FindObjectOfType<AtlasSwitcher>();
        Assert.Same(Resources.Load("Atlases/Atlas_HD/Atlas1", typeof(UIAtlas)), switcher.referenceAtlas_1.replacement);
        Assert.Same(Resources.Load("Atlases/Atlas_HD/Atlas2", typeof(UIAtlas)), switcher.referenceAtlas_2.replacement);
    }

    [Fact]
    public void PromoBannerShowsOnlyInGooglePlayBuildsWithItsSlideTarget()
    {
        var host = Start();
        Assert.Contains("PromoBanner\n", Screen(host));
        Assert.Equal(new Vector3(0, 490, -1), UnityEngine.Object.FindObjectOfType<PromoBannerController>().tween.to);
        host = new Host(BuildTypes.AmazonAndroid, NewDir(), false);
        // The Amazon build shows no banner.
        Assert.DoesNotContain("PromoBanner", Screen(host));
    }
}
