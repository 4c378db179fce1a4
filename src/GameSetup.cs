using System;
using System.Collections.Generic;
using UnityEngine;

public class GameSetup
{
    public bool allowScreenShots;
    public bool hasRealCampaignsOnWorldMap;
    public List<Race> AllowedRaces = new List<Race>();
    public bool ShowPremiumAndAdsPopup() { return default; }
}
