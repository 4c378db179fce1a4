using System;
using System.Collections.Generic;
using UnityEngine;

public class SmallItemPopup : IngamePopup
{
    public static void ShowPopup(Icons icon, string text) { }
    public static void ShowPopup(string icon, string text, Action onClose = null) { }
    public static void ShowPopup(string icon, string title, string text, string buttonText, Action onClose) { }
}
