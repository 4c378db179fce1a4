using System;
using UnityEngine;

/// <summary>
/// A popup that tells one thing in its label and waits for its close button.
/// </summary>
public class TextPopup : IngamePopup
{
    public UILabel textLabel;
    public UIButton closeButton;

    /// <summary>
    /// Shows the popup of the type with the text (logged too). onClose runs when it is closed, or at once
    /// without its prefab.
    /// </summary>
    protected static void Show(Type type, string text, Action onClose)
    {
        Debug.Log(text);
        TextPopup popup = PrefabLibrary.GetPreloadedPopup(type) as TextPopup;
        if (popup == null)
        {
            onClose();
            return;
        }
        popup.textLabel.text = text;
        EventDelegate.Set(popup.closeButton.onClick, popup.Close);
        popup.onClose = onClose;
        popup.StartAnimation();
    }
}
