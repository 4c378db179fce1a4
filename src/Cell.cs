using System;
using System.Collections.Generic;
using UnityEngine;

public class Cell
{
    public int column;
    public int row;
    public CandyObject candy;
    public CellConfig CellConfig { get; set; }
    public Vector2 globalPosition { get; set; }
    public Vector3 localPosition { get; set; }
    public Cell(int column, int row) { this.column = column; this.row = row; }
    public void FillCandy(ItemKind itemKind, ColorKind color) { }
    public bool IsEmpty() { return default; }
    public int GetEstimatedScore(ColorKind color) { return default; }
}
