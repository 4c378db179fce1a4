using System;

/// <summary>
/// Starts a level at the difficulty the player picks.
/// </summary>
public class DifficultySelectorPopup : ConfirmPopup
{
    /// <summary>
    /// The difficulty picked last, for the game to read.
    /// </summary>
    public static DifficultyLevel difficulty = DifficultyLevel.Normal;

    public static void ShowPopup(LevelConfigAbstract level, Action onCancel)
    {
        GuiBase.DifficultySelectorPopup = Show<DifficultySelectorPopup>(string.Format(Localization.Get("LevelNumber"), level.Index), () =>
        {
            The.gameKind = GameKind.Campaign;
            The.nextLevel = level;
            The.scenesLogic.LoadGameScene();
        }, onCancel);
    }

    /// <summary>
    /// The difficulty buttons: each starts the level at its difficulty.
    /// </summary>
    public void Play(DifficultyLevel difficultyLevel)
    {
        difficulty = difficultyLevel;
        Confirm();
    }
}
