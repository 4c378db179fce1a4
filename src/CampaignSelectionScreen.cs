using System;
using System.Collections.Generic;
using UnityEngine;

public class CampaignSelectionScreen : IngamePopup
{
    public static void ShowPopup(Campaign campaign, Action onSelect, Action onCancel) { }
}
