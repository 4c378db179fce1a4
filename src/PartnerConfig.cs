/*
 * Per-partner share and price settings. Rubies default to 100 plus a bonus of 20, and the other
 * purchases to an empty ItemPrice.
 */
using System.Collections.Generic;

public class PartnerConfig
{
    public ShareImageSize shareImageSize = ShareImageSize.Original;
    public Dictionary<PurchaseKind, ItemPrice> prices = new Dictionary<PurchaseKind, ItemPrice>
    {
        { PurchaseKind.purchase_rubies, new ItemPrice { baseRubies = 100, bonusRubies = 20 } },
        { PurchaseKind.premium_account, new ItemPrice() },
        { PurchaseKind.no_ads, new ItemPrice() }
    };
}
