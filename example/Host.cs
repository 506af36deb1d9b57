/*
 * Drives the game with no engine loop of its own. The constructor resets EngineDriver for a data
 * folder and platform, then activates a GameStarter so the game builds itself. Execute parses one
 * typed command, turns it into driver calls (clicks, finger positions, keys, pause or quit) and
 * steps frames through Run. Drag and Swipe place the finger by projecting board tiles through
 * Camera.main. DescribeScreen walks the NGUI tree under UICamera and the board's tiles into text,
 * and Print sends every line both to the console and to LastOutput.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Com.Cyvotix.FlipTheBoard;
using Com.Cyvotix.FlipTheBoard.BoardView;
using Com.Cyvotix.FlipTheBoard.Model;
using Com.Cyvotix.FlipTheBoard.Static;
using UnityEngine;

/// <summary>
/// Plays the engine's part: makes the start object, runs frames and turns typed commands into
/// fingers, keys and system messages. Nothing of the game lives here.
/// </summary>
public class Host
{
    /// <summary>
    /// When true, Run sleeps so the frames it steps never get ahead of wall-clock time; when false,
    /// frames run back to back.
    /// </summary>
    readonly bool _paced;

    /// <summary>
    /// Holds everything printed by the latest Execute, one line per Print with a trailing newline;
    /// it is emptied at the start of every Execute.
    /// </summary>
    public string LastOutput { get; private set; }

    public Host(BuildTypes build, string dataDir, bool pacedToRealTime)
    {
        _paced = pacedToRealTime;
        Directory.CreateDirectory(dataDir);
        // Any build type whose name ends in "Android" runs as Android; every other one runs as
        // iPhone.
        EngineDriver.Reset(Path.GetFullPath(dataDir),
            build.ToString().EndsWith("Android") ? RuntimePlatform.Android : RuntimePlatform.IPhonePlayer);
        var starter = new GameObject("GameStarter");
        // The component is added while the object is inactive, so its Awake is deferred: buildType
        // is set first, and GameStarter.Awake reads it once the next line activates the object.
        starter.SetActive(false);
        starter.AddComponent<GameStarter>().buildType = build;
        starter.SetActive(true);
        // Lets the start-up frames run before the first command is read.
        Run(0.2f);
    }

    /// <summary>One typed command; false once the game has quit.</summary>
    public bool Execute(string line)
    {
        // Blank input gives no words and returns true without stepping any frames.
        var words = line.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
        LastOutput = "";
        if (words.Length == 0) return true;
        try
        {
            // A missing argument throws IndexOutOfRangeException, a non-number throws
            // FormatException and an unknown key name throws ArgumentException; all three are
            // reported below as a bad command.
            switch (words[0])
            {
                case "click":
                    // Frames are stepped even when no button of that name was found.
                    if (!EngineDriver.Click(words[1])) Print("no button " + words[1]);
                    Run(0.2f);
                    break;
                // The ids are parsed inside ToList, before Drag starts, so a bad number throws
                // before any finger is placed.
                case "drag": Drag(words.Skip(1).Select(int.Parse).ToList()); break;
                case "swipe": Swipe(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "key":
                    EngineDriver.PressKey((KeyCode) Enum.Parse(typeof(KeyCode), words[1]));
                    Run(0.2f);
                    break;
                case "wait": Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                // Pause, resume and screen step no frames.
                case "pause": EngineDriver.SendPause(true); break;
                case "resume": EngineDriver.SendPause(false); break;
                case "screen": Print(DescribeScreen()); break;
                // Returns at once, skipping the QuitRequested check below.
                case "quit": EngineDriver.SendQuit(); return false;
                default: Print("unknown command: " + line); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            Print("bad command: " + line);
        }
        // The game may ask to quit during this command's frames; the host then sends the quit
        // itself and tells the caller to stop.
        if (!EngineDriver.QuitRequested) return true;
        EngineDriver.SendQuit();
        return false;
    }

    void Run(float seconds)
    {
        // Steps the nearest whole number of frames, and never fewer than one. With a FrameStep of
        // 0.02, Run(0.2f) steps 10 frames and Run(0.001f) still steps 1.
        int frames = Math.Max(1, (int) Math.Round(seconds / EngineDriver.FrameStep));
        var clock = Stopwatch.StartNew();
        for (int i = 1; i <= frames && !EngineDriver.QuitRequested; i++)
        {
            EngineDriver.RunFrame();
            // Simulated time minus real time. When frames run slower than real time, no frame is
            // skipped; the loop only stops sleeping.
            var ahead = i * EngineDriver.FrameStep - clock.Elapsed.TotalSeconds;
            if (_paced && ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
        }
    }

    /// <summary>
    /// Presses on each listed tile in turn, two frames apiece, then lifts the finger. An unknown id
    /// ends the path early, and the finger lifts at the last tile found, or at the screen origin if
    /// none was found.
    /// </summary>
    void Drag(IEnumerable<int> ids)
    {
        Vector3 position = Vector3.zero;
        foreach (int id in ids)
        {
            // Ids repeat on the front and the rear, so of the matching tiles it takes the one with
            // the greatest world z, which is nearest the camera at z 10.
            var tile = VisibleTiles(false).Where(t => t.id == id).OrderByDescending(t => t.transform.position.z).FirstOrDefault();
            if (tile == null)
            {
                Print("no tile " + id);
                break;
            }
            position = Camera.main.WorldToScreenPoint(tile.transform.position);
            EngineDriver.SetFinger(true, position);
            Run(2 * EngineDriver.FrameStep);
        }
        EngineDriver.SetFinger(false, position);
        Run(0.2f);
    }

    /// <summary>A finger down where no collider is hit, moved sideways, lifted; waits for the board to settle.</summary>
    void Swipe(float dx)
    {
        // Uses eleven finger positions from start to start plus dx, one frame each; for example,
        // dx 200 moves the finger 20 pixels per frame.
        const int steps = 10;
        var start = new Vector2(20, 20);
        for (int i = 0; i <= steps; i++)
        {
            EngineDriver.SetFinger(true, start + new Vector2(dx * i / steps, 0));
            Run(EngineDriver.FrameStep);
        }
        EngineDriver.SetFinger(false, start + new Vector2(dx, 0));
        Run(EngineDriver.FrameStep);
        var board = GameObject.FindGameObjectWithTag("Board");
        // Waits at most 300 more frames for BoardRotator to settle on a whole half turn; with no
        // board it returns at once.
        for (int i = 0; i < 300 && board != null && board.GetComponent<BoardRotator>().IsReturningToFronOrRearState; i++)
            Run(EngineDriver.FrameStep);
    }

    /// <summary>
    /// The screens and dialogs shown, their buttons ([name] with what they show), labels and sprites,
    /// then the board side facing the camera, rows top-down as seen.
    /// </summary>
    string DescribeScreen()
    {
        var text = new StringBuilder();
        var ui = UICamera.mainCamera.transform;
        // The header lists only active direct children of the UI camera named Panel… or Dialog…;
        // backgrounds and the tutorial are described below but are not listed here.
        text.AppendLine("screen: " + string.Join(", ", Children(ui).Where(t => t.gameObject.activeSelf &&
            (t.name.StartsWith("Panel") || t.name.StartsWith("Dialog"))).Select(t => t.name)));
        Describe(ui, text);
        var tiles = VisibleTiles(true);
        // Assumes the facing side's tiles form a square: 25 tiles give 5 rows of 5. VisibleTiles
        // sorts by screen y, so each run of size tiles is one row, which is then ordered left to
        // right by screen x.
        int size = (int) Math.Round(Math.Sqrt(tiles.Count));
        // Names the side of the top tile; every tile shares that side because sideOnly is true.
        if (size > 0) text.AppendLine("board " + tiles[0].side + ":");
        for (int row = 0; row < size; row++)
            text.AppendLine(string.Join(" ", tiles.Skip(row * size).Take(size)
                .OrderBy(t => Camera.main.WorldToScreenPoint(t.transform.position).x).Select(Cell)));
        return text.ToString().TrimEnd();
    }

    /// <summary>
    /// Goes depth first over active children. An object with a BoxCollider becomes one button line
    /// holding the texts of all its active descendants, and is not entered further. Any other
    /// object prints its label as name: text, or its sprite's name, and then its children.
    /// </summary>
    static void Describe(Transform parent, StringBuilder text)
    {
        foreach (var child in Children(parent).Where(t => t.gameObject.activeSelf))
        {
            var box = child.GetComponent<BoxCollider>();
            var shown = Shown(child);
            if (box != null)
            {
                text.AppendLine("[" + child.name + "]" + (box.enabled ? "" : " (off)") + Widgets(child));
                continue;
            }
            if (shown != null) text.AppendLine(child.GetComponent<UILabel>() != null ? child.name + ": " + shown : shown);
            Describe(child, text);
        }
    }

    static string Widgets(Transform parent)
    {
        // Gives each shown text or sprite name of the subtree in depth-first order, each with a
        // space in front.
        return string.Concat(Children(parent).Where(t => t.gameObject.activeSelf)
            .Select(t => (Shown(t) == null ? "" : " " + Shown(t)) + Widgets(t)));
    }

    /// <summary>A label's text, or a visible sprite's name; null for anything else.</summary>
    static string Shown(Transform t)
    {
        var label = t.GetComponent<UILabel>();
        // An empty label counts as nothing shown, so it prints no line.
        if (label != null) return string.IsNullOrEmpty(label.text) ? null : label.text;
        var sprite = t.GetComponent<UISprite>();
        return sprite != null && sprite.alpha > 0 ? t.name : null;
    }

    static IEnumerable<Transform> Children(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++) yield return parent.GetChild(i);
    }

    /// <summary>The tiles of the side facing the camera, top row first (unsorted within a row).</summary>
    static List<BoardElementApplied> VisibleTiles(bool sideOnly)
    {
        var board = GameObject.FindGameObjectWithTag("Board");
        if (board == null) return new List<BoardElementApplied>();
        var side = board.GetComponent<BoardRotator>().VisibleSide;
        // With sideOnly false, the tiles of both sides are returned, as Drag uses them.
        return board.GetComponentsInChildren<BoardElementApplied>().Where(t => !sideOnly || t.side == side)
            .OrderByDescending(t => Camera.main.WorldToScreenPoint(t.transform.position).y).ToList();
    }

    /// <summary>id then R* hydrant, r pipe, . empty, O hole (Or with a pipe), # obstacle.</summary>
    static string Cell(BoardElementApplied tile)
    {
        var colour = tile.color == BubbleColors.NoColor ? "" : tile.color.ToString().Substring(0, 1);
        var code = tile.elementType == ElementTypes.Obstacle ? "#"
            : tile.IsHydrant() ? colour + "*"
            : tile.IsHole() ? "O" + colour.ToLower()
            : colour == "" ? "." : colour.ToLower();
        // Right-aligns the id in two characters and pads the code to three. For id 7 and a hydrant
        // whose colour name starts with R, the result is " 7R* ".
        return string.Format("{0,2}{1,-3}", tile.id, code);
    }

    void Print(string text)
    {
        Console.WriteLine(text);
        LastOutput += text + "\n";
    }
}
