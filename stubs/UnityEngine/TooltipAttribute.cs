// Stand-in for UnityEngine's Tooltip attribute (plain, not Unity): inspector text, no effect here.
using System;

namespace UnityEngine;

public sealed class TooltipAttribute : Attribute
{
    public TooltipAttribute(string tooltip)
    {
    }
}
