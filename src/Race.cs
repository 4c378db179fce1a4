/// <summary>
/// Race kinds; only None exists.
/// </summary>
public enum Race
{
    None
}
