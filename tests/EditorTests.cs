/*
 * Drives the level editor through EditCommand.Run on temporary JSON files, using a list of clicks
 * and typed settings. Each test then reads the file back, so the assertions see only what was
 * written. NewPath gives a path with no file behind it, so the editor starts a new level.
 * LevelFile first writes an existing level that has TargetEmptyCells 5 and one added row.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class EditorTests
{
    static string NewPath()
    {
        // A Guid in "N" format gives 32 hex digits with no dashes, so repeated runs don't share a
        // file.
        return Path.Combine(Path.GetTempPath(), "editor-test-" + Guid.NewGuid().ToString("N") + ".json");
    }

    static string LevelFile()
    {
        LevelConfig level = GameObject.CreatePrefab("Level").AddComponent<LevelConfig>();
        level.TargetEmptyCells = 5;
        level.AddRow();
        string path = NewPath();
        File.WriteAllText(path, level.Serialize());
        return path;
    }

    static LevelConfig Edit(string path, params string[] clicks)
    {
        // The return code of Run is ignored here. Only the parse-failure test checks it.
        EditCommand.Run(path, clicks);
        return LevelConfig.Deserialize(File.ReadAllText(path));
    }

    // The palette (x 650.., y 40..) holds a row per kind: Normal, Bomb, Lock, Linked in Random and six colours,
    // then the special kinds; cell (0, 0) is at (35, 75). A new level has 4 colours, so Normal _5 is refused.
    [Theory]
    [InlineData(true, 675, 65, "Normal Random")]
    [InlineData(false, 975, 165, "Lock _6")]
    [InlineData(false, 925, 65, "None Random")]
    public void BrushFromPalettePaintsCellIntoFile(bool newLevel, int x, int y, string painted)
    {
        TestScene.Ui();
        // The clicks run in order: "Palette" opens the palette, the (x, y) click picks a brush,
        // and the last click paints the first cell. The test then reads the saved cell's item and
        // colour.
        CellConfig cell = Edit(newLevel ? NewPath() : LevelFile(), "Palette", x + "," + y, "35,75").GetCell(0, 0);
        Assert.Equal(painted, cell.startItem + " " + cell.startColor);
    }

    [Theory]
    [InlineData("Row+", 9)]
    [InlineData("Row-", 7)]
    public void RowButtonsChangeNewLevel(string button, int rows)
    {
        TestScene.Ui();
        LevelConfig level = Edit(NewPath(), button);
        Assert.Equal(rows, level.numberOfRows);
        // The cell count of the last row must match the column count LevelConfig gives for that
        // row index, so rows may differ in width. The data implies a new level has 8 rows: Row+
        // gives 9 and Row- gives 7.
        Assert.Equal(LevelConfig.GetNumberOfColumnsForRow(rows - 1), level.rows[rows - 1].cells.Count);
    }

    [Theory]
    [InlineData(25, 20)]
    [InlineData(-3, 0)]
    [InlineData(7, 7)]
    public void OptionsClampTargetEmptyCells(int typed, int stored)
    {
        TestScene.Ui();
        // A typed value is stored clamped: 25 becomes 20, -3 becomes 0, and 7 is kept as typed.
        Assert.Equal(stored, Edit(LevelFile(), "Options", "TargetEmptyCells=" + typed).TargetEmptyCells);
    }

    [Fact]
    public void OptionsGiveNewLevelItsMovesScoreColoursAndCondition()
    {
        TestScene.Ui();
        // numberOfColours=9 is saved as 6, which fits the six colours in the palette. The plain
        // "Scores" click sets the win condition.
        LevelConfig level = Edit(NewPath(), "Options", "MoveLimit=30", "TargetScore=500", "numberOfColours=9", "Scores");
        Assert.Equal("30 500 6 Scores", level.MoveLimit + " " + level.TargetScore + " " + level.numberOfColours + " " + level.WinCondition);
    }

    [Fact]
    public void FileThatDoesNotParseIsLoggedAndKept()
    {
        TestScene.Ui();
        string path = NewPath(), error = null;
        File.WriteAllText(path, "{\"rows\": [");
        // The handler keeps only the latest line starting with "Error: ". Any other line leaves
        // error unchanged.
        Action<string> log = line => error = line.StartsWith("Error: ") ? line : error;
        Debug.logged += log;
        int code = EditCommand.Run(path, new[] { "Row+", "Options", "MoveLimit=3" });
        // The handler is removed before the asserts, so a failing assert can't leave it attached
        // to later tests.
        Debug.logged -= log;
        // Run returns 1 and the file is unchanged, so the clicks after a failed parse write
        // nothing.
        Assert.Equal((1, "{\"rows\": ["), (code, File.ReadAllText(path)));
        Assert.Contains("does not parse", error);
    }
}
