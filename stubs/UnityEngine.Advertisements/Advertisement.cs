// Stand-in for Unity Ads' Advertisement (plain ad service, not Unity): records what it is asked, logs, and answers like a working service.
namespace UnityEngine.Advertisements;

public static class Advertisement
{
    public static bool isInitialized { get; private set; }
    public static bool isShowing { get; private set; }
    public static string lastZoneId { get; private set; }
    // The result the next shown ad reports; a test may change it.
    public static ShowResult nextResult { get; set; } = ShowResult.Finished;

    public static void Initialize(string gameId, bool testMode)
    {
        Debug.Log("Advertisement: Initialize " + gameId + (testMode ? " (test mode)" : ""));
        isInitialized = true;
    }

    public static bool IsReady()
    {
        return isInitialized && !isShowing;
    }

    // An ad asked for before Initialize fails.
    public static void Show(string zoneId, ShowOptions options)
    {
        lastZoneId = zoneId;
        ShowResult result = isInitialized ? nextResult : ShowResult.Failed;
        Debug.Log("Advertisement: Show " + zoneId + " -> " + result);
        isShowing = false;
        options?.resultCallback?.Invoke(result);
    }

    internal static void ResetState()
    {
        isInitialized = isShowing = false;
        lastZoneId = null;
        nextResult = ShowResult.Finished;
    }
}
