/// <summary>
/// Unlock states combining the lock with whether requirements are met.
/// </summary>
public enum UnlockState
{
    Locked,
    Unlocked,
    RequirementsNotMet,
    RequirementsMet,
    RequirementsMetUnlocked
}
