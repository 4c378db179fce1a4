/*
 * Shows the preloaded pick-a-friend popup without first checking that it exists.
 */
using UnityEngine;

public class PickAFriendPopup : IngamePopup
{

    public static void ShowPopup()
    {
        PickAFriendPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(PickAFriendPopup)) as PickAFriendPopup;
        popup.StartAnimation();
    }
}
