using System;
using System.Collections.Generic;

/// <summary>
/// A friend asks for a life.
/// </summary>
public class RequestGiftPopup : ConfirmPopup
{
    public static void ShowPopup(GiftResponse gift, List<GiftResponse> gifts, GiftType type, Action onClose)
    {
        ShowGift<RequestGiftPopup>(gift, gifts, type, null, onClose);
    }
}
