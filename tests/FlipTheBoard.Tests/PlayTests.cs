/*
 * Plays levels end to end through a Host and checks the board, labels and saved progress that
 * result. Open rebuilds engine and save state in a new directory, then clicks from the main menu
 * to one level. Each test then sends host commands such as drag over cell ids, swipe, click and
 * wait. The helpers read the outcome back from the live scene; Board renders one side as a string
 * with one character per cell in id order, so a whole layout is compared in one assertion.
 */
using System.IO;
using System.Linq;
using System.Threading;
using Com.Cyvotix.FlipTheBoard;
using Com.Cyvotix.FlipTheBoard.BoardView;
using Com.Cyvotix.FlipTheBoard.InputHandlers;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.FlipTheBoard.Static;
using Com.Cyvotix.FlipTheBoard.UI;
using Com.Cyvotix.FlipTheBoard.Utilities;
using UnityEngine;
using Xunit;
using static Com.Cyvotix.FlipTheBoard.Model.AchievementUtils;

/// <summary>
/// The Game collection keeps xUnit from running these tests side by side, as they share static
/// scene lookups, input and prefs.
/// </summary>
[Collection("Game")]
public class PlayTests
{
    const string City = LevelPackNames.City;

    /// <summary>Opens a level from its pack's grid, the levels before it finished and the tutorial done.</summary>
    static Host Open(string pack, int index)
    {
        // This directory goes both to the engine reset and to the host, so the prefs saved below
        // are what the host starts from.
        var dir = StartTests.NewDir();
        Directory.CreateDirectory(dir);
        EngineDriver.Reset(dir, RuntimePlatform.Android);
        PlayerPrefsStorage.MarkAlreadyPlayedGame();
        PlayerPrefsStorage.MarkTutorialAsCompleted();
        PlayerPrefsStorage.MarkBeginStoryAsShown(pack);
        StartTests.SaveLevels(pack, index, LevelCompletionStatus.NoStars);
        PlayerPrefs.Save();
        var host = new Host(BuildTypes.GooglePlayAndroid, dir, false);
        // Grid buttons count from 1, so index 1 clicks Level2.
        foreach (var button in new[] {"ButtonPlay", "Button" + pack, "Level" + (index + 1)}) host.Execute("click " + button);
        return host;
    }

    internal static BoardElementApplied Tile(int id, BoardSides side = BoardSides.Front)
    {
        // Single throws unless exactly one tile has this id on this side; tiles under inactive
        // objects are not searched.
        return GameObject.FindGameObjectWithTag("Board").GetComponentsInChildren<BoardElementApplied>()
            .Single(t => t.id == id && t.side == side);
    }

    /// <summary>A side's cells by id: hydrant colour upper case, pipe colour lower case, . empty, # obstacle.</summary>
    static string Board(BoardSides side = BoardSides.Front)
    {
        var tiles = GameObject.FindGameObjectWithTag("Board").GetComponentsInChildren<BoardElementApplied>()
            .Where(t => t.side == side).OrderBy(t => t.id);
        // Obstacle is tested before colour, so it shows # whatever its colour. For City level 1,
        // R.Y....RY means red hydrants at 0 and 7, yellow at 2 and 8, the rest empty.
        return string.Concat(tiles.Select(t => t.elementType == ElementTypes.Obstacle ? '#'
            : t.color == BubbleColors.NoColor ? '.'
            : t.IsHydrant() ? t.color.ToString()[0] : char.ToLower(t.color.ToString()[0])));
    }

    internal static string Label(string name)
    {
        // GameObject.Find sees only active objects, so a label on a hidden panel gives null and
        // GetComponent then throws.
        return GameObject.Find(name).GetComponent<UILabel>().text;
    }

    static int Tubes()
    {
        return FindUtils.FindAllStraightTubes().Length + FindUtils.FindAllTurnTubes().Length;
    }

    static LevelCompletionStatus Saved(int index)
    {
        // The index counts from 0 as in Open, so Saved(1) is the level Open(City, 1) opened.
        return new ProgressStorageManager().LoadProgress(City).levels[index].levelAchievement.completionStatus;
    }

    [Fact]
    public void OpeningALevelFromTheGridBuildsItsBoardAndLabels()
    {
        var host = Open(City, 1);
        Assert.True(GameObject.Find("PanelGame").activeSelf);
        Assert.Equal("R.Y....RY", Board());
        Assert.Equal("#########", Board(BoardSides.Rear));
        Assert.Equal("0/2", Label("LabelPairs"));
        Assert.Equal("0", Label("LabelMoves"));
        // Tile 0 must project left of and above tile 8, both on screen; screen y grows upward.
        Vector3 first = Camera.main.WorldToScreenPoint(Tile(0).transform.position);
        Vector3 last = Camera.main.WorldToScreenPoint(Tile(8).transform.position);
        Assert.True(0 < first.x && first.x < last.x && last.x < Screen.width);
        Assert.True(Screen.height > first.y && first.y > last.y && last.y > 0);
        var time = Label("LabelTimer");
        Thread.Sleep(1200);
        host.Execute("wait 0.1");
        Assert.NotEqual(time, Label("LabelTimer"));
    }

    [Fact]
    public void DraggingFromAHydrantToItsTwinJoinsThePair()
    {
        var host = Open(City, 1);
        host.Execute("drag 0 3 6 7");
        Assert.Equal("R.Yr..rRY", Board());
        Assert.Equal(3, FindUtils.FindAllStraightTubes().Length);
        Assert.Single(FindUtils.FindAllTurnTubes());
        Assert.Equal("2", Label("LabelMoves"));
        Assert.Equal("1/2", Label("LabelPairs"));
    }

    [Fact]
    public void ASkippingDragIsFilledAlongTheShortestPathAroundAnObstacle()
    {
        var host = Open(LevelPackNames.Factory, 28);
        Assert.Equal("G.GBM.R....BM#.R", Board());
        // 13 is an obstacle, so the step from 12 to 14 skips it. On this 4-wide board the gap is
        // filled the shortest way round, through 8, 9 and 10, to 14, giving four pipe cells and
        // four moves.
        host.Execute("drag 12 13 14");
        Assert.Equal("G.GBM.R.mmmBM#mR", Board());
        Assert.Equal("4", Label("LabelMoves"));
    }

    [Fact]
    public void StepsFromNothingStartableOrOntoAnotherColourOrOutOfReachAreRefused()
    {
        var host = Open(City, 1);
        host.Execute("drag 4 5");
        Assert.Equal("R.Y....RY", Board());
        // Red stops at 1, because 2 is a yellow hydrant. Yellow from 8 lays 5 and 4 but not 1,
        // which is already red. The step from 7 to 1 is not to a neighbour and is refused. Moves
        // read 3 here, one per cell laid.
        host.Execute("drag 0 1 2");
        host.Execute("drag 8 5 4 1");
        host.Execute("drag 7 1");
        Assert.Equal("RrY.yy.RY", Board());
        Assert.Equal("3", Label("LabelMoves"));
    }

    [Fact]
    public void SteppingBackCutsThePipeAndStartingAgainClearsIt()
    {
        var host = Open(City, 1);
        // Going back to 3 cuts 6 off. A new drag from hydrant 0 then clears that pipe and lays 1
        // instead.
        host.Execute("drag 0 3 6 3");
        Assert.Equal("R.Yr...RY", Board());
        Assert.Equal(2, Tubes());
        host.Execute("drag 0 1");
        Assert.Equal("RrY....RY", Board());
        Assert.Equal(2, Tubes());
        Assert.Equal("3", Label("LabelMoves"));
    }

    [Fact]
    public void MeetingTheTwinsPipeJoinsThePair()
    {
        var host = Open(City, 1);
        host.Execute("drag 0 3");
        // Reaching 3, where the pipe from 0 ends, joins the pair.
        host.Execute("drag 7 6 3");
        Assert.Equal("R.Yr..rRY", Board());
        Assert.Equal("1/2", Label("LabelPairs"));
        Assert.Equal("2", Label("LabelMoves"));
    }

    [Fact]
    public void APipeIntoAHoleGoesOnFromTheRearAfterASwipe()
    {
        var host = Open(City, 0);
        // The pipe enters the hole at 5, so the rear shows red at 5 and 4 stays empty. After the
        // swipe, the drag goes on at the rear from 5 through 4 and 3 to the R at 6.
        host.Execute("drag 6 7 8 5 4");
        Assert.Equal("G.G..rRrr", Board());
        Assert.Equal("###..rR##", Board(BoardSides.Rear));
        host.Execute("swipe 200");
        Assert.Equal(BoardSides.Rear, GameObject.FindGameObjectWithTag("Board").GetComponent<BoardRotator>().VisibleSide);
        host.Execute("drag 5 4 3 6");
        Assert.Equal("###rrrR##", Board(BoardSides.Rear));
        Assert.Equal("1/2", Label("LabelPairs"));
    }

    [Fact]
    public void TheBoardSettlesOnTheNearerSideAndTakesNoConnectionMeanwhile()
    {
        var host = Open(City, 1);
        var rotator = GameObject.FindGameObjectWithTag("Board").GetComponent<BoardRotator>();
        // 0.4 leaves the board part-turned but nearer the front. One frame lets the input check
        // see it before the drag.
        rotator.currentRotationCoef = 0.4f;
        EngineDriver.RunFrame();
        Assert.False(InputValidator.Instance.IsConnectioInputAllowed());
        host.Execute("drag 0 3");
        Assert.Equal("R.Y....RY", Board());
        Assert.Equal(BoardSides.Front, rotator.VisibleSide);
        Assert.Equal(0f, rotator.currentRotationCoef);
        Assert.True(InputValidator.Instance.IsConnectioInputAllowed());
    }

    [Fact]
    public void CoveringEveryCellFinishesTheLevel()
    {
        var host = Open(City, 1);
        host.Execute("drag 0 3 6 7");
        // Red at 3 and 6 and yellow at 1, 4 and 5 cover all nine cells.
        host.Execute("drag 2 1 4 5 8");
        host.Execute("wait 1");
        Assert.True(GameObject.Find("PanelLevelComplete").activeSelf);
        Assert.Equal(LevelCompletionStatus.Perfect, Saved(1));
        Assert.Equal(LevelCompletionStatus.Unlocked, Saved(2));
    }

    [Fact]
    public void AReloadWhileTheFinishWaitsEndsTheFinishWithTheLevel()
    {
        var host = Open(City, 1);
        host.Execute("drag 0 3 6 7");
        host.Execute("drag 2 1 4 5 8");
        // Reloading before that second of frames runs must stop the finish, so level 1 stays
        // Unlocked.
        host.Execute("click ButtonReload");
        host.Execute("wait 1");
        Assert.True(GameObject.Find("PanelGame").activeSelf);
        Assert.Null(GameObject.Find("PanelLevelComplete"));
        Assert.Equal(LevelCompletionStatus.Unlocked, Saved(1));
    }

    [Fact]
    public void ACellLeftEmptyIsToldAndPlayGoesOn()
    {
        var host = Open(City, 1);
        host.Execute("drag 0 3 6 7");
        // Yellow 2, 5, 8 joins the pair but leaves 1 and 4 empty. Restarting from 2 below clears
        // it (5 empties) and clears the message.
        host.Execute("drag 2 5 8");
        host.Execute("wait 1");
        Assert.Equal("2/2", Label("LabelPairs"));
        Assert.Equal(PhrasesStorage.Instance.notAllTilesOccupiedText, Label("LabelMessage"));
        Assert.Contains(Label("LabelShout"), PhrasesStorage.Instance.unhappyShouts);
        Assert.True(GameObject.Find("PanelGame").activeSelf);
        host.Execute("drag 2 1 4");
        Assert.Equal("RyYry.rRY", Board());
        Assert.Equal("", Label("LabelMessage"));
    }

    [Fact]
    public void NextLevelAndReloadStartClean()
    {
        var host = Open(City, 1);
        host.Execute("drag 0 3 6 7");
        host.Execute("drag 2 1 4 5 8");
        host.Execute("wait 1");
        host.Execute("click ButtonNext");
        Assert.Equal("..MM..B.B", Board());
        Assert.Equal(0, Tubes());
        Assert.Equal("0", Label("LabelMoves"));
        host.Execute("drag 6 7 8");
        Assert.Equal("1/2", Label("LabelPairs"));
        host.Execute("click ButtonReload");
        Assert.Equal("..MM..B.B", Board());
        Assert.Equal(0, Tubes());
        Assert.Equal("0", Label("LabelMoves"));
        Assert.Equal("0/2", Label("LabelPairs"));
    }
}
