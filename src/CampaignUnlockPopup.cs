using System;
using System.Collections.Generic;
using UnityEngine;

public class CampaignUnlockPopup : IngamePopup
{
    public static void ShowPopup(Campaign campaign, Action onUnlock, Action onCancel) { }
}
