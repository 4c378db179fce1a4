using System;
using System.Collections.Generic;
using UnityEngine;

public class WinLevelPopup : IngamePopup
{
    public static void ShowPopup(Action onClose) { }
}
