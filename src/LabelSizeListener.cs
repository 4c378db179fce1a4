using System;
using System.Collections.Generic;
using UnityEngine;

public static class LabelSizeListener
{
    public static void SetButtonSize(UISprite back, UILabel label) { }
}
