using System.Collections.Generic;

/// <summary>
/// A bonus the player can claim: its id and the rewards it gives.
/// </summary>
public abstract class Bonus
{
    public readonly string id;
    public readonly List<Reward> rewards;

    protected Bonus(string id, List<Reward> rewards)
    {
        this.id = id;
        this.rewards = rewards;
    }
}
