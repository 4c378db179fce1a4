using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A short notice with an icon, a text and one button that closes it.
/// </summary>
public class SmallItemPopup : IngamePopup
{
    public UISprite icon;
    public UILabel title;
    public UILabel text;
    public UILabel buttonLabel;
    public GameObject button;

    public static void ShowPopup(Icons icon, string text)
    {
        ShowPopup(IconsHelper.Get(icon), text);
    }

    public static void ShowPopup(string icon, string text, Action onClose = null)
    {
        ShowPopup(icon, null, text, null, onClose);
    }

    /// <summary>
    /// A null title hides the title; a null buttonText keeps the prefab's button text. Without the
    /// prefab the notice is skipped and onClose runs at once.
    /// </summary>
    public static void ShowPopup(string icon, string title, string text, string buttonText, Action onClose)
    {
        if (PrefabLibrary.PopupExists(typeof(SmallItemPopup)))
        {
            SmallItemPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(SmallItemPopup)) as SmallItemPopup;
            popup.icon.spriteName = icon;
            popup.title.text = title;
            NGUITools.SetActiveSelf(popup.title.gameObject, title != null);
            popup.text.text = text;
            if (buttonText != null)
            {
                popup.buttonLabel.text = buttonText;
            }
            popup.onClose = onClose;
            popup.StartAnimation();
        }
        else
        {
            Debug.Log("SmallItemPopup not found! " + text);
            if (onClose != null)
            {
                onClose();
            }
        }
    }

    protected override void ManualStart()
    {
        UIEventListener.Get(button).onClick = delegate(GameObject go)
        {
            Close();
        };
    }
}
