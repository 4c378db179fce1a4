using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The static locator the game's code reads: settings, the current level and the live scene services.
/// </summary>
public static class The
{
    public static ProjectConfig config;
    public static GameSetup setup;
    public static RubySetup rubySetup;
    public static PartnerSetup partnerSetup;
    public static LanguageSetup languageSetup;
    public static CampaignSetup campaignSetup;
    public static Campaigns campaigns;
    public static ScenesLogic scenesLogic;
    public static Progress progress;
    public static GameKind gameKind;
    public static GameLogic gameLogic;
    public static EditorGui editorGui;
    public static LevelConfig level { get { return levelAbstract as LevelConfig; } }
    public static LevelConfigAbstract levelAbstract { get; set; }
    public static LevelConfigAbstract nextLevel;
}
