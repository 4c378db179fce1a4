using System.Collections.Generic;

/// <summary>
/// A bonus given only once, as for the registration.
/// </summary>
public class OneTimeBonus : Bonus
{
    public OneTimeBonus(string id, Reward reward) : base(id, new List<Reward> { reward }) { }
}
