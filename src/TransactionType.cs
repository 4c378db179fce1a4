public enum TransactionType
{
    SpendLife,
    Cheats,
    Gift
}
