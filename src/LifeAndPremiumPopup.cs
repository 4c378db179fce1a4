using System;
using System.Collections.Generic;
using UnityEngine;

public class LifeAndPremiumPopup : IngamePopup
{
    public static bool PopupExists() { return default; }
    public static void ShowPopup() { }
}
