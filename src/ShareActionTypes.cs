/// <summary>
/// Actions a player can share, from level-ups to purchases.
/// </summary>
public enum ShareActionTypes
{
    LevelUp,
    BonusDaily,
    BonusReferral,
    BonusPerDay,
    BonusOneTime,
    BonusVip,
    BuyItem,
    BuyVip,
    BuyNoAds
}
