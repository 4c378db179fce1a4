// Stand-in for UnityEngine.PlayerPrefs (plain, not Unity): int/float/string values kept in a JSON file so they last between runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string filePath = Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.json");
        static Dictionary<string, object> store;

        // Setting another path forgets the loaded values; the file is read when next needed.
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

        static Dictionary<string, object> Values
        {
            get
            {
                if (store == null)
                {
                    store = new Dictionary<string, object>();
                    if (File.Exists(filePath))
                    {
                        try
                        {
                            Saved saved = JsonSerializer.Deserialize<Saved>(File.ReadAllText(filePath), options) ?? new Saved();
                            foreach (var pair in saved.ints)
                            {
                                store[pair.Key] = pair.Value;
                            }
                            foreach (var pair in saved.floats)
                            {
                                store[pair.Key] = pair.Value;
                            }
                            foreach (var pair in saved.strings)
                            {
                                store[pair.Key] = pair.Value;
                            }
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

        static T Get<T>(string key, T defaultValue)
        {
            return Values.TryGetValue(key, out object value) && value is T typed ? typed : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }

        // Forgets every value (the file changes on the next Save).
        public static void DeleteAll()
        {
            store = new Dictionary<string, object>();
        }

        public static void Save()
        {
            var saved = new Saved();
            foreach (var pair in Values)
            {
                switch (pair.Value)
                {
                    case int i: saved.ints[pair.Key] = i; break;
                    case float f: saved.floats[pair.Key] = f; break;
                    case string s: saved.strings[pair.Key] = s; break;
                }
            }
            string directory = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(directory);
            File.WriteAllText(filePath, JsonSerializer.Serialize(saved, options));
        }
    }
}
