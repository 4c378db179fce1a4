// Stand-in for Unity Ads' ShowOptions and ShowResult (plain, not Unity): the callback that receives how a shown ad ended.
using System;

namespace UnityEngine.Advertisements;

public class ShowOptions
{
    public Action<ShowResult> resultCallback { get; set; }
}

public enum ShowResult
{
    Failed,
    Skipped,
    Finished,
}
