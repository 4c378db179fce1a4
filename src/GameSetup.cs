using System;
using System.Collections.Generic;
using UnityEngine;

public class GameSetup
{
    public bool allowScreenShots = true;
    public bool hasRealCampaignsOnWorldMap;
    public List<Race> AllowedRaces = new List<Race>();

    // The premium-and-no-ads offer belongs to projects that show full-screen or banner ads.
    public bool ShowPremiumAndAdsPopup()
    {
        return The.config.HasFlag(Flag.ShowInterstitialAds) || The.config.HasFlag(Flag.ShowBannerAds);
    }
}
