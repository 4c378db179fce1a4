using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's wealth (lives, rubies) kept in PlayerPrefs, so it lasts between runs. A new player has
/// full lives.
/// </summary>
public static class Wealth
{
    public static bool IsNoAdsAccount() { return default; }
    public static bool IsPremiumAccount() { return default; }

    public static int Get(WealthType type)
    {
        return PlayerPrefs.GetInt(Key(type), type == WealthType.LIVES ? The.rubySetup.MaxLives : 0);
    }

    public static void Add(WealthType type, int amount, TransactionType transactionType)
    {
        Set(type, Get(type) + amount, transactionType);
    }

    public static void Consume(WealthType type, int amount, TransactionType transactionType)
    {
        Set(type, Get(type) - amount, transactionType);
    }

    private static void Set(WealthType type, int value, TransactionType transactionType)
    {
        PlayerPrefs.SetInt(Key(type), value);
        PlayerPrefs.Save();
        Debug.Log("Wealth " + type + " = " + value + " (" + transactionType + ")");
        if (type == WealthType.RUBIES)
        {
            GuiBase.UpdateResourceListeners(ResourceType.Rubies, transactionType.ToString());
        }
    }

    private static string Key(WealthType type)
    {
        return "wealth." + type;
    }
}
