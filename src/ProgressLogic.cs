using System;
using System.Collections.Generic;
using UnityEngine;

public static class ProgressLogic
{
    /// <summary>
    /// The last campaign in play order that is open (None when none is).
    /// </summary>
    public static Campaign GetMaxUnlockedCampaign()
    {
        Campaign max = Campaign.None;
        foreach (Campaign campaign in The.campaignSetup.order)
        {
            if (IsCampaignUnlocked(campaign)) max = campaign;
        }
        return max;
    }

    /// <summary>
    /// The furthest level reached in the furthest open campaign; null when it has none.
    /// </summary>
    public static CampaignLevelIndex GetMaxUnlockedLevelAndCampaign()
    {
        Campaign campaign = GetMaxUnlockedCampaign();
        CampaignProgress progress = GetCampaignProgress(campaign);
        return progress == null ? null : new CampaignLevelIndex { campaign = campaign, levelIndex = progress.maxUnlockedLevelIndex };
    }

    public static LevelConfigAbstract GetLevelConfig(CampaignLevelIndex index)
    {
        return index == null ? null : The.campaigns.GetLevelByIndex(index.campaign, index.levelIndex);
    }

    /// <summary>
    /// The first campaign is open; a later one is Locked until the last level of the campaign before it is
    /// completed, then open with the stars that CampaignSetup asks (RequirementsNotMet without them).
    /// </summary>
    public static UnlockState GetCampaignUnlockState(Campaign campaign)
    {
        List<Campaign> order = The.campaignSetup.order;
        int i = order.IndexOf(campaign);
        if (i == 0) return UnlockState.Unlocked;
        List<LevelConfig> before = i > 0 ? The.campaigns.GetLevels(order[i - 1]) : new List<LevelConfig>();
        if (before.Count == 0 || !IsLevelCompleted(before[before.Count - 1])) return UnlockState.Locked;
        return The.progress.GetCurrentStars() >= The.campaignSetup.starsToUnlock ? UnlockState.Unlocked : UnlockState.RequirementsNotMet;
    }

    /// <summary>
    /// A level is reached when the level before it is completed (the first one when its campaign is open);
    /// a reached level with requirements is RequirementsNotMet, RequirementsMet, and RequirementsMetUnlocked
    /// once UnlockLevel opened it.
    /// </summary>
    public static UnlockState GetLevelUnlockState(LevelConfigAbstract level)
    {
        List<LevelConfig> levels = The.campaigns.GetLevels((level as LevelConfig).Campaign);
        int i = levels.FindIndex(l => l.Index == level.Index);
        bool reached = i > 0 ? IsLevelCompleted(levels[i - 1]) : IsCampaignUnlocked((level as LevelConfig).Campaign);
        LevelRequirements requirements = level.GetRequirements();
        if (!reached) return UnlockState.Locked;
        if (requirements == null || requirements.stars <= 0 && !requirements.IsKeys()) return UnlockState.Unlocked;
        if (The.progress.GetInt(Key("unlocked", level)) > 0) return UnlockState.RequirementsMetUnlocked;
        return requirements.IsMet(level) ? UnlockState.RequirementsMet : UnlockState.RequirementsNotMet;
    }

    public static bool IsCampaignUnlocked(Campaign campaign)
    {
        return GetCampaignUnlockState(campaign) == UnlockState.Unlocked;
    }

    /// <summary>
    /// Null for a campaign without a level reached.
    /// </summary>
    public static CampaignProgress GetCampaignProgress(Campaign campaign)
    {
        CampaignProgress progress = null;
        foreach (LevelConfig level in The.campaigns.GetLevels(campaign))
        {
            if (GetLevelUnlockState(level) == UnlockState.Locked) break;
            progress = new CampaignProgress { maxUnlockedLevelIndex = level.Index };
        }
        return progress;
    }

    public static void UnlockLevel(LevelConfigAbstract level)
    {
        The.progress.SetInt(Key("unlocked", level), 1);
    }

    public static int GetKeys(LevelConfigAbstract level)
    {
        return The.progress.GetInt(Key("keys", level));
    }

    public static void AddKey(LevelConfigAbstract level)
    {
        The.progress.SetInt(Key("keys", level), GetKeys(level) + 1);
    }

    private static string Key(string kind, LevelConfigAbstract level)
    {
        return LevelKey(kind, (level as LevelConfig).Campaign, level.Index);
    }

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
