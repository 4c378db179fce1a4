using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One place of the board: its column and row, the candy in it and the level's config for it.
/// </summary>
public class Cell
{
    public int column;
    public int row;
    public CandyObject candy;

    public Cell(int column, int row) { this.column = column; this.row = row; }

    /// <summary>
    /// The level's config of this cell; a row below the level's rows has empty cells.
    /// </summary>
    public CellConfig CellConfig
    {
        get { return The.level.GetCell(column, row) ?? new CellConfig(); }
    }

    public Vector3 localPosition
    {
        get { return GameLogic.GetTargetPosition(column, row); }
    }

    public Vector2 globalPosition
    {
        get { return The.gameLogic.Board.TransformPoint(localPosition); }
    }

    /// <summary>
    /// Puts a candy of the kind in the cell (none for ItemKind.None); a random colour is one of the level's.
    /// </summary>
    public void FillCandy(ItemKind itemKind, ColorKind color)
    {
        if (itemKind == ItemKind.None)
        {
            return;
        }
        if (color == ColorKind.Random)
        {
            color = The.gameLogic.GetRandomColor();
        }
        GameObject go = The.gameLogic.AddChild(GamePrefabs.instance.GetPrefab(itemKind, color, false), localPosition);
        if (go != null)
        {
            candy = go.GetComponent<CandyObject>();
            candy.Place(this, color);
        }
    }

    public bool IsEmpty()
    {
        return candy == null;
    }

    /// <summary>
    /// What a ball of the colour is worth here to the bot: ten a ball when it would burn a group (three or
    /// more with it), else one for each ball of its colour it would join.
    /// </summary>
    public int GetEstimatedScore(ColorKind color)
    {
        HashSet<Cell> processed = new HashSet<Cell> { this }, fits = new HashSet<Cell>();
        The.gameLogic.ForEachNeighbour(this, n => The.gameLogic.CalculateColors(color, n, processed, fits));
        return fits.Count >= 2 ? (fits.Count + 1) * 10 : fits.Count;
    }

    public override int GetHashCode()
    {
        return row * 100 + column;
    }

    public override string ToString()
    {
        return "[" + row + "," + column + "]";
    }
}
