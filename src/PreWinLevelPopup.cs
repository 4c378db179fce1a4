/*
 * Shows a short win popup that closes itself after a delay, after first closing any level pause
 * popup. Without the prefab, onClose runs at once so the caller's flow continues.
 */
using System;
using UnityEngine;

public class PreWinLevelPopup : IngamePopup
{
    public UILabel livesLabel;
    public UILabel loseTextLabel;

    public static bool PopupExists()
    {
        return PrefabLibrary.PopupExists(typeof(PreWinLevelPopup));
    }

    public static void ShowPopup(Action onClose = null)
    {
        if (!PopupExists())
        {
            if (onClose != null)
            {
                onClose();
            }
            return;
        }

        PreWinLevelPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(PreWinLevelPopup)) as PreWinLevelPopup;

        popup.SetWinTextAndAutoClose();
        popup.onClose = onClose;
        popup.CheckPausePopups();
        popup.StartAnimation();
    }

    void CheckPausePopups()
    {
        LevelPausePopup.CloseInstance();
    }

    internal void SetWinTextAndAutoClose()
    {
        // The delay is 2000, or 800 when GlobalSetup.bot is set, plus 700 when the win text is
        // shown, giving 2700 or 1500.
        int time = 2000;
        if (GlobalSetup.bot)
        {
            time = 800;
        }
        
        if (loseTextLabel != null)
        {
            // The localization key is the name of the level's win condition.
            loseTextLabel.text = Localization.Get(The.levelAbstract.WinCondition.ToString());
            time += 700;
        }

        UIUtils.SetTimeout(Close, time, "PreWinAnimationAutoClose", true, false);
    }
}
