/// <summary>
/// Booster spells, bought one at a time for rubies.
/// </summary>
public enum SpellKind
{
    SuperAim,
    AdditionalBall,
    ExplosiveBall,
    AddMoves
}
