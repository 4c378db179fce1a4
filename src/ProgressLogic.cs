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

    /// <summary>
    /// The stars stored for the level: the best that a completion of it has earned.
    /// </summary>
    public static int GetStars(LevelConfigAbstract level)
    {
        return The.progress.GetInt(LevelKey("stars", (level as LevelConfig).Campaign, level.Index));
    }

    /// <summary>
    /// Stars for a score: one at the level's TargetScore, one more for each further TargetScore, at most
    /// four. A level without a target score gives one star for any score.
    /// </summary>
    public static int GetStars(LevelConfigAbstract level, int score)
    {
        int target = (level as LevelConfig).TargetScore;
        if (target <= 0) return 1;
        return Math.Min(MaxStars, score / target);
    }

    public static bool IsLevelCompleted(LevelConfigAbstract level)
    {
        return The.progress.GetInt(LevelKey("completed", (level as LevelConfig).Campaign, level.Index)) > 0;
    }

    /// <summary>
    /// Marks the level completed and keeps its best score and stars; new stars are added to the total.
    /// </summary>
    public static void SetLevelCompleted(Campaign campaign, int levelIndex, int score)
    {
        LevelConfig level = The.level != null && The.level.Campaign == campaign && The.level.Index == levelIndex
            ? The.level : The.campaigns.GetLevelByIndex(campaign, levelIndex) as LevelConfig;
        string scoreKey = LevelKey("score", campaign, levelIndex);
        string starsKey = LevelKey("stars", campaign, levelIndex);
        The.progress.SetInt(LevelKey("completed", campaign, levelIndex), 1);
        The.progress.SetInt(scoreKey, Math.Max(score, The.progress.GetInt(scoreKey)));
        int stars = level != null ? GetStars(level, score) : 1;
        int before = The.progress.GetInt(starsKey);
        if (stars > before)
        {
            The.progress.SetInt(starsKey, stars);
            The.progress.AddStars(stars - before);
        }
    }

    private const int MaxStars = 4;

    private static string LevelKey(string kind, Campaign campaign, int levelIndex)
    {
        return kind + "." + campaign + "." + levelIndex;
    }
}
