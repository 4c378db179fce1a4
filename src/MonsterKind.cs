/// <summary>
/// Monster kinds; only None exists.
/// </summary>
public enum MonsterKind
{
    None
}
