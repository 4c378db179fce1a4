/// <summary>
/// A purchase; the reporter renames the currency and price to its own purchase parameters.
/// </summary>
public class PurchaseEventStat : GameStat
{
    public PurchaseEventStat(string productId, string isoCurrencySymbol, double priceInLocalCurrency) : base("purchase")
    {
        Add("productId", productId);
        Add("isoCurrencySymbol", isoCurrencySymbol);
        Add("priceInLocalCurrency", priceInLocalCurrency);
    }
}
