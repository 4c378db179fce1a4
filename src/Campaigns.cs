using System;
using System.Collections.Generic;
using UnityEngine;

public class Campaigns
{
    public LevelConfigAbstract GetLevelByIndex(Campaign campaign, int levelIndex) { return default; }
}
