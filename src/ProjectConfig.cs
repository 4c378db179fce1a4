using System;
using System.Collections.Generic;

/// <summary>
/// Project settings: feature flags and the service keys (empty keys leave a service off).
/// </summary>
public class ProjectConfig
{
    public List<Flag> flags = new List<Flag>();
    public string adUnitId;
    public string firebaseAPIKey;
    public string firebaseDatabaseURL;
    public string gcmSenderId;
    public string googleAppId;
    public string unityVideoAdsGameId;
    public string contentUrl;
    public List<VideoAdEvent> adEvents = new List<VideoAdEvent>
    {
        new VideoAdEvent { type = AdType.UnityAds, place = VideoAdsPlace.WinLevelAuto },
        new VideoAdEvent { type = AdType.UnityAds, place = VideoAdsPlace.LoseLevelAuto },
    };

    public bool HasFlag(Flag flag)
    {
        return flags.Contains(flag);
    }
}
