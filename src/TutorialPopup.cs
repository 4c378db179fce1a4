/*
 * Shows tutorial pages through a ScrollToggleList. ShowPopup stores onClose, hands the tutorials
 * list to the toggle list, wires the list's finish to Close, then animates.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class TutorialPopup : IngamePopup
{
    public ScrollToggleList toggleList;
    public List<GameObject> tutorials;

    public static bool PopupExists()
    {
        return PrefabLibrary.PopupExists(typeof(TutorialPopup));
    }

    public static void ShowPopup(Action onClose = null)
    {
        TutorialPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(TutorialPopup)) as TutorialPopup;
        popup.onClose = onClose;
        popup.InitTutorials();
        popup.StartAnimation();
    }

    private void InitTutorials()
    {
        // Without a toggle list, nothing is added and no finish handler is set, but the popup
        // still opens.
        if (toggleList != null)
        {
            toggleList.Add(tutorials);
            toggleList.onFinished = Close;
        }
        else
        {
            Debug.LogError("No toggles for this popup found :(");
        }
    }
}
