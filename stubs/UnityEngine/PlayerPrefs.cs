// Stand-in for UnityEngine.PlayerPrefs (plain, not Unity): int/float/string values kept in a JSON file so they last between runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine;

/// <summary>
/// Values stay in memory after the first read and reach the file only through Save. Unlike Unity,
/// which also writes them when the application quits, nothing here saves on exit.
/// </summary>
public static class PlayerPrefs
{
    static string filePath = Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.json");
    static Saved store;

    // Another path forgets the loaded values.
    public static string FilePath
    {
        get { return filePath; }
        set
        {
            filePath = value;
            store = null;
        }
    }

    class Saved
    {
        public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
        public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
        public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
    }

    static readonly JsonSerializerOptions options = new JsonSerializerOptions
    {
        WriteIndented = true,
        NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals,
    };

    static Saved Values
    {
        get
        {
            if (store == null)
            {
                store = new Saved();
                if (File.Exists(filePath))
                {
                    try
                    {
                        store = JsonSerializer.Deserialize<Saved>(File.ReadAllText(filePath), options) ?? store;
                    }
                    catch (Exception e) when (e is JsonException || e is IOException)
                    {
                        Debug.LogWarning("PlayerPrefs: cannot read " + filePath + ": " + e.Message);
                    }
                }
            }
            return store;
        }
    }

    static T Get<T>(Dictionary<string, T> values, string key, T defaultValue)
    {
        return values.TryGetValue(key, out T value) ? value : defaultValue;
    }

    // A key holds one value of one type, as in Unity.
    static void Set<T>(Dictionary<string, T> values, string key, T value)
    {
        DeleteKey(key);
        values[key] = value;
    }

    public static int GetInt(string key, int defaultValue = 0) { return Get(Values.ints, key, defaultValue); }
    public static float GetFloat(string key, float defaultValue = 0f) { return Get(Values.floats, key, defaultValue); }
    public static string GetString(string key, string defaultValue = "") { return Get(Values.strings, key, defaultValue); }
    public static void SetInt(string key, int value) { Set(Values.ints, key, value); }
    public static void SetFloat(string key, float value) { Set(Values.floats, key, value); }
    public static void SetString(string key, string value) { Set(Values.strings, key, value ?? ""); }

    public static void DeleteKey(string key)
    {
        Values.ints.Remove(key);
        Values.floats.Remove(key);
        Values.strings.Remove(key);
    }

    public static void DeleteAll()
    {
        store = new Saved();
    }

    public static void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
        File.WriteAllText(filePath, JsonSerializer.Serialize(Values, options));
    }
}
