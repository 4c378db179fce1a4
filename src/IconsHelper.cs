using System;
using System.Collections.Generic;
using UnityEngine;

public static class IconsHelper
{
    public static string Get(Icons icon, IconSize size = IconSize.Normal) { return default; }
}
