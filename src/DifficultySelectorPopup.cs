using System;
using System.Collections.Generic;
using UnityEngine;

public class DifficultySelectorPopup : IngamePopup
{
    public static void ShowPopup(LevelConfigAbstract level, Action onCancel) { }
}
