using System;

/// <summary>
/// Sprite names of the icons: the icon's name, with the size after it for sizes other than Normal.
/// </summary>
public static class IconsHelper
{
    public static string Get(Icons icon, IconSize size = IconSize.Normal)
    {
        return size == IconSize.Normal ? icon.ToString() : icon + "_" + size;
    }
}
