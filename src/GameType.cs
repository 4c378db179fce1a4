/*
 * Two enums: game kinds, and serializable game types that include network modes.
 */
using System;

public enum GameKind
{
    Dev,
    Campaign,
    Editor,
    RandomServerLevel
}

[Serializable]
public enum GameType
{
    None,
    Dev,
    Skirmish,
    Campaign,
    Network,
    AfterNetwork
}
