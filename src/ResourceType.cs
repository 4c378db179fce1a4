/// <summary>
/// Resource types; only rubies.
/// </summary>
public enum ResourceType
{
    Rubies
}
