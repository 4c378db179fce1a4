/*
 * Tests the ad manager and analytics reporting against stubs whose recorded calls, such as
 * Analytics.loggedEvents and Advertisement.lastZoneId, are checked. xUnit makes a new instance per
 * test, so the gui field gives each test a fresh UI and the constructor clears the recorded
 * events. Dispose puts back platform, resolution and GameUpdate.reporter for later tests in the
 * "Game" collection. Ad tests seed one config ad event through Manager, then judge
 * UnityAdManager.ShowAd by its return value, its callback and the per-place counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Firebase;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[Collection("Game")]
public class AdsTests : IDisposable
{
    private GuiBasePrefabs gui = TestScene.Ui();

    public AdsTests()
    {
        Analytics.loggedEvents.Clear();
        Analytics.loggedParameters.Clear();
    }

    public void Dispose()
    {
        Application.SetPlatform(RuntimePlatform.LinuxPlayer);
        Screen.SetResolution(1280, 720);
        GameUpdate.reporter = null;
    }

    /// <summary>
    /// Leaves exactly one ad event in the config, then adds a new UnityAdManager. The tests expect
    /// it to pick that event up, for example the interstitial's data becoming The.config.adUnitId.
    /// </summary>
    private static void Manager(AdType type, VideoAdsPlace place, string data = null, float interval = 0)
    {
        The.config.adEvents.Clear();
        The.config.adEvents.Add(new VideoAdEvent { type = type, place = place, data = data, interval = interval });
        new GameObject("ads").AddComponent<UnityAdManager>();
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, "game", ShowResult.Finished, true, true)]
    [InlineData(RuntimePlatform.IPhonePlayer, "game", ShowResult.Skipped, true, false)]
    [InlineData(RuntimePlatform.Android, "game", ShowResult.Failed, true, false)]
    [InlineData(RuntimePlatform.Android, null, ShowResult.Finished, false, false)]
    [InlineData(RuntimePlatform.LinuxPlayer, "game", ShowResult.Finished, false, false)]
    [InlineData(RuntimePlatform.Android, "game", ShowResult.Finished, false, false, true)]
    public void UnityAdsAnswerTheManager(RuntimePlatform platform, string gameId, ShowResult result, bool shown, bool success, bool premium = false)
    {
        if (premium)
        {
            Billing.Store.SucceedNextPurchase();
            Payments.Purchase(PurchaseKind.premium_account);
        }
        Application.SetPlatform(platform);
        The.config.unityVideoAdsGameId = gameId;
        Advertisement.nextResult = result;
        Manager(AdType.UnityAds, VideoAdsPlace.WinLevelAuto);
        bool? answer = null;

        Assert.Equal(shown, UnityAdManager.ShowAd(VideoAdsPlace.WinLevelAuto, s => answer = s));
        // A callback arrives only when an ad is shown, and it is true only for Finished. The
        // premium, missing game id and Linux cases expect no ad and no callback.
        Assert.Equal(shown ? success : null, answer);
        Assert.Equal(shown ? "defaultZone" : null, Advertisement.lastZoneId);
        // Only a finished ad adds to the watched count for its place.
        Assert.Equal(success ? 1 : 0, UnityAdManager.instance.watched.GetValueOrDefault(VideoAdsPlace.WinLevelAuto));
        Assert.True(gui.GuiCamera.enabled);
    }

    [Theory]
    [InlineData(1280, 720)]
    [InlineData(720, 1280)]
    public void HouseAdShowsOnePrefabAtATime(int width, int height)
    {
        Screen.SetResolution(width, height);
        gui.houseAdsPrefabHorizontal = GameObject.CreatePrefab("Wide");
        gui.houseAdsPrefabHorizontal.AddComponent<VgInterstitialNGUI>();
        gui.houseAdsPrefabVertical = GameObject.CreatePrefab("Tall");
        gui.houseAdsPrefabVertical.AddComponent<VgInterstitialNGUI>();
        Manager(AdType.ZenmerexHouseAds, VideoAdsPlace.LoseLevelAuto);
        bool answer = false;

        Assert.True(UnityAdManager.ShowAd(VideoAdsPlace.LoseLevelAuto, s => answer = s));
        Assert.True(UnityAdManager.ShowAd(VideoAdsPlace.LoseLevelAuto));
        Assert.True(answer);
        Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(VgInterstitialNGUI)));
        // Two calls leave one interstitial. 1280x720 counts as wide, so the Wide prefab is
        // expected to be the one shown.
        Assert.StartsWith(ScreenSizeListener.IsWide() ? "Wide" : "Tall", VgInterstitialNGUI.instance.name);
    }

    [Fact]
    public void InterstitialTakesItsUnitIdAndWaitsForThePlaceTimer()
    {
        Manager(AdType.AdMobInterstitial, VideoAdsPlace.WinLevelAuto, "unit-7", 60);

        Assert.Equal("unit-7", The.config.adUnitId);
        Assert.True(UnityAdManager.ShowAd(VideoAdsPlace.WinLevelAuto));
        // Within the 60 s interval the same place is refused, and a place with no event is refused
        // in any case. After 60 s of game time the first place shows again.
        Assert.False(UnityAdManager.ShowAd(VideoAdsPlace.WinLevelAuto));
        Assert.False(UnityAdManager.ShowAd(VideoAdsPlace.LoseLevelAuto));
        Host.Frame(60);
        Assert.True(UnityAdManager.ShowAd(VideoAdsPlace.WinLevelAuto));
    }

    [Fact]
    public void LevelStatIsLoggedAsEvent()
    {
        Integration.Init();
        LevelStat.CollectLevelStat(4, 1200, 3, "", true, false, 1, 10, 5, 15);

        Assert.Equal("level", Analytics.loggedEvents.Single());
        // The booleans are expected as 1 and 0, and the empty comment as an empty value.
        Assert.Equal("level=4 score=1200 stars=3 comment= win=1 replay=0 boosters=1 startingRubies=10 rubiesSpent=5 rubies=15",
            string.Join(" ", Analytics.loggedParameters[0].Select(p => p.ToString())));
    }

    [Fact]
    public void ReporterBuffers25UpdatesUntilUserIdAndStopsOnShutdown()
    {
        FirebaseReporter reporter = new FirebaseReporter();
        reporter.Init();
        for (int i = 0; i < 26; i++) reporter.Write(new GameUpdate { stats = { new GameStat("e" + i) } });
        reporter.SetUserId("");
        Assert.Empty(Analytics.loggedEvents);

        reporter.SetUserId("player");
        // An empty user id does not flush the buffer. A real one is expected to log the buffered
        // events in order, with the 26th write dropped past the cap of 25.
        Assert.Equal(Enumerable.Range(0, 25).Select(i => "e" + i), Analytics.loggedEvents);
        reporter.Shutdown();
        reporter.Write(new GameUpdate { stats = { new GameStat("late") } });
        // After Shutdown a write is not logged at once, but it is expected to follow on the next
        // SetUserId.
        Assert.Equal(25, Analytics.loggedEvents.Count);
        reporter.SetUserId("player");
        Assert.Equal("late", Analytics.loggedEvents.Last());
    }

    [Fact]
    public void PurchaseIsLoggedWithRenamedTypedParameters()
    {
        GameUpdate.reporter = new FirebaseReporter();
        GameUpdate.reporter.SetUserId("player");
        GameUpdate.Send(new PurchaseEventStat("gold", "USD", 1.5).Add("count", 3));

        Assert.Equal(Analytics.EventEcommercePurchase, Analytics.loggedEvents.Single());
        // The int count is expected back as a long, and the three constructor values are expected
        // under productId, currency and value.
        Assert.Equal(new object[] { "gold", "USD", 1.5, 3L }, Analytics.loggedParameters[0].Select(p => p.Value));
        Assert.Equal("productId currency value count", string.Join(" ", Analytics.loggedParameters[0].Select(p => p.Name)));
    }
}
