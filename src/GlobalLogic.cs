using System;
using System.Collections.Generic;
using UnityEngine;

public static class GlobalLogic
{
    public static int GetLimitUsingDynamicDifficulty(LevelConfigAbstract level, int limit) { return default; }
    public static void UpdateTimesFailed(LostCondition lostCondition) { }
    public static void Cheats() { }
    public static int GetBoosterCount(SpellKind spellKind) { return default; }
    public static void ApplyReward(LevelConfigAbstract level, bool justCompleted) { }
}
