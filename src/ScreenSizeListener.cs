using UnityEngine;

public static class ScreenSizeListener
{
    /// <summary>
    /// A screen wider than tall takes the wide (horizontal) layout.
    /// </summary>
    public static bool IsWide()
    {
        return Screen.width > Screen.height;
    }
}
