using System;

/// <summary>
/// Asks to start a level; the confirm button starts it.
/// </summary>
public class DifficultySelectorPopup : ConfirmPopup
{
    public static void ShowPopup(LevelConfigAbstract level, Action onCancel)
    {
        GuiBase.DifficultySelectorPopup = Show<DifficultySelectorPopup>(string.Format(Localization.Get("LevelNumber"), level.Index), () =>
        {
            The.gameKind = GameKind.Campaign;
            The.nextLevel = level;
            The.scenesLogic.LoadGameScene();
        }, onCancel);
    }
}
