using System;
using System.Collections.Generic;

/// <summary>
/// A friend asks for a key.
/// </summary>
public class RequestKeyPopup : ConfirmPopup
{
    public static void ShowPopup(GiftResponse gift, List<GiftResponse> gifts, GiftType type, Action onClose)
    {
        ShowGift<RequestKeyPopup>(gift, gifts, type, null, onClose);
    }
}
