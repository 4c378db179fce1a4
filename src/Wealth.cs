using System;
using System.Collections.Generic;
using UnityEngine;

public static class Wealth
{
    public static bool IsNoAdsAccount() { return default; }
    public static bool IsPremiumAccount() { return default; }
    public static int Get(WealthType type) { return default; }
    public static void Add(WealthType type, int amount, TransactionType transactionType) { }
    public static void Consume(WealthType type, int amount, TransactionType transactionType) { }
}
