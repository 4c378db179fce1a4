using System;
using System.Collections.Generic;
using UnityEngine;

public class GoldPackConfig
{
    public int Gold;
    public int Ruby;

    /// <summary>
    /// The gold of the pack above what its rubies give at RubiesToGoldRatio.
    /// </summary>
    public int GetBonusGold()
    {
        return Gold - Ruby * The.rubySetup.RubiesToGoldRatio;
    }
}
