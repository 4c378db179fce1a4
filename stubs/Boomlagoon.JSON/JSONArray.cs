// Stand-in for Boomlagoon JSON's JSONArray (small working replacement written from the game's calls): an ordered list of JSON values.
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Boomlagoon.JSON
{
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

        // Null when the text is not valid JSON or not an array.
        public static JSONArray Parse(string jsonString)
        {
            JSONValue value = JSONValue.Parse(jsonString);
            return value != null && value.Type == JSONValueType.Array ? value.Array : null;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            WriteTo(sb);
            return sb.ToString();
        }

        internal void WriteTo(StringBuilder sb)
        {
            sb.Append('[');
            for (int i = 0; i < values.Count; i++)
            {
                if (i > 0) sb.Append(',');
                values[i].WriteTo(sb);
            }
            sb.Append(']');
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
}
