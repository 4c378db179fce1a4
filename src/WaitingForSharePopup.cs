/*
 * Shows a waiting popup while sharing, first closing any open popup-blocked popup;
 * CloseShareInfoPopup closes both.
 */
using UnityEngine;
using System;

public class WaitingForSharePopup : IngamePopup
{
    /// <summary>
    /// Filled on the first show, then reused for later shows and by CloseShareInfoPopup.
    /// </summary>
    public static WaitingForSharePopup popup;

    public static void ShowPopup(Action onClose = null)
    {
        if (popup == null)
        {
            popup = PrefabLibrary.GetPreloadedPopup(typeof(WaitingForSharePopup)) as WaitingForSharePopup;
        }
        Debug.Log("OpenShareInfoPopup popup" );

        if (PopupBlockedPopup.popupBlockedPopup != null)
        {
            PopupBlockedPopup.popupBlockedPopup.Close();
        }

        // onClose is replaced on every show.
        popup.onClose = onClose;
        popup.StartAnimation();
    }

    public static void CloseShareInfoPopup()
    {
        if (popup != null)
        {
            popup.Close();
        }

        if (PopupBlockedPopup.popupBlockedPopup != null)
        {
            PopupBlockedPopup.popupBlockedPopup.Close();
        }
    }
}
