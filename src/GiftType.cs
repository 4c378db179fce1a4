/// <summary>
/// Gift exchange actions: life, gift, accept, reject, unlock and message.
/// </summary>
public enum GiftType
{
    LIFE,
    GIFT,
    ACCEPT,
    REJECT,
    UNLOCK,
    UNLOCK_ACCEPTED,
    MESSAGE
}
