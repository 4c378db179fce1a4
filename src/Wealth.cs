using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's wealth (lives, rubies, the premium and no-ads purchases) kept in PlayerPrefs, so it lasts between runs. A new player has
/// full lives.
/// </summary>
public static class Wealth
{
    // Premium takes the ads away too.
    public static bool IsNoAdsAccount()
    {
        return IsPremiumAccount() || PlayerPrefs.GetInt(Key(PurchaseKind.no_ads), 0) == 1;
    }

    public static bool IsPremiumAccount()
    {
        return PlayerPrefs.GetInt(Key(PurchaseKind.premium_account), 0) == 1;
    }

    // Keeps a paid purchase; only Payments calls it, when the store answered paid.
    internal static void SetBought(PurchaseKind kind)
    {
        PlayerPrefs.SetInt(Key(kind), 1);
        PlayerPrefs.Save();
        Debug.Log("Wealth bought " + kind);
    }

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

    private static string Key(object type)
    {
        return "wealth." + type;
    }
}
