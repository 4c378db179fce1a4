using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Creates a provider for each configured ad event and shows the ad of a place through the first
/// ready one. Each place has a timer: after an ad it waits its event's interval before the next.
/// </summary>
public class UnityAdManager : MonoBehaviour
{
    public static UnityAdManager instance;

    public Dictionary<VideoAdsPlace, int> watched = new Dictionary<VideoAdsPlace, int>();

    private Dictionary<VideoAdEvent, AbstractAdsProvider> providers = new Dictionary<VideoAdEvent, AbstractAdsProvider>();
    private Dictionary<VideoAdsPlace, float> nextAdTime = new Dictionary<VideoAdsPlace, float>();

    private void Awake()
    {
        instance = this;
        foreach (VideoAdEvent adEvent in The.config.adEvents)
        {
            AbstractAdsProvider provider = CreateProvider(adEvent.type);
            if (provider == null)
            {
                Debug.LogWarning("No ads provider for " + adEvent.type);
                continue;
            }
            provider.InitInternal(adEvent);
            providers.Add(adEvent, provider);
            provider.TryPreloadAd(adEvent.place);
        }
    }

    private void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    private static AbstractAdsProvider CreateProvider(AdType type)
    {
        switch (type)
        {
            case AdType.UnityAds:
                return new UnityAdsProvider();
            case AdType.AdMobInterstitial:
                return new Mining.InterstitialAdmob();
            case AdType.ZenmerexHouseAds:
                return new Mining.ZenmerexHouseAdsProvider();
        }
        return null;
    }

    /// <summary>
    /// Shows the ad of the place when its timer is ready and a provider is; false when none is shown.
    /// The win and lose popups ask for the automatic places as they open.
    /// </summary>
    public static bool ShowAd(VideoAdsPlace place, OnAdFinished onFinished = null)
    {
        if (instance == null)
        {
            Debug.LogWarning("No UnityAdManager for " + place);
            return false;
        }
        foreach (AbstractAdsProvider provider in instance.providers.Values)
        {
            if (provider.IsShowing()) return false;
        }
        if (!IsTimerReady(place, true)) return false;

        foreach (KeyValuePair<VideoAdEvent, AbstractAdsProvider> pair in instance.providers)
        {
            if (pair.Key.place != place) continue;
            if (!pair.Value.IsReady(place))
            {
                Debug.Log(pair.Key.type + " ad not ready for " + place);
                continue;
            }
            Debug.Log("Showing " + pair.Key.type + " ad for " + place);
            instance.nextAdTime[place] = Time.time + pair.Key.interval;
            pair.Value.Show(instance, place, success =>
            {
                Debug.Log(pair.Key.type + " ad for " + place + (success ? " watched" : " not watched"));
                if (onFinished != null) onFinished(success);
            });
            return true;
        }
        Debug.Log("No ad ready for " + place);
        return false;
    }

    public static bool IsTimerReady(VideoAdsPlace place, bool log)
    {
        float next;
        bool ready = instance != null && (!instance.nextAdTime.TryGetValue(place, out next) || Time.time >= next);
        if (!ready && log) Debug.Log("Ad timer not ready for " + place);
        return ready;
    }

    public static void DisableNGUI()
    {
        SetNGUI(false);
    }

    public static void EnableNGUI()
    {
        SetNGUI(true);
    }

    private static void SetNGUI(bool enabled)
    {
        if (GuiBase.GuiCamera != null) GuiBase.GuiCamera.enabled = enabled;
    }

    public void IncWatched(VideoAdsPlace place)
    {
        int count;
        watched.TryGetValue(place, out count);
        watched[place] = count + 1;
    }
}
