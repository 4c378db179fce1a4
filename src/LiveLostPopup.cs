using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level is lost, and the life its start took with it.
/// </summary>
public class LiveLostPopup : TextPopup
{
    public static void ShowPopup(LostCondition lostCondition, Action onClose)
    {
        UnityAdManager.ShowAd(VideoAdsPlace.LoseLevelAuto);
        Show(typeof(LiveLostPopup), Localization.Get(lostCondition.ToString()) + " " + string.Format(Localization.Get("LIVES_LEFT"), Wealth.Get(WealthType.LIVES)), onClose);
    }
}
