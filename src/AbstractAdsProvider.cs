/*
 * Base for a video-ad source: subclasses report readiness and showing state and show an ad, while
 * init and preload do nothing by default.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractAdsProvider
{
    public virtual void InitInternal(VideoAdEvent eventConfig) { }
    public abstract bool IsReady(VideoAdsPlace place);
    public abstract bool IsShowing();
    public abstract void Show(UnityAdManager manager, VideoAdsPlace place, OnAdFinished onFinished);
    public virtual void TryPreloadAd(VideoAdsPlace place) { }
}
