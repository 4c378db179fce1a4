/*
 * Serializable difficulty levels, running from None through Easy up to Insane.
 */
using System;

[Serializable]
public enum DifficultyLevel
{
    None,
    Easy,
    Normal,
    Hard,
    Insane
}
