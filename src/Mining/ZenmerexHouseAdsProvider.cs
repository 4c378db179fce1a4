/*
 * House-ad provider that is always ready and never reports itself as showing. Show opens the big
 * house ads screen and reports success straight away, without waiting for it to close.
 */
using UnityEngine;

namespace Mining
{
	class ZenmerexHouseAdsProvider : AbstractAdsProvider
	{
		public override void InitInternal(VideoAdEvent eventConfig)
		{
			base.InitInternal(eventConfig);
		}
		
		public override bool IsReady(VideoAdsPlace place)
		{
			return true;
		}
		
		public override bool IsShowing()
		{
			return false;
		}
		
		public override void Show(UnityAdManager manager, VideoAdsPlace place, OnAdFinished onFinished)
		{
			GuiBase.ShowBigHouseAds();
			onFinished.Invoke (true);
		}
	}
}
