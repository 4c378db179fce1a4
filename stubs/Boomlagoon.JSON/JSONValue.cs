// Stand-in for Boomlagoon JSON's JSONValue (small working replacement written from the game's calls): one JSON value, plus the parser and writer.
using System;
using System.Globalization;
using System.Text;

namespace Boomlagoon.JSON
{
    public class JSONValue
    {
        private ulong ulongValue;

        public JSONValueType Type { get; private set; }
        public string Str { get; private set; }
        public double Number { get; private set; }
        public long Long { get; private set; }
        public JsonObject Obj { get; private set; }
        public JSONArray Array { get; private set; }
        public bool Boolean { get; private set; }

        public JSONValue(string str)
        {
            Type = str == null ? JSONValueType.Null : JSONValueType.String;
            Str = str;
        }

        public JSONValue(double number)
        {
            Type = JSONValueType.Number;
            Number = number;
            Long = (long)number;
        }

        public JSONValue(long number)
        {
            Type = JSONValueType.Long;
            Long = number;
            Number = number;
        }

        public JSONValue(bool boolean)
        {
            Type = JSONValueType.Boolean;
            Boolean = boolean;
        }

        public JSONValue(JsonObject obj)
        {
            Type = obj == null ? JSONValueType.Null : JSONValueType.Object;
            Obj = obj;
        }

        public JSONValue(JSONArray array)
        {
            Type = array == null ? JSONValueType.Null : JSONValueType.Array;
            Array = array;
        }

        private JSONValue(ulong number)
        {
            Type = JSONValueType.Ulong;
            ulongValue = number;
            Long = unchecked((long)number);
            Number = number;
        }

        public static implicit operator JSONValue(string str) { return new JSONValue(str); }
        public static implicit operator JSONValue(long number) { return new JSONValue(number); }
        public static implicit operator JSONValue(double number) { return new JSONValue(number); }
        public static implicit operator JSONValue(bool boolean) { return new JSONValue(boolean); }
        public static implicit operator JSONValue(JsonObject obj) { return new JSONValue(obj); }
        public static implicit operator JSONValue(JSONArray array) { return new JSONValue(array); }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            WriteTo(sb);
            return sb.ToString();
        }

        internal void WriteTo(StringBuilder sb)
        {
            switch (Type)
            {
                case JSONValueType.String: WriteString(sb, Str); break;
                case JSONValueType.Long: sb.Append(Long.ToString(CultureInfo.InvariantCulture)); break;
                case JSONValueType.Ulong: sb.Append(ulongValue.ToString(CultureInfo.InvariantCulture)); break;
                case JSONValueType.Number: WriteNumber(sb, Number); break;
                case JSONValueType.Boolean: sb.Append(Boolean ? "true" : "false"); break;
                case JSONValueType.Object: Obj.WriteTo(sb); break;
                case JSONValueType.Array: Array.WriteTo(sb); break;
                default: sb.Append("null"); break;
            }
        }

        private static void WriteNumber(StringBuilder sb, double d)
        {
            if (double.IsNaN(d) || double.IsInfinity(d))
            {
                sb.Append("null");
                return;
            }
            string s = d.ToString("R", CultureInfo.InvariantCulture);
            sb.Append(s);
            if (s.IndexOfAny(new[] { '.', 'E', 'e' }) < 0)
            {
                sb.Append(".0"); // keeps a whole double a Number when read back
            }
        }

        internal static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            sb.Append('"');
        }

        // Parses a whole JSON text; null when it is not valid JSON.
        internal static JSONValue Parse(string text)
        {
            if (text == null) return null;
            int pos = 0;
            JSONValue value = ParseValue(text, ref pos);
            SkipWhitespace(text, ref pos);
            return value != null && pos == text.Length ? value : null;
        }

        private static void SkipWhitespace(string s, ref int pos)
        {
            while (pos < s.Length && (s[pos] == ' ' || s[pos] == '\t' || s[pos] == '\n' || s[pos] == '\r')) pos++;
        }

        private static JSONValue ParseValue(string s, ref int pos)
        {
            SkipWhitespace(s, ref pos);
            if (pos >= s.Length) return null;
            char c = s[pos];
            if (c == '{') return ParseObject(s, ref pos);
            if (c == '[') return ParseArray(s, ref pos);
            if (c == '"')
            {
                string str = ParseString(s, ref pos);
                return str == null ? null : new JSONValue(str);
            }
            if (c == '-' || (c >= '0' && c <= '9')) return ParseNumber(s, ref pos);
            if (Literal(s, ref pos, "true")) return new JSONValue(true);
            if (Literal(s, ref pos, "false")) return new JSONValue(false);
            if (Literal(s, ref pos, "null")) return new JSONValue((JsonObject)null);
            return null;
        }

        private static bool Literal(string s, ref int pos, string word)
        {
            if (string.CompareOrdinal(s, pos, word, 0, word.Length) != 0) return false;
            pos += word.Length;
            return true;
        }

        private static JSONValue ParseObject(string s, ref int pos)
        {
            JsonObject obj = new JsonObject();
            pos++;
            SkipWhitespace(s, ref pos);
            if (pos < s.Length && s[pos] == '}')
            {
                pos++;
                return new JSONValue(obj);
            }
            while (true)
            {
                SkipWhitespace(s, ref pos);
                if (pos >= s.Length || s[pos] != '"') return null;
                string key = ParseString(s, ref pos);
                SkipWhitespace(s, ref pos);
                if (key == null || pos >= s.Length || s[pos] != ':') return null;
                pos++;
                JSONValue value = ParseValue(s, ref pos);
                if (value == null) return null;
                obj.Add(key, value);
                SkipWhitespace(s, ref pos);
                if (pos >= s.Length) return null;
                if (s[pos++] == '}') return new JSONValue(obj);
                if (s[pos - 1] != ',') return null;
            }
        }

        private static JSONValue ParseArray(string s, ref int pos)
        {
            JSONArray array = new JSONArray();
            pos++;
            SkipWhitespace(s, ref pos);
            if (pos < s.Length && s[pos] == ']')
            {
                pos++;
                return new JSONValue(array);
            }
            while (true)
            {
                JSONValue value = ParseValue(s, ref pos);
                if (value == null) return null;
                array.Add(value);
                SkipWhitespace(s, ref pos);
                if (pos >= s.Length) return null;
                if (s[pos++] == ']') return new JSONValue(array);
                if (s[pos - 1] != ',') return null;
            }
        }

        private static string ParseString(string s, ref int pos)
        {
            StringBuilder sb = new StringBuilder();
            pos++;
            while (pos < s.Length)
            {
                char c = s[pos++];
                if (c == '"') return sb.ToString();
                if (c < ' ') return null;
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                if (pos >= s.Length) return null;
                char e = s[pos++];
                switch (e)
                {
                    case '"': case '\\': case '/': sb.Append(e); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u':
                        if (pos + 4 > s.Length || !ushort.TryParse(s.AsSpan(pos, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out ushort code)) return null;
                        sb.Append((char)code);
                        pos += 4;
                        break;
                    default: return null;
                }
            }
            return null;
        }

        private static JSONValue ParseNumber(string s, ref int pos)
        {
            int start = pos;
            if (s[pos] == '-') pos++;
            if (pos < s.Length && s[pos] == '0') pos++;
            else if (!Digits(s, ref pos)) return null;
            bool integer = true;
            if (pos < s.Length && s[pos] == '.')
            {
                pos++;
                integer = false;
                if (!Digits(s, ref pos)) return null;
            }
            if (pos < s.Length && (s[pos] == 'e' || s[pos] == 'E'))
            {
                pos++;
                integer = false;
                if (pos < s.Length && (s[pos] == '+' || s[pos] == '-')) pos++;
                if (!Digits(s, ref pos)) return null;
            }
            string text = s.Substring(start, pos - start);
            if (integer && long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long l)) return new JSONValue(l);
            if (integer && ulong.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out ulong u)) return new JSONValue(u);
            return new JSONValue(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture));
        }

        private static bool Digits(string s, ref int pos)
        {
            int start = pos;
            while (pos < s.Length && s[pos] >= '0' && s[pos] <= '9') pos++;
            return pos > start;
        }
    }
}
