using System;
using System.Collections.Generic;
using UnityEngine;

public static class LabelSizeListener
{
    const int Padding = 40;

    /// <summary>
    /// Fits the button's back sprite around its label.
    /// </summary>
    public static void SetButtonSize(UISprite back, UILabel label)
    {
        back.width = label.width + Padding;
    }
}
