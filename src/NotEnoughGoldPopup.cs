/*
 * Shows the preloaded not-enough-gold popup and stores the close callback; when the prefab is
 * absent it only logs, and onClose is not called.
 */
using UnityEngine;
using System;

public class NotEnoughGoldPopup : IngamePopup
{
    public static bool PopupExists()
    {
        return PrefabLibrary.PopupExists(typeof(NotEnoughGoldPopup));
    }

    public static void ShowPopup(Action onClose = null)
    {
        if (PopupExists())
        {
            NotEnoughGoldPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(NotEnoughGoldPopup)) as NotEnoughGoldPopup;
            popup.onClose = onClose;
            popup.StartAnimation();
        }
        else
        {
            Debug.Log("NotEnoughGoldPopup not found!");
        }
    }
}
