/// <summary>
/// An immutable reward: a type and an amount fixed in the constructor.
/// </summary>
public class Reward
{
    public readonly RewardType rewardType;
    public readonly int amount;

    public Reward(RewardType rewardType, int amount)
    {
        this.rewardType = rewardType;
        this.amount = amount;
    }
}
