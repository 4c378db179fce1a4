using System;
using System.Collections.Generic;
using UnityEngine;

public class CampaignLevelIndex
{
    public Campaign campaign;
    public int levelIndex;
    public static CampaignLevelIndex ConstructCorrectLevelIndex(Campaign campaign, int levelIndex) { return default; }
}
