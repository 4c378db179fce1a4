/// <summary>
/// Reward types: rubies or an item.
/// </summary>
public enum RewardType
{
    RUBIES,
    ITEM
}
