using System;
using System.Collections.Generic;
using UnityEngine;

public static class LevelStat
{
    public static void CollectLevelStat(int levelIndexTotal, int score, int stars, string comment, bool win, bool replay, int usedBoosters, int startingRubies, int rubiesSpent, int rubies) { }
}
