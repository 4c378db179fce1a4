/// <summary>
/// Ways a level can be lost.
/// </summary>
public enum LostCondition
{
    MovesOut,
    ManualLost
}
