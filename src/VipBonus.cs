using System.Collections.Generic;

/// <summary>
/// The bonus of a premium account.
/// </summary>
public class VipBonus : Bonus
{
    public VipBonus(string id, Reward reward) : base(id, new List<Reward> { reward }) { }
}
