/*
 * Shows a lives popup of a given type. Show finds the preloaded prefab, fills its labels through
 * the virtual SetText, and then starts its animation. Subclasses override SetText to add their own
 * text.
 */
using UnityEngine;

/// <summary>
/// Shows the lives the player has out of the most there can be.
/// </summary>
public class LifePopup : IngamePopup
{
    public UILabel livesLabel;

    public static void ShowPopup()
    {
        Show(typeof(LifePopup));
    }

    internal static void Show(System.Type type)
    {
        // Without a registered prefab, it logs a warning and shows nothing.
        if (!PrefabLibrary.PopupExists(type))
        {
            Debug.LogWarning("Popup not found: " + type.Name);
            return;
        }
        LifePopup popup = PrefabLibrary.GetPreloadedPopup(type) as LifePopup;
        popup.SetText();
        popup.StartAnimation();
    }

    protected virtual void SetText()
    {
        if (livesLabel != null)
        {
            livesLabel.text = string.Format(Localization.Get("LivesLeft"), Wealth.Get(WealthType.LIVES), The.rubySetup.MaxLives);
        }
    }
}
