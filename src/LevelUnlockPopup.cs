using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelUnlockPopup : IngamePopup
{
    public static void ShowPopup(LevelConfigAbstract level, Action onUnlock, Action onCancel) { }
}
