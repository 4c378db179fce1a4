// Plain stand-in for the app store's billing service (not a real store): lists product prices and answers every purchase unpaid; only a test's own call to SucceedNextPurchase makes one purchase succeed.
using System.Collections.Generic;
using UnityEngine;

namespace Billing
{
    public static class Store
    {
        private static readonly Dictionary<string, string> prices = new Dictionary<string, string>
        {
            { "purchase_rubies", "$0.99" },
            { "no_ads", "$1.99" },
            { "premium_account", "$4.99" }
        };
        private static bool succeedNext;

        // The store's localized price of a product, or null for a product it does not list.
        public static string GetPrice(string productId)
        {
            string price;
            return prices.TryGetValue(productId, out price) ? price : null;
        }

        // Asks for a purchase; true only when paid.
        public static bool Purchase(string productId)
        {
            bool paid = succeedNext && prices.ContainsKey(productId);
            succeedNext = false;
            Debug.Log("Billing: purchase " + productId + (paid ? " paid" : " failed (unpaid)"));
            return paid;
        }

        // For tests only: the next purchase is paid.
        public static void SucceedNextPurchase()
        {
            succeedNext = true;
        }
    }
}
