using System;
using System.Collections.Generic;
using UnityEngine;

public static class Integration
{
    public static void Init()
    {
        // One reporter and one ad manager for the run; the user id is "dev" until sign-in, as PrefsString has it.
        if (GameUpdate.reporter == null)
        {
            GameUpdate.reporter = new FirebaseReporter();
            GameUpdate.reporter.Init();
        }
        GameUpdate.reporter.SetUserId(Auth.IsAuthorized() ? Auth.GetClientUid() : "dev");
        if (UnityAdManager.instance == null) new GameObject("UnityAdManager").AddComponent<UnityAdManager>();
    }
    public static bool ConvertRubies(int rubies) { return default; }
    public static bool ConvertRubiesToStars(int rubies) { return default; }
    public static bool ConvertRubiestoStarsWithBonus(int stars) { return default; }
}
