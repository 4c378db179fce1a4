using System;

/// <summary>
/// Tells what a level needs; the unlock button opens it when that is there, and closes for the caller to
/// check again.
/// </summary>
public class LevelUnlockPopup : ConfirmPopup
{
    public static void ShowPopup(LevelConfigAbstract level, Action onUnlock, Action onCancel)
    {
        LevelRequirements requirements = level.GetRequirements();
        Show<LevelUnlockPopup>(string.Format(Localization.Get("LevelNeeds"), level.Index, requirements.stars, requirements.keys), () =>
        {
            if (ProgressLogic.GetLevelUnlockState(level) == UnlockState.RequirementsMet)
            {
                ProgressLogic.UnlockLevel(level);
            }
            onUnlock();
        }, onCancel);
    }
}
