using UnityEngine;

/// <summary>
/// Asks the player to rate the game; plain notice, the prefab handles its own buttons.
/// </summary>
public class RateGamePopup : IngamePopup
{
    public static void ShowPopup()
    {
        if (!PrefabLibrary.PopupExists(typeof(RateGamePopup)))
        {
            Debug.LogWarning("Popup not found: RateGamePopup");
            return;
        }
        PrefabLibrary.GetPreloadedPopup(typeof(RateGamePopup)).StartAnimation();
    }
}
