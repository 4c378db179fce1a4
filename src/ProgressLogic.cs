using System;
using System.Collections.Generic;
using UnityEngine;

public static class ProgressLogic
{
    public static Campaign GetMaxUnlockedCampaign() { return default; }
    public static CampaignLevelIndex GetMaxUnlockedLevelAndCampaign() { return default; }
    public static LevelConfigAbstract GetLevelConfig(CampaignLevelIndex index) { return default; }
    public static UnlockState GetCampaignUnlockState(Campaign campaign) { return default; }
    public static UnlockState GetLevelUnlockState(LevelConfigAbstract level) { return default; }
    public static bool IsCampaignUnlocked(Campaign campaign) { return default; }
    public static CampaignProgress GetCampaignProgress(Campaign campaign) { return default; }
    public static int GetStars(LevelConfigAbstract level) { return default; }
    public static int GetStars(LevelConfigAbstract level, int score) { return default; }
    public static bool IsLevelCompleted(LevelConfigAbstract level) { return default; }
    public static void SetLevelCompleted(Campaign campaign, int levelIndex, int score) { }
}
