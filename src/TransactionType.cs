public enum TransactionType
{
    SpendLife,
    Cheats
}
