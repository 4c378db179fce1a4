/// <summary>
/// Special sale zones; only WIN exists.
/// </summary>
public enum SpecialSaleZone
{
    WIN
}
