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
    }
    public static bool ConvertRubies(int rubies) { return default; }
    public static bool ConvertRubiesToStars(int rubies) { return default; }
    public static bool ConvertRubiestoStarsWithBonus(int stars) { return default; }
}
