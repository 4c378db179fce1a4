// Stand-in for NGUI's Localization (small working replacement written from the game's calls): looks keys up in the game's Localization.csv.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

public static class Localization
{
    private static string[] languages;
    private static Dictionary<string, string[]> entries;

    public static string language { get; set; } = "English";

    // The key itself when the key, the language or the file is missing.
    public static string Get(string key)
    {
        if (entries == null) Load(Path.Combine(AppContext.BaseDirectory, "Localization.csv"));
        string[] row;
        if (key == null || !entries.TryGetValue(key, out row)) return key;
        int column = Array.IndexOf(languages, language) + 1;
        return column > 0 && column < row.Length && row[column].Length > 0 ? row[column] : key;
    }

    public static void Load(string path)
    {
        languages = new string[0];
        entries = new Dictionary<string, string[]>();
        if (!File.Exists(path)) return;
        List<string[]> rows = ParseCsv(File.ReadAllText(path));
        languages = rows[0][1..];
        foreach (string[] row in rows.Skip(1))
        {
            if (row[0].Length > 0) entries[row[0]] = row;
        }
    }

    // Quoted fields may hold "", commas and line breaks; \n in a text is a line break.
    private static List<string[]> ParseCsv(string text)
    {
        List<string[]> rows = new List<string[]>();
        List<string> fields = new List<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i <= text.Length; i++)
        {
            char c = i < text.Length ? text[i] : '\n';
            if (quoted && i < text.Length)
            {
                if (c != '"') field.Append(c);
                else if (i + 1 < text.Length && text[i + 1] == '"') field.Append(text[++i]);
                else quoted = false;
            }
            else if (c == '"') quoted = true;
            else if (c == ',' || c == '\n')
            {
                fields.Add(field.ToString().Replace("\\n", "\n"));
                field.Clear();
                if (c == '\n')
                {
                    rows.Add(fields.ToArray());
                    fields.Clear();
                }
            }
            else if (c != '\r') field.Append(c);
        }
        return rows;
    }
}
