using System;
using System.Collections.Generic;
using UnityEngine;

public class ConfirmPopup : IngamePopup
{
    public static void ShowPopup(string text, Action onConfirm) { }
}
