/*
 * Covers GuiBase: the popup queue, resource listeners, the floating-text pool, the progress bar,
 * the popups that guard the difficulty selector, gift popups, and a few small components. The
 * constructor builds a default save and three levels: 1-1 and 1-2 in campaign 1, and 2-1 in
 * campaign 2. It makes campaign 2 need 3 stars and registers the game scene's popups. Dispose
 * clears the static lists GuiBase keeps and resets the screen, so tests don't see each other's
 * listeners or shown gifts. QuestionPopupTests instead plays a shipped level and taps real popup
 * buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class GuiBaseTests : IDisposable
{
    /// <summary>
    /// The field initializer runs before the constructor body, so the UI exists before popups are
    /// registered.
    /// </summary>
    readonly GuiBasePrefabs gui = TestScene.Ui();

    public GuiBaseTests()
    {
        The.progress = Progress.CreateDefaultSave();
        The.campaigns = new Campaigns();
        The.campaignSetup = new CampaignSetup { starsToUnlock = 3 };
        The.campaignSetup.order.Add((Campaign)2);
        // at / 10 is the campaign and at % 10 the index, so 21 gives campaign 2, level 1.
        foreach (int at in new[] { 11, 12, 21 })
        {
            LevelConfig level = GameObject.CreatePrefab("Level").AddComponent<LevelConfig>();
            level.Campaign = (Campaign)(at / 10);
            level.Index = at % 10;
            The.campaigns.levels.Add(level);
        }
        // The second level, campaign 1 index 2, needs 2 stars.
        The.campaigns.levels[1].requirements.stars = 2;
        PrefabLibrary.Add(GameScene.Popups());
    }

    public void Dispose()
    {
        The.progress = null;
        The.campaigns = null;
        The.campaignSetup = null;
        GuiBase.ResourceListeners.Clear();
        GuiBase.shownGiftPopupsList.Clear();
        GuiSettings.GetInstance().smallProgressBarPrefab = null;
        Screen.SetResolution(1280, 720);
    }

    static IngamePopup Open()
    {
        // Gives null when no popup is open and throws when two are, so each assertion also proves
        // that only one popup is open.
        return (IngamePopup)UnityEngine.Object.FindObjectsOfType(typeof(IngamePopup)).SingleOrDefault();
    }

    [Fact]
    public void QueuedPopupsShowInTurn()
    {
        foreach (char text in "abc")
        {
            // Each foreach pass has its own text variable, so each queued lambda shows its own
            // letter.
            GuiBase.AddPopupQueue(() => ConfirmPopup.ShowPopup(text + "", null));
        }
        foreach (char text in "abc")
        {
            // Only the head of the queue is open. Closing it opens the next one.
            ConfirmPopup popup = (ConfirmPopup)Open();
            Assert.Equal(text + "", popup.text.text);
            popup.Close();
        }
    }

    class Listener : IResourcesListener
    {
        public ResourceType type;
        public int updates;
        public void RemoveResourceListener() { }
        public void AddResourceListener() { }
        public void AnimateListener() { }
        public void UpdateResources() { updates++; }
        public ResourceType GetResourceType() { return type; }
    }

    [Fact]
    public void ListenersUpdateByTypeOrAll()
    {
        Listener first = new Listener(), second = new Listener { type = (ResourceType)1 };
        GuiBase.AddResourceListener(first);
        GuiBase.AddResourceListener(second);
        // Trace: the type-1 update reaches only second (0, 1). UpdateAll reaches both (1, 2).
        // After second is removed, UpdateAll reaches only first (2, 2).
        GuiBase.UpdateResourceListeners((ResourceType)1, null);
        GuiBase.UpdateAllResourceListeners();
        GuiBase.RemoveResourceListener(second);
        GuiBase.UpdateAllResourceListeners();
        Assert.Equal(new[] { 2, 2 }, new[] { first.updates, second.updates });
    }

    [Fact]
    public void TextPoolRecyclesTheOldest()
    {
        GameObject prefab = GameObject.CreatePrefab("Text");
        prefab.AddComponent<UILabel>();
        gui.floatingTextPrefab = prefab.AddComponent<TextAnimation>();
        // The pool holds 24 texts, so the 25th and 26th spawns reuse the first two, the oldest.
        List<TextAnimation> texts = Enumerable.Range(0, 26).Select(i => GuiBase.SpawnColoredText(Vector3.zero, 5, 1, 2)).ToList();
        Assert.Equal(24, gui.uiRoot2D.GetComponentsInChildren<TextAnimation>(true).Length);
        Assert.Same(texts[0], texts[24]);
        Assert.Same(texts[1], texts[25]);
        // The label shows the value 5, then x2 inside colour markup.
        Assert.Equal("5 [ffffffaa]x2[-]", texts[25].GetComponent<UILabel>().text);
    }

    [Fact]
    public void ProgressBarIsMadeOnDemand()
    {
        gui.smallProgressBarPrefab = GameObject.CreatePrefab("Own").AddComponent<UIProgressBar>();
        GuiSettings.GetInstance().smallProgressBarPrefab = GameObject.CreatePrefab("Settings").AddComponent<UIProgressBar>();
        GuiBase.SetProgress(0.5f);
        UIProgressBar bar = gui.uiRoot2D.GetComponentInChildren<UIProgressBar>();
        // The GuiSettings prefab is used rather than the gui's own.
        Assert.StartsWith("Settings", bar.name);
        GuiBase.SetProgress(0.7f);
        // A second call updates the same bar instead of making another one.
        Assert.Equal(0.7f, bar.value);
        GuiBase.HideProgress();
        GuiBase.SetProgress(0.2f);
        // After HideProgress, a later SetProgress doesn't show the bar again.
        Assert.False(bar.gameObject.activeSelf);
    }

    static void Complete(int levels)
    {
        foreach (LevelConfig level in The.campaigns.levels.Take(levels))
        {
            ProgressLogic.SetLevelCompleted(level.Campaign, level.Index, 0);
        }
    }

    static void TryShow(int campaign, int index)
    {
        GuiBase.TryShowDifficultySelectorPopup(new CampaignLevelIndex { campaign = (Campaign)campaign, levelIndex = index });
    }

    /// <summary>
    /// Trace of the expected cases. Level 1-1 opens at once. Level 1-2 with 1-1 not done is
    /// refused. With 1-1 done it still lacks 2 stars. Campaign 2 needs both levels done before its
    /// unlock offer. 1-3 does not exist, so after both levels it offers the next campaign. 1-5
    /// leads to campaign selection.
    /// </summary>
    [Theory]
    [InlineData(1, 1, 0, typeof(DifficultySelectorPopup))]
    [InlineData(1, 2, 0, typeof(ConfirmPopup))]
    [InlineData(1, 2, 1, typeof(LevelUnlockPopup))]
    [InlineData(2, 1, 1, typeof(SmallItemPopup))]
    [InlineData(2, 1, 2, typeof(CampaignUnlockPopup))]
    [InlineData(1, 3, 2, typeof(CampaignUnlockPopup))]
    [InlineData(1, 5, 0, typeof(CampaignSelectionScreen))]
    public void DifficultySelectorOrWhatBarsIt(int campaign, int index, int completed, Type popup)
    {
        // The SmallItemPopup prefab is built because one case expects it.
        ShopTests.Make<SmallItemPopup>();
        Complete(completed);
        TryShow(campaign, index);
        Assert.Equal(popup, Open()?.GetType());
    }

    [Theory]
    [InlineData(1, 2, 1)]
    [InlineData(2, 1, 2)]
    public void UnlockRetriesOnlyWhenOpen(int campaign, int index, int completed)
    {
        ShopTests.Make<SmallItemPopup>();
        Complete(completed);
        // A Confirm while the level is still locked closes the popup and opens nothing. After one
        // star is added, the same Confirm opens the selector.
        TryShow(campaign, index);
        ((ConfirmPopup)Open()).Confirm();
        Assert.Null(Open());
        TryShow(campaign, index);
        The.progress.AddStars(1);
        ((ConfirmPopup)Open()).Confirm();
        Assert.IsType<DifficultySelectorPopup>(Open());
    }

    [Theory]
    [InlineData(GiftType.LIFE, typeof(ReceivedGiftPopup), 0)]
    [InlineData(GiftType.GIFT, typeof(RequestGiftPopup), 0)]
    [InlineData(GiftType.UNLOCK, typeof(RequestKeyPopup), 0)]
    [InlineData(GiftType.UNLOCK_ACCEPTED, typeof(ReceivedKeyPopup), 1)]
    [InlineData(GiftType.UNLOCK_ACCEPTED, null, 0)]
    public void EachGiftTypeShowsOnce(GiftType type, Type popup, int keys)
    {
        // The first level's key requirement decides UNLOCK_ACCEPTED: 1 shows ReceivedKeyPopup and
        // 0 shows nothing.
        The.campaigns.levels[0].requirements.keys = keys;
        GiftResponse gift = new GiftResponse { type = type };
        int closes = 0;
        // The close callback must run exactly once, even when no popup was shown. It is checked
        // after a frame.
        GuiBase.GiftResponsePopups(gift, null, () => closes++);
        Assert.Equal(popup, Open()?.GetType());
        Open()?.Close();
        TestScene.Frames(1);
        Assert.Equal(1, closes);
        // The same gift type shows nothing a second time. The type is recorded only when a popup
        // was actually shown.
        GuiBase.GiftResponsePopups(gift, null, null);
        Assert.Null(Open());
        Assert.Equal(popup != null, GuiBase.shownGiftPopupsList.Contains(type));
    }

    [Fact]
    public void ScreenshotKeyShowsTheScreenshotPopup()
    {
        Input.PressKey(KeyCode.ScrollLock);
        TestScene.Frames(1);
        Input.ReleaseKey(KeyCode.ScrollLock);

        Assert.True(gui.uiRoot2D.GetComponentInChildren<Screenshot>().gameObject.activeSelf);
    }

    [Fact]
    public void FollowWorldTargetHidesAndShows()
    {
        GameObject target = new GameObject("Target");
        target.transform.position = new Vector3(1f, 2f);
        FollowWorldTarget label = new GameObject("Label").AddComponent<FollowWorldTarget>();
        label.target = target.transform;
        TestScene.Frames(1);
        // The third argument is the precision in decimal places.
        Assert.Equal(2f, label.transform.position.y, 3);
        target.SetActive(false);
        TestScene.Frames(1);
        Assert.False(label.gameObject.activeSelf);
        // The label is turned back on and must hide again, so hiding works more than once.
        label.gameObject.SetActive(true);
        target.SetActive(true);
        TestScene.Frames(1);
        target.SetActive(false);
        TestScene.Frames(1);
        Assert.False(label.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(1280, 720, true)]
    [InlineData(720, 1280, false)]
    public void WideSwitcherFollowsScreenShape(int width, int height, bool wide)
    {
        Screen.SetResolution(width, height);
        GameObject go = new GameObject("Switcher");
        go.SetActive(false);
        // The component is added to an inactive object with both children set the wrong way, so
        // its enabling at SetActive(true) must correct them for the current screen shape.
        GuiWideSwitcher switcher = go.AddComponent<GuiWideSwitcher>();
        switcher.WideUI = new GameObject("Wide");
        switcher.TallUI = new GameObject("Tall");
        switcher.WideUI.SetActive(!wide);
        switcher.TallUI.SetActive(wide);
        go.SetActive(true);
        Assert.Equal(new[] { wide, !wide }, new[] { switcher.WideUI.activeSelf, switcher.TallUI.activeSelf });
    }
}

/// <summary>
/// The question popups on the example's game scene, with its campaigns' levels, answered by their buttons.
/// </summary>
[Collection("Game")]
public class QuestionPopupTests : PlayedLevel
{
    static readonly CampaignLevelIndex First = new CampaignLevelIndex { campaign = Campaign.FirstCampaign, levelIndex = 1 };

    [Fact]
    public void SelectorUnlockAndGiftAnswerTheirButtons()
    {
        Start(GameKind.Campaign, false, "lose.json");
        // The close button on the selector must go to the campaign's world map. The confirm button
        // must load Game with that level as The.nextLevel.
        GuiBase.TryShowDifficultySelectorPopup(First, true);
        Assert.Contains("Popup DifficultySelectorPopup shown", log);
        Tap<ConfirmPopup>("closeButton");
        Assert.Equal("WorldMap FirstCampaign", The.scenesLogic.loadedScene);
        GuiBase.TryShowDifficultySelectorPopup(First);
        Tap<ConfirmPopup>("confirmButton");
        Assert.Same(The.campaigns.GetLevelByIndex(Campaign.FirstCampaign, 1), The.nextLevel);
        Assert.Equal("Game", The.scenesLogic.loadedScene);

        // A 50-star requirement keeps level 2 locked even after level 1 is completed.
        The.campaigns.GetLevelByIndex(Campaign.FirstCampaign, 2).requirements.stars = 50;
        ProgressLogic.SetLevelCompleted(Campaign.FirstCampaign, 1, 0);
        GuiBase.TryShowDifficultySelectorPopup(new CampaignLevelIndex { campaign = Campaign.FirstCampaign, levelIndex = 2 });
        Assert.Contains("Popup LevelUnlockPopup shown", log);
        Tap<ConfirmPopup>("closeButton");
        Assert.Contains("Popup LevelUnlockPopup closed", log);

        int lives = Wealth.Get(WealthType.LIVES);
        // Confirming a life gift must add one life.
        GuiBase.GiftResponsePopups(new GiftResponse { type = GiftType.LIFE, data = "Ann" }, null, null);
        Tap<ConfirmPopup>("confirmButton");
        Assert.Equal(lives + 1, Wealth.Get(WealthType.LIVES));
    }
}
