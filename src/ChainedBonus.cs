using System.Collections.Generic;

/// <summary>
/// A daily bonus over a chain of days: rewards[day] is the reward of that (zero-based) day.
/// </summary>
public class ChainedBonus : Bonus
{
    public readonly int days;

    public ChainedBonus(string id, List<Reward> rewards, int days) : base(id, rewards)
    {
        this.days = days;
    }
}
