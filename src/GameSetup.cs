using System;
using System.Collections.Generic;
using UnityEngine;

public class GameSetup
{
    public bool allowScreenShots = true;
    public bool hasRealCampaignsOnWorldMap;
    public List<Race> AllowedRaces;
    public bool ShowPremiumAndAdsPopup() { return default; }
}
