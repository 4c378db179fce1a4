/*
 * Holds one level's board and goals and converts it to and from a JsonObject. DeserializeJson
 * builds a new object per call and copies rows exactly as stored; only Check pads or trims them.
 * GetCell only reads, and AddRow and RemoveRow change the board at its last row.
 */
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;
using UnityEngine;

/// <summary>
/// The game's level: its rows of cells (even rows hold MaxNumberOfColumns cells, odd rows one fewer),
/// limits and win condition. Levels are prefabs: Deserialize gives one that GameLogic instantiates.
/// </summary>
public class LevelConfig : LevelConfigAbstract
{
    /// <summary>
    /// Width of even rows; odd rows get Columns - 1, which is 16.
    /// </summary>
    public const int Columns = 17;

    public Campaign Campaign;
    public int IndexTotal;
    public int MoveLimit;
    public int TimeLimit;
    public int TargetScore;
    public int TargetEmptyCells;
    public int numberOfColours = 4;
    public int offsetX;
    public int offsetY;
    public List<Row> rows = new List<Row>();

    public int numberOfRows
    {
        get { return rows.Count; }
    }

    public int MaxNumberOfColumns
    {
        get { return Columns; }
    }

    /// <summary>
    /// Gives every row its full count of cells, so each board cell has a config; a missing or null cell
    /// becomes an empty one.
    /// </summary>
    public void Check()
    {
        // Longer rows are trimmed too: row 1 with 20 cells keeps 16 and drops cells 16 to 19,
        // while row 0 with 10 cells gains 7 empty ones.
        for (int i = 0; i < rows.Count; i++)
        {
            if (rows[i] == null) rows[i] = new Row();
            if (rows[i].cells == null) rows[i].cells = new List<CellConfig>();
            List<CellConfig> cells = rows[i].cells;
            int count = GetNumberOfColumnsForRow(i);
            for (int j = 0; j < count; j++)
            {
                if (j == cells.Count) cells.Add(new CellConfig());
                else if (cells[j] == null) cells[j] = new CellConfig();
            }
            if (cells.Count > count) cells.RemoveRange(count, cells.Count - count);
        }
    }

    public CellConfig GetCell(int column, int row)
    {
        // No padding is assumed, so a column past a short row's end gives null even when it lies
        // within the row's width.
        if (row < 0 || row >= rows.Count || rows[row].cells == null) return null;
        List<CellConfig> cells = rows[row].cells;
        return column >= 0 && column < cells.Count ? cells[column] : null;
    }

    public void AddRow()
    {
        rows.Add(new Row(rows.Count, MaxNumberOfColumns));
    }

    public void RemoveRow()
    {
        if (rows.Count > 0) rows.RemoveAt(rows.Count - 1);
    }

    public static int GetNumberOfColumnsForRow(int row)
    {
        // Row 0 gives 17 and row 1 gives 16; a negative odd row, whose remainder is -1, also gets
        // 16.
        return row % 2 == 0 ? Columns : Columns - 1;
    }

    public static LevelConfig Deserialize(string s)
    {
        return DeserializeJson(JsonObject.Parse(s));
    }

    /// <summary>
    /// A prefab level from its JSON; a missing number is 0 (the colours keep their default) and an unknown
    /// enum name keeps its default.
    /// </summary>
    public static LevelConfig DeserializeJson(JsonObject source)
    {
        if (source == null) return null;
        LevelConfig result = GameObject.CreatePrefab("Level").AddComponent<LevelConfig>();
        // Matching is case-sensitive and also accepts a number written as a string, so "1" gives
        // WinCondition.Scores while "scores" leaves None.
        Enum.TryParse(source.GetString("campaign"), out result.Campaign);
        Enum.TryParse(source.GetString("winCondition"), out result.WinCondition);
        // In an unchecked context the cast keeps only the low 32 bits, so a stored 4294967297
        // reads as 1.
        result.Index = (int)source.GetLong("index");
        result.IndexTotal = (int)source.GetLong("indexTotal");
        result.MoveLimit = (int)source.GetLong("moveLimit");
        result.TimeLimit = (int)source.GetLong("timeLimit");
        result.TargetScore = (int)source.GetLong("targetScore");
        result.TargetEmptyCells = (int)source.GetLong("targetEmptyCells");
        // Only the key's presence is checked, so whatever GetLong returns for it replaces the
        // default 4.
        if (source.ContainsKey("numberOfColours")) result.numberOfColours = (int)source.GetLong("numberOfColours");
        result.offsetX = (int)source.GetLong("offsetX");
        result.offsetY = (int)source.GetLong("offsetY");
        // Without a rows array the board has no rows; array position becomes the row index, which
        // decides each row's even or odd width.
        JSONArray array = source.GetArray("rows");
        if (array != null)
        {
            foreach (JSONValue jv in array)
            {
                result.rows.Add(Row.DeserializeJson(jv.Obj));
            }
        }
        return result;
    }

    public string Serialize()
    {
        return SerializeJson().ToString();
    }

    /// <summary>
    /// Writes every field, defaults included, with enums as names, so DeserializeJson reading this
    /// output restores the same values.
    /// </summary>
    public JsonObject SerializeJson()
    {
        JsonObject result = new JsonObject();
        result.Add("campaign", Campaign.ToString());
        result.Add("index", Index);
        result.Add("indexTotal", IndexTotal);
        result.Add("winCondition", WinCondition.ToString());
        result.Add("moveLimit", MoveLimit);
        result.Add("timeLimit", TimeLimit);
        result.Add("targetScore", TargetScore);
        result.Add("targetEmptyCells", TargetEmptyCells);
        result.Add("numberOfColours", numberOfColours);
        result.Add("offsetX", offsetX);
        result.Add("offsetY", offsetY);
        JSONArray a = new JSONArray();
        foreach (Row row in rows)
        {
            a.Add(row.SerializeJson());
        }
        result.Add("rows", a);
        return result;
    }
}
