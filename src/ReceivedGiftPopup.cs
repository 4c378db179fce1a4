using System;
using System.Collections.Generic;

/// <summary>
/// A friend sent a life; taking it adds one.
/// </summary>
public class ReceivedGiftPopup : ConfirmPopup
{
    public static void ShowPopup(GiftResponse gift, List<GiftResponse> gifts, GiftType type, Action onClose)
    {
        ShowGift<ReceivedGiftPopup>(gift, gifts, type, () => Wealth.Add(WealthType.LIVES, 1, TransactionType.Gift), onClose);
    }
}
