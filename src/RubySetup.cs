using System;
using System.Collections.Generic;
using UnityEngine;

public class RubySetup
{
    public int MaxLives = 5;
    public int RubiesToGoldRatio;
    public int StarToRubyRatio;
    public List<GoldPackConfig> GoldExchangeRates;
    public List<KeyValuePair<int, int>> StarsExchangeRates;
    public List<SpellKind> GetBoosters() { return default; }
}
