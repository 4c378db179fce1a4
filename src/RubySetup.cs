using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Prices and exchange rates of the shop. The ratios read "gold per ruby" and "rubies per star".
/// </summary>
public class RubySetup
{
    public int MaxLives = 5;
    public int RubiesToGoldRatio = 10;
    public int StarToRubyRatio = 2;
    public int BoosterPrice = 10;
    public List<GoldPackConfig> GoldExchangeRates = new List<GoldPackConfig>
    {
        new GoldPackConfig { Gold = 100, Ruby = 10 },
        new GoldPackConfig { Gold = 550, Ruby = 50 },
        new GoldPackConfig { Gold = 1200, Ruby = 100 }
    };
    // Key: stars, Value: their ruby price. BuyStarsScreenPopup shows the packs at even indices.
    public List<KeyValuePair<int, int>> StarsExchangeRates = new List<KeyValuePair<int, int>>
    {
        new KeyValuePair<int, int>(10, 20),
        new KeyValuePair<int, int>(20, 40),
        new KeyValuePair<int, int>(30, 50),
        new KeyValuePair<int, int>(40, 70),
        new KeyValuePair<int, int>(60, 100),
        new KeyValuePair<int, int>(80, 130)
    };

    public List<SpellKind> GetBoosters()
    {
        return new List<SpellKind>((SpellKind[])Enum.GetValues(typeof(SpellKind)));
    }
}
