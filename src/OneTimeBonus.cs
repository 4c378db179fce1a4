using System;
using System.Collections.Generic;
using UnityEngine;

public class OneTimeBonus : Bonus
{
    public OneTimeBonus(string id, Reward reward) { }
}
