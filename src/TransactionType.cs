/// <summary>
/// Reasons for a transaction, from spending a life to purchases.
/// </summary>
public enum TransactionType
{
    SpendLife,
    Cheats,
    Gift,
    Exchange,
    BuyBooster,
    LevelWon,
    Purchase
}
