using System;
using UnityEngine;

/// <summary>
/// Global switches of a run (bot play, cheats) and the project settings.
/// </summary>
public static class GlobalSetup
{
    public static bool bot;
    public static bool cheats;
    public static ProjectConfig projectConfig;

    /// <summary>
    /// Makes sure every setting The reads exists before a scene runs; settings already set stay.
    /// </summary>
    public static void CheckProjectSettings()
    {
        if (projectConfig == null) projectConfig = The.config ?? new ProjectConfig();
        if (The.config == null) The.config = projectConfig;
        if (The.setup == null) The.setup = new GameSetup();
        if (The.rubySetup == null) The.rubySetup = new RubySetup();
        if (The.partnerSetup == null) The.partnerSetup = new PartnerSetup();
        if (The.languageSetup == null) The.languageSetup = new LanguageSetup();
        if (The.campaignSetup == null) The.campaignSetup = new CampaignSetup();
        if (The.campaigns == null) The.campaigns = new Campaigns();
        if (The.scenesLogic == null) The.scenesLogic = new ScenesLogic();
    }
}
