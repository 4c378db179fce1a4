// Stand-in for Unity Ads' ShowResult (plain, not Unity): how a shown ad ended.
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }
}
