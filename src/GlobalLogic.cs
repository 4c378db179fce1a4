using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rules over levels, kept in the player's prefs: the failures that ease a level (dynamic difficulty), the
/// booster stock, the reward of a win, and the global cheats.
/// </summary>
public static class GlobalLogic
{
    public const int MaxEasedFailures = 5;
    public const int FirstCompletionGold = 100;

    /// <summary>
    /// With the DynamicDifficulty flag, each time the level ran out of moves adds a tenth of the limit, for
    /// at most five times.
    /// </summary>
    public static int GetLimitUsingDynamicDifficulty(LevelConfigAbstract level, int limit)
    {
        if (!The.config.HasFlag(Flag.DynamicDifficulty))
        {
            return limit;
        }
        return limit + limit * Mathf.Min(PlayerPrefs.GetInt(FailedKey(level)), MaxEasedFailures) / 10;
    }

    public static void UpdateTimesFailed(LostCondition lostCondition)
    {
        if (lostCondition == LostCondition.MovesOut)
        {
            PlayerPrefs.SetInt(FailedKey(The.level), PlayerPrefs.GetInt(FailedKey(The.level)) + 1);
            PlayerPrefs.Save();
        }
    }

    public static void Cheats()
    {
        if (!GlobalSetup.cheats)
        {
            return;
        }
        if (Utils.GetKeyDown(KeyCode.F5))
        {
            Wealth.Add(WealthType.LIVES, 1, TransactionType.Cheats);
        }
        if (Utils.GetKeyDown(KeyCode.F6))
        {
            foreach (SpellKind spellKind in Enum.GetValues(typeof(SpellKind)))
            {
                AddBoosters(spellKind, 1);
            }
        }
    }

    public static int GetBoosterCount(SpellKind spellKind)
    {
        return PlayerPrefs.GetInt("booster." + spellKind);
    }

    public static void AddBoosters(SpellKind spellKind, int count)
    {
        PlayerPrefs.SetInt("booster." + spellKind, GetBoosterCount(spellKind) + count);
        PlayerPrefs.Save();
        BoosterPanel.UpdateBoosterButton(spellKind);
    }

    /// <summary>
    /// Casts one booster from the stock on the level, when there is one and the level can take it.
    /// </summary>
    public static bool UseBooster(SpellKind spellKind)
    {
        if (GetBoosterCount(spellKind) == 0 || !The.gameLogic.IsSpellAvailable(spellKind))
        {
            return false;
        }
        Debug.Log("Booster " + spellKind);
        The.gameLogic.CastBooster(spellKind);
        The.gameLogic.OnUsedBooster();
        AddBoosters(spellKind, -1);
        return true;
    }

    /// <summary>
    /// A won level is no longer eased, gives back the life its start took, and on its first completion gold.
    /// </summary>
    public static void ApplyReward(LevelConfigAbstract level, bool justCompleted)
    {
        PlayerPrefs.DeleteKey(FailedKey(level));
        if (The.gameKind == GameKind.Campaign && !Wealth.IsPremiumAccount())
        {
            Wealth.Add(WealthType.LIVES, 1, TransactionType.LevelWon);
        }
        if (justCompleted && The.progress != null)
        {
            The.progress.AddGold(FirstCompletionGold);
            Debug.Log("First completion: " + FirstCompletionGold + " gold");
        }
    }

    private static string FailedKey(LevelConfigAbstract level)
    {
        return "failed." + (level as LevelConfig).Campaign + "." + level.Index;
    }
}
