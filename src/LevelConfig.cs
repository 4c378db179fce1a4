using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelConfig : LevelConfigAbstract
{
    public Campaign Campaign;
    public int IndexTotal;
    public int MoveLimit;
    public int TimeLimit;
    public int TargetScore;
    public int TargetEmptyCells;
    public int numberOfColours;
    public int numberOfRows;
    public int offsetX;
    public int offsetY;
    public List<Row> rows;
    public int MaxNumberOfColumns { get; set; }
    public void Check() { }
    public CellConfig GetCell(int column, int row) { return default; }
    public void AddRow() { }
    public void RemoveRow() { }
    public static int GetNumberOfColumnsForRow(int row) { return default; }
}
