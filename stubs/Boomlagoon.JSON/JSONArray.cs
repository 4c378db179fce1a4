// Stand-in for Boomlagoon JSON's JSONArray (small working replacement written from the game's calls): an ordered list of JSON values.
using System.Collections;
using System.Collections.Generic;

namespace Boomlagoon.JSON;

public class JSONArray : IEnumerable<JSONValue>
{
    private readonly List<JSONValue> values = new List<JSONValue>();

    public int Length
    {
        get { return values.Count; }
    }

    public JSONValue this[int index]
    {
        get { return values[index]; }
    }

    public void Add(JSONValue value)
    {
        values.Add(value ?? new JSONValue((JsonObject)null));
    }

    public static JSONArray Parse(string jsonString)
    {
        return JSONValue.Parse(jsonString)?.Array;
    }

    public override string ToString()
    {
        return new JSONValue(this).ToString();
    }

    public IEnumerator<JSONValue> GetEnumerator()
    {
        return values.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
