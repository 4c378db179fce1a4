using UnityEngine;
using Billing;

/// <summary>
/// In-app purchases through the app store: prices as the store lists them, and a purchase that grants
/// (rubies with their bonus, or the premium and no-ads flags) only when the store answers paid. A failure
/// shows the payment error popup.
/// </summary>
public static class Payments
{
    public static string GetItemPriceLocalized(PurchaseKind kind)
    {
        return Store.GetPrice(kind.ToString());
    }

    public static void Purchase(PurchaseKind kind)
    {
        string productId = kind.ToString();
        if (Store.Purchase(productId))
        {
            if (kind == PurchaseKind.purchase_rubies)
            {
                ItemPrice price = The.partnerSetup.currentPartnerConfig.prices[kind];
                Wealth.Add(WealthType.RUBIES, price.baseRubies + price.bonusRubies, TransactionType.Purchase);
            }
            else
            {
                Wealth.SetBought(kind);
            }
            GameUpdate.Send(new PurchaseEventStat(productId, "USD", double.Parse(Store.GetPrice(productId).Substring(1), System.Globalization.CultureInfo.InvariantCulture)));
            return;
        }
        Debug.LogWarning("Purchase failed: " + kind);
        if (IntegrationCallbacks.ShowPopup != null)
        {
            IntegrationCallbacks.ShowPopup(PopupKind.PaymentErrorPopup);
        }
    }
}
