using System;
using System.IO;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class EditorTests
{
    static string NewPath()
    {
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
        EditCommand.Run(path, clicks);
        return LevelConfig.Deserialize(File.ReadAllText(path));
    }

    // The palette (x 650.., y 40..) holds a row per kind: Normal, Bomb, Lock, Linked in Random and six colours,
    // then the special kinds; cell (0, 0) is at (35, 75). A new level has 4 colours, so Normal _5 is refused.
    [Theory]
    [InlineData(true, 675, 65, "Normal Random")]
    [InlineData(true, 725, 115, "Bomb Green0")]
    [InlineData(false, 975, 165, "Lock _6")]
    [InlineData(false, 725, 265, "HiddenColor Random")]
    [InlineData(false, 925, 65, "None Random")]
    public void BrushFromPalettePaintsCellIntoFile(bool newLevel, int x, int y, string painted)
    {
        TestScene.Ui();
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
        Assert.Equal(LevelConfig.GetNumberOfColumnsForRow(rows - 1), level.rows[rows - 1].cells.Count);
    }

    [Theory]
    [InlineData(25, 20)]
    [InlineData(-3, 0)]
    [InlineData(7, 7)]
    public void OptionsClampTargetEmptyCells(int typed, int stored)
    {
        TestScene.Ui();
        Assert.Equal(stored, Edit(LevelFile(), "Options", "TargetEmptyCells=" + typed).TargetEmptyCells);
    }
}
