using System;
using System.Collections.Generic;

/// <summary>
/// A friend sent a key; it goes to the furthest open level.
/// </summary>
public class ReceivedKeyPopup : ConfirmPopup
{
    public static void ShowPopup(GiftResponse gift, List<GiftResponse> gifts, GiftType type, Action onClose)
    {
        ShowGift<ReceivedKeyPopup>(gift, gifts, type, () => ProgressLogic.AddKey(ProgressLogic.GetLevelConfig(ProgressLogic.GetMaxUnlockedLevelAndCampaign())), onClose);
    }
}
