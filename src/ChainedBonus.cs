using System;
using System.Collections.Generic;
using UnityEngine;

public class ChainedBonus : Bonus
{
    public ChainedBonus(string id, List<Reward> rewards, int days) { }
}
