public enum TransactionType
{
    SpendLife,
    Cheats,
    LevelWon
}
