// Stand-in for Unity Ads' ShowOptions (plain, not Unity): the callback that receives the shown ad's result.
using System;

namespace UnityEngine.Advertisements
{
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }
}
