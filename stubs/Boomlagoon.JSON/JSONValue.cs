// Stand-in for Boomlagoon JSON's JSONValue and JSONValueType (small working replacement written from the game's calls): one JSON value, plus the parser and writer.
using System;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace Boomlagoon.JSON;

/// <summary>
/// Long and Ulong exist only in this stub; Boomlagoon's JSONValueType has just String, Number,
/// Object, Array, Boolean and Null.
/// </summary>
public enum JSONValueType
{
    String,
    Number,
    Object,
    Array,
    Boolean,
    Null,
    Long,
    Ulong
}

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

    private void WriteTo(StringBuilder sb)
    {
        switch (Type)
        {
            case JSONValueType.String: WriteString(sb, Str); break;
            case JSONValueType.Long: sb.Append(Long.ToString(CultureInfo.InvariantCulture)); break;
            case JSONValueType.Ulong: sb.Append(ulongValue.ToString(CultureInfo.InvariantCulture)); break;
            case JSONValueType.Number: WriteNumber(sb, Number); break;
            case JSONValueType.Boolean: sb.Append(Boolean ? "true" : "false"); break;
            case JSONValueType.Object:
                sb.Append('{');
                foreach (var pair in Obj)
                {
                    WriteString(sb, pair.Key);
                    sb.Append(':');
                    pair.Value.WriteTo(sb);
                    sb.Append(',');
                }
                EndWith(sb, '}');
                break;
            case JSONValueType.Array:
                sb.Append('[');
                foreach (JSONValue value in Array)
                {
                    value.WriteTo(sb);
                    sb.Append(',');
                }
                EndWith(sb, ']');
                break;
            default: sb.Append("null"); break;
        }
    }

    private static void EndWith(StringBuilder sb, char close)
    {
        if (sb[sb.Length - 1] == ',') sb.Length--;
        sb.Append(close);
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

    private static void WriteString(StringBuilder sb, string s)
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

    internal static JSONValue Parse(string text)
    {
        try
        {
            using (JsonDocument document = JsonDocument.Parse(text ?? ""))
            {
                return From(document.RootElement);
            }
        }
        catch (Exception e) when (e is JsonException || e is InvalidOperationException)
        {
            return null;
        }
    }

    private static JSONValue From(JsonElement element)
    {
        switch (element.ValueKind)
        {
            case JsonValueKind.Object:
                JsonObject obj = new JsonObject();
                foreach (JsonProperty property in element.EnumerateObject()) obj.Add(property.Name, From(property.Value));
                return obj;
            case JsonValueKind.Array:
                JSONArray array = new JSONArray();
                foreach (JsonElement item in element.EnumerateArray()) array.Add(From(item));
                return array;
            case JsonValueKind.String: return element.GetString();
            case JsonValueKind.Number:
                // Whole numbers become Long here and keep full 64-bit precision, whereas
                // Boomlagoon stores every number as a double.
                if (element.TryGetInt64(out long l)) return l;
                if (element.TryGetUInt64(out ulong u)) return new JSONValue(u);
                return double.Parse(element.GetRawText(), NumberStyles.Float, CultureInfo.InvariantCulture);
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            default: return new JSONValue((JsonObject)null);
        }
    }
}
