public static class RewardHelper
{
    /// <summary>
    /// The amount ("10") or, for an item, the artifact ("Crown"); localized gives the player's text for it.
    /// </summary>
    public static string GetRewardName(BonusResponse reward, bool localized)
    {
        string name = reward.rewardType == RewardType.ITEM ? reward.GetArtifactKind().ToString() : reward.amount.ToString();
        return localized ? Localization.Get(name) : name;
    }
}
