using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A text with a confirm button (Confirm) and a close button (Close): confirming runs onConfirm in place of
/// onClose. The game's other question popups are made on it.
/// </summary>
public class ConfirmPopup : IngamePopup
{
    public UILabel text;
    public UIButton confirmButton;
    public UIButton closeButton;
    protected Action onConfirm;

    public static void ShowPopup(string text, Action onConfirm)
    {
        Show<ConfirmPopup>(text, onConfirm, null);
    }

    /// <summary>
    /// Shows the popup of type T; without its prefab only a warning is logged.
    /// </summary>
    protected static T Show<T>(string text, Action onConfirm, Action onCancel) where T : ConfirmPopup
    {
        T popup = PrefabLibrary.GetPreloadedPopup(typeof(T)) as T;
        if (popup == null)
        {
            Debug.LogWarning("Popup not found: " + typeof(T).Name);
            return null;
        }
        popup.text.text = text;
        EventDelegate.Set(popup.confirmButton.onClick, popup.Confirm);
        EventDelegate.Set(popup.closeButton.onClick, popup.Close);
        popup.onConfirm = onConfirm;
        popup.onClose = onCancel;
        popup.StartAnimation();
        return popup;
    }

    /// <summary>
    /// A gift from a friend (its data is the friend's name): accepting takes it off the gifts, does accept,
    /// then runs onClose as closing does.
    /// </summary>
    protected static void ShowGift<T>(GiftResponse gift, List<GiftResponse> gifts, GiftType type, Action accept, Action onClose) where T : ConfirmPopup
    {
        Show<T>(string.Format(Localization.Get("Gift" + type), gift.data), () =>
        {
            Debug.Log("Gift " + type + " accepted from " + gift.data);
            if (gifts != null) gifts.Remove(gift);
            if (accept != null) accept();
            if (onClose != null) onClose();
        }, onClose);
    }

    public void Confirm()
    {
        onClose = onConfirm;
        Close();
    }
}
