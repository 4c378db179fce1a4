// Stand-in for UnityEngine.LayerMask (plain, not Unity): layer names get numbers as they are first asked for (from 8).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly List<string> names = new List<string>
        {
            "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
        };

        public int value;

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

        public static string LayerToName(int layer)
        {
            return layer >= 0 && layer < names.Count ? names[layer] ?? "" : "";
        }

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }
}
