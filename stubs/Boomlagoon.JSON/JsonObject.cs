// Stand-in for Boomlagoon JSON's JSONObject, named JsonObject as the game has it (small working replacement written from the game's calls): keys in insertion order.
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Boomlagoon.JSON
{
    public class JsonObject : IEnumerable<KeyValuePair<string, JSONValue>>
    {
        private readonly List<string> keys = new List<string>();
        private readonly Dictionary<string, JSONValue> values = new Dictionary<string, JSONValue>();

        public JSONValue this[string key]
        {
            get { return GetValue(key); }
        }

        // Adds the pair, or replaces the value of an existing key in its place.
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
            JSONValue value;
            return values.TryGetValue(key, out value) ? value : null;
        }

        public string GetString(string key)
        {
            JSONValue value = GetValue(key);
            return value != null && value.Type == JSONValueType.String ? value.Str : null;
        }

        public double GetNumber(string key)
        {
            JSONValue value = GetValue(key);
            return IsNumeric(value) ? value.Number : 0;
        }

        public long GetLong(string key)
        {
            JSONValue value = GetValue(key);
            return IsNumeric(value) ? value.Long : 0;
        }

        public bool GetBoolean(string key)
        {
            JSONValue value = GetValue(key);
            return value != null && value.Type == JSONValueType.Boolean && value.Boolean;
        }

        public JsonObject GetObject(string key)
        {
            JSONValue value = GetValue(key);
            return value != null && value.Type == JSONValueType.Object ? value.Obj : null;
        }

        public JSONArray GetArray(string key)
        {
            JSONValue value = GetValue(key);
            return value != null && value.Type == JSONValueType.Array ? value.Array : null;
        }

        private static bool IsNumeric(JSONValue value)
        {
            return value != null && (value.Type == JSONValueType.Number || value.Type == JSONValueType.Long || value.Type == JSONValueType.Ulong);
        }

        // Null when the text is not valid JSON or not an object.
        public static JsonObject Parse(string jsonString)
        {
            JSONValue value = JSONValue.Parse(jsonString);
            return value != null && value.Type == JSONValueType.Object ? value.Obj : null;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            WriteTo(sb);
            return sb.ToString();
        }

        internal void WriteTo(StringBuilder sb)
        {
            sb.Append('{');
            for (int i = 0; i < keys.Count; i++)
            {
                if (i > 0) sb.Append(',');
                JSONValue.WriteString(sb, keys[i]);
                sb.Append(':');
                values[keys[i]].WriteTo(sb);
            }
            sb.Append('}');
        }

        public IEnumerator<KeyValuePair<string, JSONValue>> GetEnumerator()
        {
            foreach (string key in keys)
            {
                yield return new KeyValuePair<string, JSONValue>(key, values[key]);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
