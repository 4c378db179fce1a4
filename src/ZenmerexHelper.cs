// Plain stand-in for the publisher's full-screen ad service (not the real service): preloading and showing only log; it stays in src/ since ShowAdsNow reads the game's Wealth.
using System;
using UnityEngine;

/// <summary>
/// The publisher's full-screen ads: due for every account that sees ads; shown after a delay in game time.
/// </summary>
public static class ZenmerexHelper
{
    public static bool ShowAdsNow()
    {
        return !Wealth.IsNoAdsAccount();
    }

    public static void PreloadFullScreenAd()
    {
        Debug.Log("Full-screen ad preloaded");
    }

    public static void ShowFullscreenAd(float delay, Action onClose)
    {
        UIUtils.SetTimeout(delegate()
        {
            Debug.Log("Full-screen ad shown");
            if (onClose != null)
            {
                onClose();
            }
        }, (int)(delay * 1000));
    }
}
