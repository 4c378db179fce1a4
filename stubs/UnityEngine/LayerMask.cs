// Stand-in for UnityEngine.LayerMask (plain, not Unity): layer names get numbers as they are first asked for (from 8).
using System.Collections.Generic;

namespace UnityEngine;

public struct LayerMask
{
    static readonly List<string> names = new List<string>
    {
        "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
    };

    public static int NameToLayer(string layerName)
    {
        int layer = names.IndexOf(layerName);
        if (layer < 0 && !string.IsNullOrEmpty(layerName) && names.Count < 32)
        {
            names.Add(layerName);
            layer = names.Count - 1;
        }
        return layer;
    }
}
