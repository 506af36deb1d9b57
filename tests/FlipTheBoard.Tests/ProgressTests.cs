/*
 * Checks how saved level progress reaches the pack list, the level grid and the settings reset,
 * and how grades, star totals and level files are computed. Tests that need screens first call
 * FreshData, then write progress with StartTests.SaveLevels or ProgressStorageManager, and only
 * then build a Host through StartWithSavedProgress, so the game reads that progress at start. The
 * other tests call storage, the grade calculator, the pack counters or the level reader directly,
 * with no Host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Com.Cyvotix.FlipTheBoard;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.FlipTheBoard.Static;
using Com.Cyvotix.FlipTheBoard.UI;
using UnityEngine;
using Xunit;
using static Com.Cyvotix.FlipTheBoard.Model.AchievementUtils;

[Collection("Game")]
public class ProgressTests
{
    const string City = LevelPackNames.City;

    /// <summary>
    /// Resets the engine onto a new, empty directory as Android and creates that directory;
    /// progress must be saved after this call so it lands there, as the file checks on City.xml
    /// below rely on.
    /// </summary>
    static string FreshData()
    {
        var dir = StartTests.NewDir();
        Directory.CreateDirectory(dir);
        EngineDriver.Reset(dir, RuntimePlatform.Android);
        return dir;
    }

    /// <summary>
    /// Gives the game the state of a returning player before the Host starts: the total star count
    /// is recomputed from the saved packs and the game is marked as already played, which makes
    /// Play open the pack list rather than City level 0 as on a first run.
    /// </summary>
    static Host StartWithSavedProgress(string dir)
    {
        UnlockLevelUtils.UpdateTotalCollectedStars();
        PlayerPrefsStorage.MarkAlreadyPlayedGame();
        return new Host(BuildTypes.GooglePlayAndroid, dir, false);
    }

    /// <summary>
    /// A sprite counts as shown only when it and all its parents are active; where the game hides a
    /// sprite by fading it, the tests check alpha instead.
    /// </summary>
    static bool Shown(UISprite sprite)
    {
        return sprite.gameObject.activeInHierarchy;
    }

    [Fact]
    public void PackListShowsSavedStarsAndUnlocksPacksByTotalStars()
    {
        var dir = FreshData();
        // 64 City levels at AllStars give 64 × 3 = 192 stars and 36 Factory levels at Perfect give
        // 36 × 3 = 108, the totals the two labels show.
        StartTests.SaveLevels(City, 64, LevelCompletionStatus.AllStars);
        StartTests.SaveLevels(LevelPackNames.Factory, 36, LevelCompletionStatus.Perfect);
        var host = StartWithSavedProgress(dir);

        host.Execute("click ButtonPlay");

        Assert.Equal("*192 of 192", PlayTests.Label("LabelStarsCity"));
        Assert.Equal("*108 of 192", PlayTests.Label("LabelStarsFactory"));
        // Collected stars total 192 + 108 = 300, and Cottage Town still needs 200 more, so its
        // button does not respond; Laboratory has no unlock label and its button does.
        Assert.Equal("200*left to unlock", PlayTests.Label("LabelUnlockCottageTown"));
        Assert.Null(GameObject.Find("LabelUnlockLaboratory"));
        Assert.False(EngineDriver.Click("ButtonCottageTown"));
        Assert.True(EngineDriver.Click("ButtonLaboratory"));
    }

    [Fact]
    public void PackGridShowsEachLevelsSavedState()
    {
        var dir = FreshData();
        // Level 0 is saved Perfect, then level 1 TwoStars; saving level 1 also unlocks level 2,
        // while level 3 stays locked.
        StartTests.SaveLevels(City, 1, LevelCompletionStatus.Perfect);
        new ProgressStorageManager().SaveProgress(City, 1, new LevelAchievement(LevelCompletionStatus.TwoStars));
        var host = StartWithSavedProgress(dir);

        host.Execute("click ButtonPlay");
        host.Execute("click ButtonCity");

        // Grid tiles are named Level1 to Level4 for indices 0 to 3, so tiles[n] shows saved level
        // n.
        var tiles = Enumerable.Range(1, 4).Select(n => GameObject.Find("Level" + n).GetComponentInChildren<DisplayAchievementController>()).ToArray();
        Assert.True(Shown(tiles[0].goldStar3) && Shown(tiles[0].superAchievement));
        Assert.True(Shown(tiles[1].goldStar2) && !Shown(tiles[1].goldStar3) && Shown(tiles[1].greyStar3));
        // An unlocked level with no grade shows neither the lock nor a gold star, and its grey
        // stars are faded to zero alpha rather than deactivated.
        Assert.True(!Shown(tiles[2].locked) && !Shown(tiles[2].goldStar1) && tiles[2].greyStar1.alpha == 0f);
        Assert.True(Shown(tiles[3].locked) && tiles[3].greyLabel.text == "4");
        Assert.False(EngineDriver.Click("Level4"));
    }

    [Fact]
    public void ResetFromSettingsEmptiesProgressAndCancelOnlyClosesTheDialog()
    {
        var dir = FreshData();
        // Three AllStars levels give 9 stars, the count checked after Cancel to prove nothing was
        // erased.
        StartTests.SaveLevels(City, 3, LevelCompletionStatus.AllStars);
        var host = StartWithSavedProgress(dir);

        host.Execute("click ButtonSettings");
        host.Execute("click ButtonResetProgress");
        Assert.True(GameObject.Find("ButtonConfirmReset") != null);
        host.Execute("click ButtonCancel");
        host.Execute("wait 0.1");
        Assert.True(GameObject.Find("ButtonConfirmReset") == null);
        Assert.Equal(9, new ProgressStorageManager().LoadProgress(City).StarCount);

        host.Execute("click ButtonResetProgress");
        host.Execute("click ButtonConfirmReset");
        host.Execute("wait 0.1");
        Assert.True(GameObject.Find("ButtonConfirmReset") == null);
        // Confirming empties the pack's saved file as well as both star counters kept in player
        // prefs.
        Assert.Equal(0, new ProgressStorageManager().LoadProgress(City).StarCount);
        Assert.Equal(0, PlayerPrefsStorage.GetNumberCollectedStarsForPack(City));
        Assert.Equal(0, PlayerPrefsStorage.GetTotalStarsCollected());
    }

    [Theory]
    [InlineData(9.9f, 10, LevelCompletionStatus.Perfect)]
    [InlineData(10f, 10, LevelCompletionStatus.AllStars)]
    [InlineData(9.9f, 11, LevelCompletionStatus.TwoStars)]
    [InlineData(10f, 20, LevelCompletionStatus.OneStar)]
    [InlineData(10f, 21, LevelCompletionStatus.NoStars)]
    public void GradeLadderEdges(float seconds, int moves, LevelCompletionStatus expected)
    {
        // The first and third arguments hold the target at 10 s and 10 moves: under 10 s with 10
        // moves is Perfect, exactly 10 s drops it to AllStars, one extra move gives TwoStars even
        // under time, and 20 moves is the last count still worth OneStar.
        Assert.Equal(expected, new AchievementCalculator().CalculateLevelAchievement(10f, seconds, 10, moves).completionStatus);
    }

    [Fact]
    public void PackCountsStarsWrenchesAndCompletedLevels()
    {
        var pack = new LevelPack();
        // One level is added for each status at its own index; the expected 9 stars, 1 wrench and
        // 5 completed levels are what the whole set of statuses adds up to.
        foreach (LevelCompletionStatus status in Enum.GetValues(typeof(LevelCompletionStatus))) {
            pack.levels.Add(new Level(pack.levels.Count, new LevelAchievement(status)));
        }
        Assert.Equal(9, pack.StarCount);
        Assert.Equal(1, pack.WrenchCount);
        Assert.Equal(5, pack.CompletedLevelsCount);
    }

    [Fact]
    public void SavedGradeOnlyRisesUnlocksTheNextLevelAndIsEncrypted()
    {
        var dir = FreshData();
        var storage = new ProgressStorageManager();
        // The pack is loaded before saving, the same order StartTests.SaveLevels uses.
        storage.LoadProgress(City);
        storage.SaveProgress(City, 0, new LevelAchievement(LevelCompletionStatus.TwoStars));
        // A lower grade saved over a higher one is ignored: the returned pack keeps TwoStars and
        // the pack's star count stays 2.
        var pack = storage.SaveProgress(City, 0, new LevelAchievement(LevelCompletionStatus.OneStar));
        Assert.Equal(LevelCompletionStatus.TwoStars, pack.levels[0].levelAchievement.completionStatus);
        Assert.Equal(LevelCompletionStatus.Unlocked, pack.levels[1].levelAchievement.completionStatus);
        Assert.Equal(LevelCompletionStatus.Locked, pack.levels[2].levelAchievement.completionStatus);
        Assert.Equal(2, PlayerPrefsStorage.GetNumberCollectedStarsForPack(City));

        // Index 63 is the pack's last level; after reloading, its grade is read back, and the file
        // holds no '<', so it is not written as readable XML despite its name.
        storage.SaveProgress(City, 63, new LevelAchievement(LevelCompletionStatus.Perfect));
        pack = storage.LoadProgress(City);
        Assert.Equal(LevelCompletionStatus.Perfect, pack.levels[63].levelAchievement.completionStatus);
        Assert.DoesNotContain("<", File.ReadAllText(Path.Combine(dir, "City.xml")));
    }

    [Fact]
    public void DamagedProgressFileFallsBackToDefaultProgress()
    {
        var dir = FreshData();
        StartTests.SaveLevels(City, 5, LevelCompletionStatus.Perfect);
        // Valid progress is written first, then overwritten with text that cannot be read back as
        // progress.
        File.WriteAllText(Path.Combine(dir, "City.xml"), "damaged");

        var pack = new ProgressStorageManager().LoadProgress(City);

        Assert.Equal(0, pack.StarCount);
        Assert.Equal(LevelCompletionStatus.Unlocked, pack.levels[0].levelAchievement.completionStatus);
        Assert.Equal(LevelCompletionStatus.Locked, pack.levels[1].levelAchievement.completionStatus);
        // The fallback is also written back over the damaged file, which now loads as a full
        // 64-level pack.
        Assert.Equal(64, ProgressSerializer.Load<LevelPack>(Path.Combine(dir, "City.xml")).levels.Count);
    }

    static string Cell(BoardElementModel element)
    {
        // Joins id, type and colour so a whole cell is compared in one assertion.
        return element.Id + " " + element.Type + " " + element.Color;
    }

    [Fact]
    public void ReaderGivesTheTutorialBoardForCityLevelZero()
    {
        var level = GameLevelReader.ReadGameLevelModel("Levels/City/0");

        Assert.Equal(0, level.LevelIndex);
        Assert.Equal(3, level.BoardSize);
        Assert.Equal(46, level.PerfectTimeToCompleteInSeconds);
        Assert.Equal(4, level.HydrantCount);
        Assert.Equal(9, level.FreeTileCount);
        // Front ids follow row × 3 + column, e.g. [1, 2] is 1 × 3 + 2 = 5; on the rear the same
        // ids sit in mirrored columns, so hole 5 is at [1, 0] and red hydrant 6 at [2, 2].
        Assert.Equal("0 ColorfulBubble Green", Cell(level.FrontElements[0, 0]));
        Assert.Equal("6 ColorfulBubble Red", Cell(level.FrontElements[2, 0]));
        Assert.Equal("5 Connector NoColor", Cell(level.FrontElements[1, 2]));
        Assert.Equal("5 Connector NoColor", Cell(level.RearElements[1, 0]));
        Assert.Equal("6 ColorfulBubble Red", Cell(level.RearElements[2, 2]));
    }

    [Fact]
    public void EveryLevelHasTwoHydrantsPerColourAndPairedHoles()
    {
        // Reads every level of every pack, 64 each, and checks its stored index, its hydrant
        // colours and that the connector ids on the front match those on the rear.
        foreach (var packName in LevelPackNames.GetAllPackNames()) {
            var levelsWithHoles = 0;
            for (var i = 0; i < 64; i++) {
                var level = GameLevelReader.ReadGameLevelModel("Levels/" + packName + "/" + i);
                var hydrants = new List<BubbleColors>();
                var holes = new[] { new List<int>(), new List<int>() };
                var sides = new[] { level.FrontElements, level.RearElements };
                for (var side = 0; side < 2; side++) {
                    foreach (var element in sides[side]) {
                        if (element.Type == ElementTypes.ColorfulBubble) hydrants.Add(element.Color);
                        if (element.Type == ElementTypes.Connector) holes[side].Add(element.Id);
                    }
                }
                var name = packName + "/" + i;
                Assert.True(i == level.LevelIndex, name);
                // At least four hydrants and exactly two of each colour, so each colour forms one
                // pair to connect.
                Assert.True(hydrants.Count >= 4 && hydrants.GroupBy(c => c).All(g => g.Count() == 2), name);
                // Comparing the sorted id lists requires each hole to appear on both sides,
                // wherever each side places it.
                Assert.True(holes[0].OrderBy(id => id).SequenceEqual(holes[1].OrderBy(id => id)), name);
                if (holes[0].Count > 0) levelsWithHoles++;
            }
            // Each pack has at least one level with holes, so the pairing check is exercised in
            // every pack.
            Assert.True(levelsWithHoles > 0, packName);
        }
    }
}
