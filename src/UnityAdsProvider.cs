/*
 * Adapts the Unity Ads SDK to the provider interface. InitInternal initializes the SDK once and
 * only if a game id is configured, in production mode on iOS and Android and in test mode in the
 * editor. IsReady blocks automatic win and lose ads on premium accounts and otherwise defers to
 * the SDK. Show disables NGUI and picks a zone, and NGUI is re-enabled in the result callback.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsProvider : AbstractAdsProvider
{
    public override void InitInternal(VideoAdEvent eventConfig)
    {
        base.InitInternal(eventConfig);

        Debug.Log("Initializing UnityAdsProvider");

        // Returning early avoids a second Initialize call when InitInternal runs again.
        if (Advertisement.isInitialized)
        {
            Debug.LogWarning("Unity ads already initialized");
            return; // don't initialize twice
        }

		if (string.IsNullOrEmpty(The.config.unityVideoAdsGameId))
		{
			Debug.LogError("Please specify \"unityVideoAdsGameId\" in BuildSetup");
			return;
		}
		// Other platforms outside the editor are never initialized, so IsReady returns false
		// there.
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.Android)
		{
			Advertisement.Initialize (The.config.unityVideoAdsGameId, false);
		}
		else if (Application.isEditor)
		{
			// The second argument is the SDK's test-mode flag, set only in the editor.
			Advertisement.Initialize (The.config.unityVideoAdsGameId, true);

		}
    }

    public override bool IsReady(VideoAdsPlace place)
    {
		if (place == VideoAdsPlace.WinLevelAuto ||
			place == VideoAdsPlace.LoseLevelAuto) {

			if (Wealth.IsPremiumAccount())
				return false;
		}

        if (!Advertisement.isInitialized)
        {
            Debug.Log("Not initialized");
            return false;
        }

        return Advertisement.IsReady();
    }

    public override bool IsShowing()
    {
        return Advertisement.isShowing;
    }

    public override void Show(UnityAdManager manager, VideoAdsPlace place, OnAdFinished onFinished)
    {
        var options = new ShowOptions
        {
            resultCallback = (result) => {
                // NGUI comes back for every result, including unknown ones, before the caller is
                // notified.
                UnityAdManager.EnableNGUI();

                switch (result)
                {
                    case ShowResult.Failed:
                        Debug.Log("Ad failed");
                        if (onFinished != null) onFinished.Invoke(false);
                        break;
                    // Only a finished view increments the manager's watched count for this place;
                    // failures and skips report false.
                    case ShowResult.Finished:
                        Debug.Log("Ad finished");
                        manager.IncWatched(place);
                        if (onFinished != null) onFinished.Invoke(true);
                        break;
                    case ShowResult.Skipped:
                        Debug.Log("Ad skipped");
                        if (onFinished != null) onFinished.Invoke(false);
                        break;
                    // For an unknown result onFinished is not called at all.
                    default:
                        Debug.LogWarning("Unknown ad result");
                        break;
                }
            }
        };

		// This must come before Show, because the callback above is what turns NGUI back on.
		UnityAdManager.DisableNGUI();

		var zone = "rewardedVideoZone";

		// The automatic win and lose places use "defaultZone"; every other place keeps
		// "rewardedVideoZone".
		if (place == VideoAdsPlace.WinLevelAuto ||
			place == VideoAdsPlace.LoseLevelAuto)
		{
			zone = "defaultZone";
		}

		Advertisement.Show(zone, options);
    }
}
