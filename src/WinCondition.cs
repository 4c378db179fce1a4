/// <summary>
/// How a level is won; None is the default and the fallback when parsing fails.
/// </summary>
public enum WinCondition
{
    None,
    Scores,
    EmptyCells
}
