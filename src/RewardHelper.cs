using System;
using System.Collections.Generic;
using UnityEngine;

public static class RewardHelper
{
    public static string GetRewardName(BonusResponse reward, bool x) { return default; }
}
