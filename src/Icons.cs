/// <summary>
/// Icon sizes, plus icon identifiers for currencies, lives, mail, friends and status.
/// </summary>
public enum IconSize
{
    Normal,
    Big,
    Small,
    Font
}

public enum Icons
{
    VIP,
    Life,
    AddLife,
    Gold,
    Ruby,
    Gift,
    Key,
    Time,
    LifeBroken,
    LifeUnlimited,
    Star,
    Mail,
    Accept,
    Reject,
    Warning,
    Friend
}
