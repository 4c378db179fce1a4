using System;
using System.Collections.Generic;
using UnityEngine;

public static class Payments
{
    public static string GetItemPriceLocalized(PurchaseKind kind) { return default; }
    public static void Purchase(PurchaseKind kind) { }
}
