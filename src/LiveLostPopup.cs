using System;
using System.Collections.Generic;
using UnityEngine;

public class LiveLostPopup : IngamePopup
{
    public static void ShowPopup(LostCondition lostCondition, Action onClose) { }
}
