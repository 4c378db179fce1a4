public enum TransactionType
{
    SpendLife,
    Cheats,
    Exchange,
    BuyBooster
}
