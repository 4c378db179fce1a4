using System;
using System.Collections.Generic;
using UnityEngine;

public static class ScreenSizeListener
{
    public static bool IsWide() { return default; }
}
