// Stand-in for Unity Ads' Advertisement (plain ad service, not Unity): records what it is asked, logs, and answers like a working service.
namespace UnityEngine.Advertisements;

public static class Advertisement
{
    public static bool isInitialized { get; private set; }
    // Ads show and finish at once.
    public static bool isShowing { get; }
    public static string lastZoneId { get; private set; }
    // A test may change it.
    public static ShowResult nextResult { get; set; } = ShowResult.Finished;

    public static void Initialize(string gameId, bool testMode)
    {
        Debug.Log("Advertisement: Initialize " + gameId + (testMode ? " (test mode)" : ""));
        isInitialized = true;
    }

    public static bool IsReady()
    {
        return isInitialized;
    }

    // An ad asked for before Initialize fails.
    public static void Show(string zoneId, ShowOptions options)
    {
        lastZoneId = zoneId;
        ShowResult result = isInitialized ? nextResult : ShowResult.Failed;
        Debug.Log("Advertisement: Show " + zoneId + " -> " + result);
        options?.resultCallback?.Invoke(result);
    }

    internal static void ResetState()
    {
        isInitialized = false;
        lastZoneId = null;
        nextResult = ShowResult.Finished;
    }
}
