/*
 * Keeps one registered prefab per popup type and at most one preloaded instance per type. GetPopup
 * clones the prefab under GuiBase's popup parent and, when asked to preload, remembers the clone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Popup prefabs by type. A preloaded instance is kept until it is shown, so GetPopup(type, true) and a
/// following GetPreloadedPopup(type) give the same popup.
/// </summary>
public static class PrefabLibrary
{
    private static readonly Dictionary<Type, IngamePopup> prefabs = new Dictionary<Type, IngamePopup>();
    private static readonly Dictionary<Type, IngamePopup> preloaded = new Dictionary<Type, IngamePopup>();

    public static void Add(List<PrefabConfig> prefabConfig)
    {
        if (prefabConfig == null) return;
        foreach (PrefabConfig config in prefabConfig)
        {
            if (config != null && config.popup != null)
            {
                // Keyed by the popup's runtime type, so a later config with the same type replaces
                // the earlier prefab.
                prefabs[config.popup.GetType()] = config.popup;
            }
        }
    }

    public static bool PopupExists(Type popupType)
    {
        IngamePopup prefab;
        return prefabs.TryGetValue(popupType, out prefab) && prefab != null;
    }

    public static IngamePopup GetPopup(Type popupType, bool preload)
    {
        IngamePopup popup;
        // The kept instance is reused only while it is not shown. Once it is shown, or destroyed
        // (null), the next call makes and keeps a new clone, so two calls before showing give one
        // object that ShowPopup can reconfigure.
        if (preload && preloaded.TryGetValue(popupType, out popup) && popup != null && !popup.IsShown)
        {
            return popup;
        }
        if (!PopupExists(popupType)) return null;
        GameObject go = NGUITools.AddChild(GuiBase.GetPopupParent(), prefabs[popupType].gameObject);
        popup = go.GetComponent<IngamePopup>();
        if (preload)
        {
            preloaded[popupType] = popup;
        }
        return popup;
    }

    public static IngamePopup GetPreloadedPopup(Type popupType)
    {
        return GetPopup(popupType, true);
    }
}
