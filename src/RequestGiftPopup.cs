using System;
using System.Collections.Generic;
using UnityEngine;

public class RequestGiftPopup : IngamePopup
{
    public static void ShowPopup(GiftResponse gift, List<GiftResponse> gifts, GiftType type, Action onClose) { }
}
