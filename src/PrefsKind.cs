/// <summary>
/// Preference kinds the game names.
/// </summary>
public enum PrefsKind
{
    ShowShortcuts,
    userAgreementAccepted
}
