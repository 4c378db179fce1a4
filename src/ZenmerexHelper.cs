using System;
using System.Collections.Generic;
using UnityEngine;

public static class ZenmerexHelper
{
    public static bool ShowAdsNow() { return default; }
    public static void PreloadFullScreenAd() { }
    public static void ShowFullscreenAd(float delay, Action onClose) { }
}
