using System;
using System.Collections.Generic;
using UnityEngine;

public class UnityAdManager : MonoBehaviour
{
    public static bool IsTimerReady(VideoAdsPlace place, bool x) { return default; }
    public static void DisableNGUI() { }
    public static void EnableNGUI() { }
    public void IncWatched(VideoAdsPlace place) { }
}
