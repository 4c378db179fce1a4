using System;
using System.Collections.Generic;
using UnityEngine;

public class VipBonus : Bonus
{
    public VipBonus(string id, Reward reward) { }
}
