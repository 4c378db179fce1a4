/// <summary>
/// Purchasable kinds, with None first as the enum's default value.
/// </summary>
public enum PurchaseKind
{
    None,
    purchase_rubies,
    premium_account,
    no_ads
}
