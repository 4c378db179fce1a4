using System;

/// <summary>
/// A bonus given to the player: its type, the (zero-based) day of a chain, and the reward: an amount,
/// or for an item the artifact's name.
/// </summary>
public class BonusResponse
{
    public RewardType rewardType;
    public int day;
    public BonusType bonusType;
    public int amount;
    public string item;

    public ArtifactKind GetArtifactKind()
    {
        ArtifactKind kind;
        return Enum.TryParse(item, out kind) ? kind : ArtifactKind.None;
    }
}
