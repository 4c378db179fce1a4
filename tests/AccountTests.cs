using System.Collections.Generic;
using SignIn;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class AccountTests
{
    static T Start<T>(bool signedIn = false) where T : IngamePopup
    {
        TestScene.Ui();
        SignInService.Logout();
        if (signedIn) SignInService.Login(LoginProvider.Google);
        return TestScene.Popup<T>();
    }

    static T Find<T>() where T : Object
    {
        return (T)Object.FindObjectsOfType(typeof(T))[0];
    }

    [Theory]
    [InlineData(true, true, 1)]   // signed in: skipped
    [InlineData(false, false, 1)] // only Google offered, no Google button: skipped
    [InlineData(false, true, 0)]  // opens; the action waits for the login
    public void Login(bool signedIn, bool facebook, int runsAtOnce)
    {
        var popup = Start<LoginPopup>(signedIn);
        var buttons = popup.loginButtons = TestScene.Child<LoginButtons>(popup.gameObject, "B");
        SignInService.facebookOffered = facebook;
        if (facebook) buttons.googleLoginButton = buttons.gameObject;
        int runs = 0;
        LoginPopup.ShowPopup(() => runs++);
        Assert.Equal(runsAtOnce, runs);
        Assert.Equal(runsAtOnce == 0, IngamePopup.PopupsShown());
        if (runs == 0) Find<LoginButtons>().SendMessage("OnClick");
        Assert.Equal(1, runs);
        Assert.False(IngamePopup.PopupsShown());
        LoginPopup.ShowPopup(null, true);
        Assert.True(IngamePopup.PopupsShown());
        SignInService.facebookOffered = true;
    }

    [Theory]
    [InlineData(true, true, true, 1)]
    [InlineData(true, true, false, 0)]
    [InlineData(true, false, true, 0)]
    [InlineData(false, false, false, 1)] // flag off: accepted at once
    public void Agreement(bool flag, bool tick1, bool tick2, int agreed)
    {
        var go = Start<UserAgreementPopup>().gameObject;
        if (flag) The.config.flags.Add(Flag.HasUserAgreementPopup);
        var prefab = go.GetComponent<UserAgreementPopup>();
        prefab.doneButton = TestScene.Child<UIButton>(go, "Done");
        prefab.readMore1Button = prefab.readMore2Button = TestScene.Child<UIButton>(go, "More");
        prefab.toggle1 = TestScene.Child<UIToggle>(go, "T1");
        prefab.toggle2 = TestScene.Child<UIToggle>(go, "T2");
        int runs = 0;
        for (int i = 0; i < 2; i++) // the second time accepted before: no popup
        {
            UserAgreementPopup.ShowPopup(() => runs++);
            if (!IngamePopup.PopupsShown()) continue;
            var popup = Find<UserAgreementPopup>();
            popup.readMore2Button.SendMessage("OnClick");
            Assert.Contains("privacy", Application.lastOpenedURL);
            popup.toggle1.value = tick1;
            popup.toggle2.value = tick2;
            Assert.Equal(agreed == 1, popup.doneButton.isEnabled);
            popup.doneButton.isEnabled = true;
            popup.doneButton.SendMessage("OnClick");
            Assert.Equal(agreed == 0, IngamePopup.PopupsShown());
            if (agreed == 0) return;
        }
        Assert.Equal(2, runs);
        Assert.Equal(1, Prefs.GetInt(PrefsKind.userAgreementAccepted));
    }

    [Fact]
    public void Tutorial()
    {
        var prefab = Start<TutorialPopup>();
        prefab.toggleList = TestScene.Child<ScrollToggleList>(prefab.gameObject, "List");
        prefab.tutorials = new List<GameObject> { GameObject.CreatePrefab("P1"), GameObject.CreatePrefab("P2") };
        bool closed = false;
        TutorialPopup.ShowPopup(() => closed = true);
        Find<ScrollToggleList>().SendMessage("OnClick");
        Assert.False(closed);
        Find<ScrollToggleList>().SendMessage("OnClick");
        Assert.True(closed);
    }

    [Fact]
    public void WorldMapAndFriends()
    {
        Start<PickAFriendPopup>();
        PickAFriendPopup.ShowPopup();
        WorldMapPopup.ShowPopup();
        Assert.Equal("WorldMap " + ProgressLogic.GetMaxUnlockedCampaign(), The.scenesLogic.loadedScene);
        var prefab = TestScene.Popup<WorldMapPopup>();
        prefab.worldMapSimple = TestScene.Child<WorldMapSimpleScript>(prefab.gameObject, "Map");
        WorldMapPopup.ShowPopup(Campaign.FirstCampaign);
        Assert.Equal(Campaign.FirstCampaign, Find<WorldMapSimpleScript>().campaign);
    }

    [Fact]
    public void WaitingForShare()
    {
        Start<PopupBlockedPopup>();
        TestScene.Popup<WaitingForSharePopup>();
        PrefabLibrary.GetPreloadedPopup(typeof(PopupBlockedPopup)).StartAnimation();
        WaitingForSharePopup.popup = null;
        WaitingForSharePopup.ShowPopup();
        WaitingForSharePopup.ShowPopup();
        Assert.True(PopupBlockedPopup.popupBlockedPopup == null);
        Assert.Single(Object.FindObjectsOfType(typeof(IngamePopup)));
    }

    [Theory]
    [InlineData(false, false, 2000)]
    [InlineData(true, false, 800)]
    [InlineData(false, true, 2700)]
    public void PreWinClosesInTime(bool bot, bool winText, int ms)
    {
        var go = Start<PreWinLevelPopup>().gameObject;
        GlobalSetup.bot = bot;
        The.levelAbstract = go.AddComponent<LevelConfig>();
        if (winText) go.GetComponent<PreWinLevelPopup>().loseTextLabel = TestScene.Child<UILabel>(go, "Text");
        TestScene.Popup<LevelPausePopup>();
        PrefabLibrary.GetPreloadedPopup(typeof(LevelPausePopup)).StartAnimation();
        bool closed = false;
        PreWinLevelPopup.ShowPopup(() => closed = true);
        Assert.Single(Object.FindObjectsOfType(typeof(IngamePopup)));
        Host.Frame(ms / 1000f - 0.05f);
        Assert.False(closed);
        Host.Frame(0.1f);
        Assert.True(closed);
        GlobalSetup.bot = false;
        The.levelAbstract = null;
    }

    [Fact]
    public void PrefsPerPlayer()
    {
        Start<LoginPopup>();
        for (int i = 0; i < 2; i++)
        {
            new PrefsInt("n", 0).SetValue(i + 1);
            new PrefsString("s", "").SetValue("v" + i);
            SignInService.Login(LoginProvider.Facebook);
        }
        Assert.Equal("v0v1", PlayerPrefs.GetString("sdev") + PlayerPrefs.GetString("s" + SignInService.LocalPlayerId));
        Assert.Equal(2, PlayerPrefs.GetInt("n" + SignInService.LocalPlayerId));
        SignInService.Logout();
    }

    [Theory]
    [InlineData(1, (Race)1)]
    [InlineData(2, Race.None)]
    public void RaceFromStoredIndex(int stored, Race race)
    {
        Start<LoginPopup>();
        The.setup.AllowedRaces = new List<Race> { (Race)1 };
        PlayerPrefs.SetInt("race", stored);
        Assert.Equal(race, Races.GetRaceFromPrefs("race"));
        Assert.Equal("Random", Races.RaceString(Race.None));
        The.setup = null;
    }
}
