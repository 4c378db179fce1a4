/*
 * A row of cell configs that converts to and from a JSON object with a "cells" array, calling
 * CellConfig's JSON methods for each entry.
 */
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;

[Serializable]
public class Row
{
    public List<CellConfig> cells;

    public Row() { }

    public Row(int rowNumber, int maxColumnCount)
    {
        // Even rows get maxColumnCount cells and odd rows one fewer; e.g. 8 gives 8 cells in row 0
        // and 7 in row 1.
        int cellInRowCount = (rowNumber % 2 == 0) ? maxColumnCount : maxColumnCount - 1;

        cells = new List<CellConfig>();

        for (int i = 0; i < cellInRowCount; i++)
        {
            cells.Add(new CellConfig());
        }
    }

    public static Row Deserialize(string s)
    {
        return DeserializeJson(JsonObject.Parse(s));
    }

    public static Row DeserializeJson(JsonObject source)
    {
        if (source == null) return null;
        Row result = new Row();
        // cells
        {
            JSONArray array = source.GetArray("cells");
            // Without a "cells" array the row's cells list stays null, and SerializeJson then
            // writes no "cells" key.
            if (array != null)
            {
                result.cells = new List<CellConfig>();
                foreach (JSONValue jv in array)
                {
                    CellConfig v = CellConfig.DeserializeJson(jv.Obj);
                    result.cells.Add(v);
                }
            }
        }
        return result;
    }

    public string Serialize()
    {
        return SerializeJson().ToString();
    }

    public JsonObject SerializeJson()
    {
        JsonObject result = new JsonObject();

        // cells
        if (cells != null)
        {
            JSONArray a = new JSONArray();
            foreach (var v in cells)
            {
                // Null cells are written as null entries, so each cell keeps its position in the
                // array.
                if (v != null)
                    a.Add(v.SerializeJson());
                else
                    a.Add(new JSONValue((JsonObject)null));
            }
            result.Add("cells", a);
        }

        return result;
    }
}
