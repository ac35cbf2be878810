/*
 * Tests call RubikCube's public moves by name through reflection and compare all 54 sticker
 * colours in a fixed face order. They check that moves invert, that the solver's moves finish a
 * scrambled cube within its limit, that Faces hands out copies and never repeats a random face,
 * and that History undoes the newest move first. Each test builds its own objects.
 */
using System.Linq;
using Xunit;

/// <summary>The rules that the jobs rest on: the cube model, the solver, the face table and the history.</summary>
public class RulesTests {
    static readonly string[] Moves = { "U", "D", "F", "B", "L", "R", "M", "E", "C" };
    static readonly string[] FaceNames = { "FrontFace", "BackFace", "UpFace", "DownFace", "LeftFace", "RightFace" };

    static void Turn(RubikCube cube, string move) {
        // The move string must match a public method name exactly, so "Ui" needs a method of that
        // name; null passes no arguments.
        typeof(RubikCube).GetMethod(move).Invoke(cube, null);
    }

    static int[] Colours(RubikCube cube) {
        // Index i maps to row i / 3 and column i % 3, so i = 5 reads row 1, column 2. The fixed
        // order lets whole arrays compare element by element.
        return FaceNames.SelectMany(f => Enumerable.Range(0, 9).Select(i => cube.ColorOfIndex(f, i / 3, i % 3))).ToArray();
    }

    [Fact]
    public void EachMoveIsUndoneByItsInverseAndByFourTurns() {
        RubikCube cube = new RubikCube();
        int[] solved = Colours(cube);
        foreach (string move in Moves.Concat(Moves.Select(m => m + "i"))) {
            // "Ui" gives "U" and "M" gives "Mi", so every move and its inverse are each tested
            // both ways.
            string inverse = move.EndsWith("i") ? move.TrimEnd('i') : move + "i";
            Turn(cube, move);
            Assert.False(cube.isFinished(), move);
            Turn(cube, inverse);
            Assert.Equal(solved, Colours(cube));
            // Four quarter turns must also return to solved, starting from the state the inverse
            // restored.
            for (int i = 0; i < 4; i++)
                Turn(cube, move);
            Assert.Equal(solved, Colours(cube));
        }
    }

    [Fact]
    public void ColorOfIndexFollowsAMove() {
        RubikCube cube = new RubikCube();
        cube.U();
        Assert.Equal(6, cube.ColorOfIndex("FrontFace", 0, 0));
        Assert.Equal(1, cube.ColorOfIndex("FrontFace", 1, 0));
        Assert.Equal(1, cube.ColorOfIndex("LeftFace", 0, 2));
    }

    [Fact]
    public void SolverFindsTheMovesThatFinishTheCubeWithinItsMax() {
        RubikCube cube = new RubikCube();
        cube.F();
        cube.U();
        cube.Ri();
        AutoRubikCube solver = new AutoRubikCube();
        solver.SolveThisCube(cube, 3, out HistoryType[] moves, out int count);
        Assert.InRange(count, 1, 3);
        // Under a max of two it finds nothing, even right after finding three moves.
        solver.SolveThisCube(cube, 2, out _, out int none);
        Assert.Equal(-1, none);
        // Face and code as CubeMovements.PerformMovOnCube maps them: Front 0 is F, Front 1 is Fi.
        foreach (HistoryType move in moves.Take(count))
            Turn(cube, move.face.Substring(0, 1) + (move.code == 1 ? "i" : ""));
        Assert.True(cube.isFinished());
    }

    [Fact]
    public void FacesGivesCopiesAndNeverTheSameRandomFaceTwiceInARow() {
        Faces faces = new Faces();
        HistoryType up = faces.GetValuesByFace("Up", 1);
        Assert.Equal(-90, up.y);
        // Writing to the returned value must leave the table's entry at -90.
        up.y = 0;
        Assert.Equal(-90, faces.GetValuesByFace("Up", 1).y);
        string last = null;
        // Since last starts as null, the first draw always passes; each later draw is compared
        // with the one before it.
        for (int i = 0; i < 200; i++) {
            string face = faces.RandomFace().face;
            Assert.NotEqual(last, face);
            last = face;
        }
    }

    [Fact]
    public void HistoryUndoesTheNewestMoveFirst() {
        History history = new History();
        history.AddMove("Front", 0, 0, 90, 0);
        history.AddMove("Up", 0, -90, 0, 1);
        Assert.Equal("Up", history.Undo().face);
        Assert.Equal("Front", history.Undo().face);
        // An empty history gives null rather than throwing.
        Assert.Null(history.Undo());
    }
}
