/// <summary>
/// The languages the game can switch to.
/// </summary>
public enum Language
{
    English,
    Russian
}
