using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level is won: its score and stars.
/// </summary>
public class WinLevelPopup : TextPopup
{
    public static void ShowPopup(Action onClose)
    {
        UnityAdManager.ShowAd(VideoAdsPlace.WinLevelAuto);
        int score = The.gameLogic.Score;
        Show(typeof(WinLevelPopup), string.Format(Localization.Get("LEVEL_WON"), score, ProgressLogic.GetStars(The.level, score)), onClose);
    }
}
