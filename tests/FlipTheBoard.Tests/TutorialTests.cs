/*
 * Plays the first-run tutorial on City level 0 with Host drag and swipe commands and checks its
 * steps, the hint position, refused moves and its end. Each test gets its own directory from the
 * field, and a second Host built on it sees what the first one saved. Step returns the step label
 * only while the tutorial component is enabled, and null otherwise, which is how the tests tell
 * the tutorial has ended.
 */
using Com.Cyvotix.FlipTheBoard.BoardView;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.PersistantStorage;
using Com.Cyvotix.FlipTheBoard.Static;
using Com.Cyvotix.FlipTheBoard.Tutorial;
using Xunit;

/// <summary>
/// City level 0 (Resources/Levels/City/0.txt): front green hydrants 0 and 2, red hydrant 6, hole 5;
/// rear hole 5, free 4 and 3, red hydrant 6. Solved by 0-1-2, 6-3-4-7-8-5, a flip, 5-4-3-6.
/// </summary>
[Collection("Game")]
public class TutorialTests
{
    readonly string _dir = StartTests.NewDir();

    Host StartFirstPlay()
    {
        var host = new Host(BuildTypes.GooglePlayAndroid, _dir, false);
        host.Execute("click ButtonPlay");
        return host;
    }

    /// <summary>The shown step's name, null while no tutorial runs.</summary>
    static string Step()
    {
        var tutorial = TutorialManager.Instance;
        return tutorial.enabled ? tutorial.stepNameLabel.text : null;
    }

    static BoardSides VisibleSide()
    {
        return GameManager.Instance.boardParent.GetComponent<BoardRotator>().VisibleSide;
    }

    [Fact]
    public void FirstPlayLeadsThroughEveryStepToTheFinishedLevelAndNeverAgain()
    {
        var host = StartFirstPlay();
        host.Execute("screen");
        Assert.Contains("LabelTutStepName: Connect", host.LastOutput);
        var hint = TutorialManager.Instance.hint;
        // The hint marks the goal: green hydrant 2 top right, later the rear's red hydrant 6 bottom left.
        Assert.True(hint.activeSelf && hint.transform.localPosition.x > 0 && hint.transform.localPosition.y > 0);
        // Each drag lists tile ids in path order.
        host.Execute("drag 0 1 2");
        Assert.Equal("Through the hole", Step());
        host.Execute("drag 6 3 4 7 8 5");
        Assert.Equal("Flip", Step());
        // A 150 swipe flips the board; the 0.2 s wait lets the flip end before the visible side is
        // read.
        host.Execute("swipe 150");
        host.Execute("wait 0.2");
        Assert.Equal(BoardSides.Rear, VisibleSide());
        Assert.Equal("Finish", Step());
        Assert.True(hint.transform.localPosition.x < 0 && hint.transform.localPosition.y < 0);
        host.Execute("drag 5 4 3 6");
        Assert.Null(Step());
        Assert.False(hint.activeSelf);
        host.Execute("wait 1");
        host.Execute("screen");
        Assert.StartsWith("screen: PanelLevelComplete", host.LastOutput);

        host = new Host(BuildTypes.GooglePlayAndroid, _dir, false);
        // Restarting on the same directory and opening the level again runs no tutorial.
        foreach (var button in new[] { "ButtonPlay", "ButtonCity", "Level1" }) host.Execute("click " + button);
        Assert.True(GameManager.Instance.IsPlayingLevel);
        Assert.Null(Step());
    }

    [Fact]
    public void LastStepGoesOnFromTheRedPipesEndButNotFromTheRearHydrant()
    {
        var host = StartFirstPlay();
        foreach (var command in new[] { "drag 0 1 2", "drag 6 3 4 7 8 5", "swipe 150", "drag 5 4", "drag 6 3", "swipe 150" })
            host.Execute(command);
        // Drawing from rear hydrant 6 was refused, so tile 3 stays uncoloured, and the second
        // swipe left the rear showing.
        Assert.Equal(BubbleColors.NoColor, PlayTests.Tile(3, BoardSides.Rear).color);
        Assert.Equal(BoardSides.Rear, VisibleSide());
        // Going on from the red pipe's end at 4 completes the path and ends the tutorial.
        host.Execute("drag 4 3 6");
        Assert.Null(Step());
    }

    [Fact]
    public void MoveOutsideTheStepIsRefused()
    {
        StartFirstPlay().Execute("drag 6 3");
        // Starting red before the greens are joined is outside the Connect step, so tile 3 stays
        // uncoloured.
        Assert.Equal(BubbleColors.NoColor, PlayTests.Tile(3).color);
        Assert.Equal("Connect", Step());
    }

    [Fact]
    public void BoardDoesNotFlipOutsideTheFlipStep()
    {
        StartFirstPlay().Execute("swipe 150");
        Assert.Equal(BoardSides.Front, VisibleSide());
    }

    [Fact]
    public void ReloadMidwayEndsTheTutorialForGood()
    {
        var host = StartFirstPlay();
        host.Execute("drag 0 1 2");
        host.Execute("click ButtonReload");
        Assert.Null(Step());
        Assert.False(TutorialManager.Instance.hint.activeSelf);
        // Reloading mid-tutorial also marks it as completed in player prefs.
        Assert.True(PlayerPrefsStorage.IsTutoriaAlreadyCompleted());
        // The game's own rules again: red may begin although the greens are not joined.
        host.Execute("drag 6 3");
        Assert.Equal(BubbleColors.Red, PlayTests.Tile(3).color);
    }
}
