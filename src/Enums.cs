/*
 * Shared enumerations for ads, brushes, campaigns, cells, colors, items, flags and scoring types.
 * EnumHelper adds campaign lookups and a display color for each ColorKind. Several enums give
 * explicit values, while the others such as ColorKind and Flag number their members from zero in
 * order.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;
using UnityEngine;

public enum AdType
{
    None = 0,
    UnityAds = 1,
    AdMobAds = 2,
    AdMobInterstitial = 3,
    ZenmerexHouseAds = 4,
    FacebookInterstitial = 5,
}

public enum ArtifactKind
{
    None = 0,
    Crown = 1,
    DeadlyRuby = 2,
    Ring = 3,
    Ruby = 4,
    RubyRing = 5,
    UltimateRuby = 6,
    UnlockerRuby = 7,
    RubyMultiplier = 8
}

/// <summary>
/// PaintCell handles only Empty, Candy and NoBackground. None and Jelly are logged as unknown.
/// </summary>
public enum BrushKind
{
    None = 0,
    Empty = 1,
    Candy = 2,
    NoBackground = 3,
    Jelly = 4,
}

public enum Campaign
{
    None = 0,
    FirstCampaign = 1,
}

enum CandyWorkflow
{
    None = 0,
    OnBoard = 1,
    Dropped = 2,
    Pinball = 3
}

/// <summary>
/// Normal is the only cell kind, so every cell's kind is Normal.
/// </summary>
public enum CellKind
{
    Normal,
}

public enum CollectorType
{
    Small,
    Medium,
    Big
}

/// <summary>
/// Random is 0, so a default ColorKind is Random. Green0 to Violet3 take 1 to 4, and from _5 on
/// each suffix equals the member's value.
/// </summary>
public enum ColorKind
{
    Random,
    Green0,
    Red1,
    Yellow2,
    Violet3,
    _5,
    _6,
    _7,
    _8,
    _9,
    _10,
    _11,
    _12,
}

public enum DefeatMode
{
    None = 0,
    Resurrect = 1,
    HeroDeath = 2,
    Restart = 3
}

public enum FinishState
{
    None,
    Win,
    Disconnected,
    Lose,
}

public enum Flag
{
    None,
    DynamicDifficulty,
    AUTH_DISABLED,
    AUTHORIZE_BY_GOOGLE,
    LOCAL_BONUSES,
    PUBLISH_ACTIONS,
    SHOW_HOUSEADS,
    SPAWN_TEXT_STAR,
    MULTIPLE_WORLDMAPS,
    SHOW_TUTORIAL,
    VIP_ENABLED,
    HasStarring,
    GUI_BOUNCE_BUTTONS,
    SkipGiftPopups,
    MapLog,
    HasGiftConfirmations,
    ShowMailBox,
    VideoAds,
    IgnoreGCM,
    AvocadoSupport,
    ShowBannerAds,
    HasUserAgreementPopup,
    AdMobVideoAds,
    ShowInterstitialAds,
}

public enum HelperType
{
    Cube,
    Sphere,
    WireCube,
    WireSphere,
    Dot,
    Cross,
    X,
    Circle,
    Polygon,
    None
}

/// <summary>
/// Value 11 is not used. CellConfig stores item kinds by name, so its JSON does not depend on these
/// numbers.
/// </summary>
public enum ItemKind
{
    None = 0,
    Normal = 1,
    Bomb = 2,
    Infected = 3,
    HiddenColor = 4,
    Death = 5,
    Linked = 6,
    Obstacle = 7,
    AnyColor = 8,
    Mirror1 = 9,
    Mirror2 = 10,
    Lock = 12,
    Explosive = 13
}

public static class EnumHelper
{
    /// <summary>
    /// Starts empty; EnumHelper itself never adds entries.
    /// </summary>
    public static Dictionary<Race, MonsterKind> RaceMonsterKinds = new Dictionary<Race, MonsterKind>();

    /// <summary>
    /// Maps FirstCampaign to 1 and every other value, None included, to 0.
    /// </summary>
    public static int CampaignToInt(Campaign c)
    {
        switch (c)
        {
            case Campaign.FirstCampaign:
                return 1;
        }
        return 0;
    }

    /// <summary>
    /// Both neighbour lookups return None for any campaign, so campaigns have no previous or next
    /// entry.
    /// </summary>
    public static Campaign GetPrevCampaign(Campaign campaign)
    {
        return Campaign.None;
    }

    public static Campaign GetNextCampaign(Campaign campaign)
    {
        return Campaign.None;
    }

    /// <summary>
    /// No spell kind is stackable.
    /// </summary>
    public static bool Stackable(this SpellKind spellKind)
    {
        return false;
    }

    /// <summary>
    /// Returns opaque RGB colors for Green0 to _6. Random and _7 to _12 fall through to white.
    /// </summary>
    public static Color GetColor(ColorKind color)
    {
        switch (color)
        {
            case ColorKind.Green0:
                return new Color(0.25f, 0.93f, 0.08f);
            case ColorKind.Red1:
                return new Color(0.93f, 0.08f, 0.08f);
            case ColorKind.Yellow2:
                return new Color(0.93f, 0.84f, 0.08f);
            case ColorKind.Violet3:
                return new Color(0.93f, 0.08f, 0.79f);
            case ColorKind._5:
                return new Color(0.93f, 0.5f, 0.08f);
            case ColorKind._6:
                return new Color(0.08f, 0.28f, 0.93f);
        }
        return Color.white;
    }
}
