using System;
using System.Collections.Generic;
using UnityEngine;

public class PopupBlockedPopup : IngamePopup
{
    public static PopupBlockedPopup popupBlockedPopup;
}
