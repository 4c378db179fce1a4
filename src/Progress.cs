using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's progress: gold, stars and level completion. The loaded save lives in PlayerPrefs, so it
/// lasts between runs; the default save (Dev play) starts empty and is kept in memory only.
/// </summary>
public class Progress
{
    private readonly bool saved;
    private readonly Dictionary<string, int> values = new Dictionary<string, int>();

    private Progress(bool saved)
    {
        this.saved = saved;
    }

    public static Progress CreateDefaultSave()
    {
        return new Progress(false);
    }

    public static Progress Load()
    {
        return new Progress(true);
    }

    internal int GetInt(string key)
    {
        int value;
        if (!values.TryGetValue(key, out value))
        {
            value = saved ? PlayerPrefs.GetInt("progress." + key, 0) : 0;
        }
        return value;
    }

    internal void SetInt(string key, int value)
    {
        values[key] = value;
        if (saved)
        {
            PlayerPrefs.SetInt("progress." + key, value);
            PlayerPrefs.Save();
        }
    }

    public int GetCurrentGold()
    {
        return GetInt("gold");
    }

    public int GetCurrentStars()
    {
        return GetInt("stars");
    }

    public void AddGold(int gold)
    {
        SetInt("gold", GetCurrentGold() + gold);
    }

    public void AddStars(int stars)
    {
        SetInt("stars", GetCurrentStars() + stars);
    }
}
