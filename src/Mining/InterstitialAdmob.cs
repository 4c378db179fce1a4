/*
 * Interstitial ad provider that may take its ad unit id from the event's data, when that string is
 * non-empty. Readiness is refused only for the automatic win and lose places on premium accounts.
 * Preloading waits for the manager's timer.
 */
using UnityEngine;

namespace Mining
{
	class InterstitialAdmob : AbstractAdsProvider
	{
		#region implemented abstract members of AbstractAdsProvider
		public override void InitInternal (VideoAdEvent eventConfig)
		{
			base.InitInternal(eventConfig);

			if (!string.IsNullOrEmpty(eventConfig.data))
			{
				The.config.adUnitId = eventConfig.data;
				
			}
		}
		
		public override bool IsReady(VideoAdsPlace place)
		{
			if (place == VideoAdsPlace.WinLevelAuto ||
				place == VideoAdsPlace.LoseLevelAuto) {
				
				if (Wealth.IsPremiumAccount())
					return false;
			}

			return true;
		}
		
		public override bool IsShowing ()
		{
			return false;
		}
		
		public override void Show (UnityAdManager manager, VideoAdsPlace place, OnAdFinished onFinished)
		{
			// Success (true) is reported whenever the helper's completion callback runs; manager
			// and place go unused, and no watch count is incremented here.
			ZenmerexHelper.ShowFullscreenAd(1f, ()=> {
				onFinished(true);
			});
		}

		public override void TryPreloadAd(VideoAdsPlace place) {

			if (UnityAdManager.IsTimerReady (place, false))
				ZenmerexHelper.PreloadFullScreenAd ();
		}
		#endregion
	
	}
}
