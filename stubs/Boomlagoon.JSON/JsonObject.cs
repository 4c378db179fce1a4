// Stand-in for Boomlagoon JSON's JSONObject, named JsonObject as the game has it (small working replacement written from the game's calls): keys in insertion order.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Boomlagoon.JSON;

public class JsonObject : IEnumerable<KeyValuePair<string, JSONValue>>
{
    private readonly List<string> keys = new List<string>();
    private readonly Dictionary<string, JSONValue> values = new Dictionary<string, JSONValue>();

    public JSONValue this[string key]
    {
        get { return GetValue(key); }
    }

    // An existing key keeps its place.
    public void Add(string key, JSONValue value)
    {
        if (!values.ContainsKey(key)) keys.Add(key);
        values[key] = value ?? new JSONValue((JsonObject)null);
    }

    public bool ContainsKey(string key)
    {
        return values.ContainsKey(key);
    }

    public JSONValue GetValue(string key)
    {
        return values.GetValueOrDefault(key);
    }

    private JSONValue Get(string key, params JSONValueType[] types)
    {
        JSONValue value = GetValue(key);
        return value != null && types.Contains(value.Type) ? value : null;
    }

    public string GetString(string key)
    {
        return Get(key, JSONValueType.String)?.Str;
    }

    public double GetNumber(string key)
    {
        return Get(key, JSONValueType.Number, JSONValueType.Long, JSONValueType.Ulong)?.Number ?? 0;
    }

    public long GetLong(string key)
    {
        return Get(key, JSONValueType.Number, JSONValueType.Long, JSONValueType.Ulong)?.Long ?? 0;
    }

    public bool GetBoolean(string key)
    {
        return Get(key, JSONValueType.Boolean)?.Boolean ?? false;
    }

    public JsonObject GetObject(string key)
    {
        return Get(key, JSONValueType.Object)?.Obj;
    }

    public JSONArray GetArray(string key)
    {
        return Get(key, JSONValueType.Array)?.Array;
    }

    public static JsonObject Parse(string jsonString)
    {
        return JSONValue.Parse(jsonString)?.Obj;
    }

    public override string ToString()
    {
        return new JSONValue(this).ToString();
    }

    public IEnumerator<KeyValuePair<string, JSONValue>> GetEnumerator()
    {
        return keys.Select(key => new KeyValuePair<string, JSONValue>(key, values[key])).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
