/// <summary>
/// Places a video ad can be requested for, after winning or losing.
/// </summary>
public enum VideoAdsPlace
{
    WinLevelAuto,
    LoseLevelAuto
}
