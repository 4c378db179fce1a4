using System;
using System.Collections.Generic;
using UnityEngine;

public class Reward
{
    public Reward(RewardType rewardType, int amount) { }
}
