using System;
using System.Collections.Generic;
using UnityEngine;

public static class Integration
{
    /// <summary>
    /// Joins the game to its backend: the player's saved progress is loaded, unless a save is already in
    /// use (Dev play brings a default one), and OnProgressReady runs.
    /// </summary>
    public static void Init()
    {
        if (The.progress == null)
        {
            The.progress = Progress.Load();
        }
        if (IntegrationCallbacks.OnProgressReady != null)
        {
            IntegrationCallbacks.OnProgressReady();
        }
        // One reporter and one ad manager for the run; the user id is "dev" until sign-in, as PrefsString has it.
        if (GameUpdate.reporter == null)
        {
            GameUpdate.reporter = new FirebaseReporter();
            GameUpdate.reporter.Init();
        }
        GameUpdate.reporter.SetUserId(Auth.IsAuthorized() ? Auth.GetClientUid() : "dev");
        if (UnityAdManager.instance == null) new GameObject("UnityAdManager").AddComponent<UnityAdManager>();
    }

    /// <summary>
    /// Takes the rubies from the player; false and no change when they are short.
    /// </summary>
    public static bool SpendRubies(int rubies, TransactionType transactionType)
    {
        if (Wealth.Get(WealthType.RUBIES) < rubies)
        {
            return false;
        }
        Wealth.Consume(WealthType.RUBIES, rubies, transactionType);
        return true;
    }

    public static bool ConvertRubies(int rubies)
    {
        if (!SpendRubies(rubies, TransactionType.Exchange))
        {
            return false;
        }
        The.progress.AddGold(rubies * The.rubySetup.RubiesToGoldRatio);
        return true;
    }

    public static bool ConvertRubiesToStars(int rubies)
    {
        if (!SpendRubies(rubies, TransactionType.Exchange))
        {
            return false;
        }
        The.progress.AddStars(rubies / The.rubySetup.StarToRubyRatio);
        return true;
    }

    /// <summary>
    /// Buys the star pack of StarsExchangeRates with this many stars for its ruby price.
    /// </summary>
    public static bool ConvertRubiesToStarsWithBonus(int stars)
    {
        foreach (KeyValuePair<int, int> pack in The.rubySetup.StarsExchangeRates)
        {
            if (pack.Key == stars)
            {
                if (!SpendRubies(pack.Value, TransactionType.Exchange))
                {
                    return false;
                }
                The.progress.AddStars(stars);
                return true;
            }
        }
        return false;
    }
}
