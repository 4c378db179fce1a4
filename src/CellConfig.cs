/*
 * Holds one editor board cell (its starting item, color, cell kind and an integer parameter) and
 * converts it to and from a JSON object. Enum fields are written as their names, passed through
 * Utils.EncodeNonAsciiCharacters. They are read back by decoding and Enum.Parse. Each enum field
 * keeps a default when its text is empty or fails to parse. Row calls these methods for every cell
 * when it serializes a whole row.
 */
using System;
using Boomlagoon.JSON;
using UnityEngine;

[Serializable]
public class CellConfig
{
    public static int ColorOffset = 1;
    public ItemKind startItem;
    public ColorKind startColor;
    public CellKind cellKind;
    public int param = 10;

    public CellConfig() { }

    public static CellConfig Deserialize(string s)
    {
        return DeserializeJson(JsonObject.Parse(s));
    }

    public static CellConfig DeserializeJson(JsonObject source)
    {
        // A null source gives a null cell rather than a default one.
        if (source == null) return null;
        CellConfig result = new CellConfig();

        // startItem
        result.startItem = ItemKind.None;
        // The default is set before each try, so a bad name only logs an error and keeps the
        // default instead of aborting the whole cell.
        try
        {
            string v = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("startItem"));
            // An empty string keeps the default. Otherwise Enum.Parse matches the name, e.g.
            // "Bomb" gives ItemKind.Bomb, and an unknown name throws into the catch below.
            if (v != string.Empty) result.startItem = (ItemKind)System.Enum.Parse(typeof(ItemKind), v);
        }
        catch (Exception ex)
        {
            Debug.LogError("Enum parse error " + ex);
        }

        // startColor
        result.startColor = ColorKind.Random;
        try
        {
            string v = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("startColor"));
            if (v != string.Empty) result.startColor = (ColorKind)System.Enum.Parse(typeof(ColorKind), v);
        }
        catch (Exception ex)
        {
            Debug.LogError("Enum parse error " + ex);
        }

        // cellKind
        result.cellKind = CellKind.Normal;
        try
        {
            string v = Utils.DecodeEncodedNonAsciiCharacters(source.GetString("cellKind"));
            if (v != string.Empty) result.cellKind = (CellKind)System.Enum.Parse(typeof(CellKind), v);
        }
        catch (Exception ex)
        {
            Debug.LogError("Enum parse error " + ex);
        }

        // param
        result.param = (int)source.GetLong("param");

        return result;
    }

    public string Serialize()
    {
        return SerializeJson().ToString();
    }

    /// <summary>
    /// Param is written only when nonzero, so a zero param leaves no "param" key.
    /// </summary>
    public JsonObject SerializeJson()
    {
        JsonObject result = new JsonObject();

        // startItem
        result.Add("startItem", Utils.EncodeNonAsciiCharacters(startItem.ToString()));

        // startColor
        result.Add("startColor", Utils.EncodeNonAsciiCharacters(startColor.ToString()));

        // cellKind
        result.Add("cellKind", Utils.EncodeNonAsciiCharacters(cellKind.ToString()));

        // param
        if (param != 0) result.Add("param", (long)param);

        return result;
    }

    /// <summary>
    /// Every cell reports itself available; no state is checked.
    /// </summary>
    public bool isAvailable
    {
        get { return true; }
    }

    /// <summary>
    /// Only Normal, Bomb and Lock count as colored here; the editor's own HasColor override also
    /// excludes Lock.
    /// </summary>
    public static bool HasColor(ItemKind itemKind)
    {
        return (itemKind == ItemKind.Normal || itemKind == ItemKind.Bomb
            || itemKind == ItemKind.Lock);
    }

    public bool IsCellOverCandy()
    {
        return false;
    }

    /// <summary>
    /// Leaves the cell with no item, while SetDefault puts a Normal item in it. Both reset the kind
    /// and color and leave param untouched.
    /// </summary>
    public void Clear()
    {
        cellKind = CellKind.Normal;
        startItem = ItemKind.None;
        startColor = ColorKind.Random;
    }

    public void SetDefault()
    {
        cellKind = CellKind.Normal;
        startItem = ItemKind.Normal;
        startColor = ColorKind.Random;
    }
}
