using System;
using System.Collections.Generic;
using UnityEngine;

public class MissionPopup : IngamePopup
{
    public static void ShowPopup(LevelConfigAbstract level, Action onClose) { }
}
