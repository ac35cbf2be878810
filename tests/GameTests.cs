/*
 * xUnit tests that drive the example as a player would: Play restarts it at the Menu and runs
 * command lines through Example.Run, and each test asserts on the text of the screens it gets
 * back. The constructor gives each test its own data folder holding a fresh copy of the database,
 * so saved scores never carry over from one test to another. Tests run one at a time because
 * Example and the player loop keep their state in static fields.
 */
using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job, typed as a player types it into the example, each with its own database.</summary>
public class GameTests {
    /// <summary>
    /// Every cubie is in the slot it started in.
    /// </summary>
    const string Solved = "Cube: 0 1 2 3 4 5 6 7 8 9 10 11 12 13 14 15 16 17 18 19 20 21 22 23 24 25 26";
    readonly string database;

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before each one; the database is
    /// copied from the Data folder beside the test binaries.
    /// </summary>
    public GameTests() {
        Application.dataPath = Directory.CreateTempSubdirectory().FullName;
        database = Path.Combine(Application.dataPath, "Data", "database.db");
        Directory.CreateDirectory(Path.GetDirectoryName(database));
        File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", "database.db"), database);
    }

    /// <summary>Starts the example at the Menu and types the lines; gives the last screen.</summary>
    static string Play(params string[] lines) {
        Example.Start();
        // Each step's screen replaces the last; the Menu screen is the seed, so Play() with no
        // lines gives it.
        return lines.Aggregate(Example.Screen(), (screen, line) => Example.Run(line));
    }

    static string[] Rows(string screen) {
        return screen.Split('\n').Where(l => l.StartsWith("Row:")).ToArray();
    }

    [Fact]
    public void ScoreBoardListsTheSavedRowsBestFirst() {
        // Two rows go straight into the Score table, anna before bob, so the expected order shows
        // the board sorts by score, not by insertion; 0, 0, 5 reads as 5s and 1, 2, 3 as 1h 2m 3s.
        using (SqliteConnection connection = new SqliteConnection("URI=file:" + database)) {
            connection.Open();
            foreach ((string nick, int h, int m, int s, int score) in new[] { ("anna", 1, 2, 3, 100), ("bob", 0, 0, 5, 9000) }) {
                SqliteCommand insert = connection.CreateCommand();
                insert.CommandText = "INSERT INTO Score VALUES(NULL, @nick, @h, @m, @s, 10, @score)";
                insert.Parameters.AddWithValue("@nick", nick);
                insert.Parameters.AddWithValue("@h", h);
                insert.Parameters.AddWithValue("@m", m);
                insert.Parameters.AddWithValue("@s", s);
                insert.Parameters.AddWithValue("@score", score);
                insert.ExecuteNonQuery();
            }
        }
        // No rows on the first screen: the panel holding them is hidden until Scores is pressed.
        Assert.Empty(Rows(Play()));
        Assert.Equal(new[] { "Row: Posizione | Nickname | Tempo | Punteggio", "Row: 1 | bob | 5s | 9000", "Row: 2 | anna | 1h 2m 3s | 100" },
            Rows(Example.Run("press Scores")));
        Assert.Empty(Rows(Example.Run("press Back")));
    }

    [Fact]
    public void PlayMenuAndExitChangeTheScene() {
        // A fresh Game scene starts with the cube solved.
        Assert.Contains(Solved, Play("press Play"));
        Assert.Contains("[Play]", Example.Run("press Menu"));
        Example.Run("press Exit");
        Assert.True(Player.Quitting);
    }

    [Fact]
    public void FaceTurnsOneWayOrTheOtherAndTurningItBackWins() {
        string screen = Play("press Play", "slide SpeedSlider 1", "rclick Front");
        // Only the first nine slots, the front layer, change; slot 9 still holds cubie 9.
        Assert.Contains("Cube: 2 5 8 1 4 7 0 3 6 9 ", screen);
        Assert.Contains("Movimenti : 1", screen);
        // The turn takes ten frames at speed 1: a click before it ends is ignored.
        Example.Run("wait 0.1");
        Assert.Contains("Movimenti : 1", Example.Run("click Front"));
        // Fifteen frames have passed since the turn began, so it has ended; the cube is not
        // solved, so no win box shows.
        screen = Example.Run("wait 0.2");
        Assert.DoesNotContain("YWMov", screen);
        // Turning Front the other way reverses the right click and wins with two moves.
        screen = Example.Run("click Front");
        Assert.Contains(Solved, screen);
        Assert.Contains("YWMov: Movimenti : 2", screen);
        Assert.Contains("StepText: You Win!", screen);
    }

    [Fact]
    public void UndoReversesTheLastMoveByButtonAndByKey() {
        // At speed 10 a wait of 0.1, five frames, lets a turn finish; the cube line here is the
        // state to come back to.
        string afterFront = Play("press Play", "slide SpeedSlider 10", "click Front", "wait 0.1");
        Example.Run("click Up");
        Example.Run("wait 0.1");
        // Undo takes back Up only: the count falls to 1 and the cube matches the state after
        // Front.
        string screen = Example.Run("click Undo");
        Assert.Contains("Movimenti : 1", screen);
        Assert.Contains(afterFront.Split('\n').First(l => l.StartsWith("Cube:")), screen);
        Example.Run("wait 0.1");
        // The UNDO key takes back Front, leaving zero moves and a solved cube.
        screen = Example.Run("key UNDO");
        Assert.Contains("Movimenti : 0", screen);
        Assert.Contains(Solved, screen);
    }

    [Fact]
    public void ShuffleMakesTheBoxMovesWithProgress() {
        // The bar counts shuffle moves done: after the first frame, 1 of the 3 typed in the box.
        string screen = Play("press Play", "slide SpeedSlider 10", "type NumberMovementBox 3", "click Shuffle");
        Assert.Contains("StepText: Shuffling...", screen);
        Assert.Contains("CompletedBar: 1 of 3", screen);
        // 25 frames finish all three moves, each counted as a move.
        screen = Example.Run("wait 0.5");
        Assert.Contains("StepText: Completed!", screen);
        Assert.Contains("CompletedBar: 3 of 3", screen);
        Assert.Contains("Movimenti : 3", screen);
        Example.Run("wait 1");
        // An empty box starts no shuffle and the step label is gone; the next face turn is move 4.
        Example.Run("type NumberMovementBox");
        screen = Example.Run("click Shuffle");
        Assert.DoesNotContain("StepText", screen);
        Assert.Contains("Movimenti : 4", Example.Run("click Front"));
    }

    [Fact]
    public void NewGameScramblesAndStartsTheTimer() {
        // A new game fills the max box with 7 and starts the timer at 0s with a scrambled cube.
        string screen = Play("press Play", "click NewGame");
        Assert.Contains("MaxSolveText: [7]", screen);
        Assert.Contains("TimeText: Tempo : 0s", screen);
        Assert.DoesNotContain(Solved, screen);
        // 100 frames of 0.02 s read as 2s.
        Assert.Contains("TimeText: Tempo : 2s", Example.Run("wait 2"));
        // A max box that is not a number leaves the game as it was, for a new game and for solve.
        Assert.Contains("Movimenti : 1", Play("press Play", "type MaxSolveText x", "click NewGame", "click Front"));
        // An invalid max stops Solve too; the timer reads 1s after the 1.1 s wait and the frames
        // around it, and undoing the one Front move brings the count to 0.
        screen = Play("press Play", "slide SpeedSlider 10", "click NewGame", "type MaxSolveText x", "click Solve", "wait 1.1",
            "click Front", "wait 0.1", "click Undo");
        Assert.Contains("TimeText: Tempo : 1s", screen);
        Assert.Contains("Movimenti : 0", screen);
    }

    [Fact]
    public void StartGivesASolvedCubeAndStopsTheTimer() {
        // After Start the cube is solved, the timer shows not started and the count is back to
        // zero.
        string screen = Play("press Play", "click NewGame", "wait 1", "click Start", "wait 2");
        Assert.Contains(Solved, screen);
        Assert.Contains("TimeText: Tempo : Non avviato", screen);
        Assert.Contains("MovementText: Movimenti : 0", screen);
        // Start during a shuffle leaves the cube to the shuffle, so solve still finds the move.
        screen = Play("press Play", "slide SpeedSlider 1", "type NumberMovementBox 1", "type MaxSolveText 1", "click Shuffle", "click Start",
            "wait 2", "click Solve", "wait 2");
        Assert.Contains(Solved, screen);
    }

    [Fact]
    public void SolveFinishesAThreeMoveScrambleWithinTheMax() {
        string[] scramble = { "click Front", "wait 0.1", "click Up", "wait 0.1", "click Right", "wait 0.1" };
        // Three turns, each given five frames to end at speed 10.
        Play(new[] { "press Play", "slide SpeedSlider 10", "type MaxSolveText 3" }.Concat(scramble).ToArray());
        // Solving shows Elaborating on its first frame and Completed, with a solved cube, 25
        // frames later.
        Assert.Contains("StepText: Elaborating...", Example.Run("click Solve"));
        string screen = Example.Run("wait 0.5");
        Assert.Contains("StepText: Completed!", screen);
        Assert.Contains(Solved, screen);
        Example.Run("wait 1");
        // The same three-move scramble with a max of 1 cannot be solved.
        foreach (string line in scramble.Append("type MaxSolveText 1").Append("click Solve"))
            Example.Run(line);
        Assert.Contains("StepText: Unsolvible...", Example.Run("wait 0.5"));
    }

    [Fact]
    public void WinShowsTheScoreAndSaveAddsItToTheBoard() {
        // Max 0, then a turn and its reverse three seconds later: two moves at 3s.
        string screen = Play("press Play", "slide SpeedSlider 10", "type MaxSolveText 0", "click NewGame", "click Front", "wait 3", "rclick Front");
        Assert.Contains("YWTime: Tempo : 3s", screen);
        Assert.Contains("YWMov: Movimenti : 2", screen);
        // 10000, less seven a second and seven a move.
        Assert.Contains("YWScore: Score : 9965", screen);
        Assert.DoesNotContain("YW", Example.Run("press Cancel"));
        foreach (string line in new[] { "click Front", "wait 0.1", "rclick Front", "type YWNick mario" })
            Example.Run(line);
        Assert.DoesNotContain("YW", Example.Run("press Save"));
        Example.Run("press Menu");
        // 9951 is 10000 less 7 × 3 seconds and 7 × 4 moves: the two earlier moves count with the
        // two new ones, and the time stays 3s.
        Assert.Contains("Row: 1 | mario | 3s | 9951", Rows(Example.Run("press Scores")));
    }

    [Fact]
    public void SideMenusSlideToTheOtherEndAndSwapTheArrow() {
        // GameLayer slides from x -474 to -317 and back, LayoutLayer from -442 to -335.35; the
        // arrow shows ArrowClose while a menu is open.
        Assert.Contains("GameLayer: (-317, 138) ArrowClose", Play("press Play", "press GameArrow"));
        Assert.Contains("GameLayer: (-474, 138) ArrowOpen", Example.Run("press GameArrow"));
        Assert.Contains("LayoutLayer: (-335.35, -118) ArrowClose", Example.Run("press LayoutArrow"));
        Assert.Contains("LayoutLayer: (-442, -118) ArrowOpen", Example.Run("press LayoutArrow"));
    }

    [Fact]
    public void LayoutButtonsPutTheirTextureSetOnEveryFace() {
        // The newline makes 2 the only set in use, so every face changed.
        Assert.Contains("Layout: 2\n", Play("press Play", "click Layout2"));
        Assert.Contains("Layout: 3\n", Example.Run("click Layout3"));
    }

    [Fact]
    public void DragTurnsTheCameraAndTheMenuCubeTurnsWithTime() {
        // With no input, the menu cube turns on its own as frames pass during a one-second wait.
        Assert.Contains("MenuCube: rotation (122.4, 122.4, 0)", Play("wait 1"));
        // The two screens are joined, so the rotation may show in either; after a drag of 1, 2 the
        // camera reads (80, 40, 0).
        Assert.Contains("Main Camera: rotation (80, 40, 0)", Example.Run("press Play") + Example.Run("drag 1 2"));
        // Drag axes last one frame, so waiting does not turn the camera further.
        Assert.Contains("Main Camera: rotation (80, 40, 0)", Example.Run("wait 0.1"));
    }

    [Fact]
    public void UndoAfterASolveLowersTheCountAgain() {
        // A solve after Front, then a new game with two turns and an undo, must leave one move
        // counted.
        string screen = Play("press Play", "slide SpeedSlider 10", "type MaxSolveText 1", "click Front", "wait 0.1", "click Solve", "wait 2",
            "click NewGame", "click Front", "wait 0.1", "click Up", "wait 0.1", "click Undo");
        Assert.Contains("Movimenti : 1", screen);
    }
}
