/// <summary>
/// Kinds of player wealth: lives or rubies.
/// </summary>
public enum WealthType
{
    LIVES,
    RUBIES
}
