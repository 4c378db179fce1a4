using System.Collections.Generic;
using SignIn;
using UnityEngine;
using Xunit;
using static TestScene;

[Collection("Game")]
public class AccountTests
{
    /// <summary>
    /// Rebuilds the UI and signs out before fetching the popup, so a sign-in left by an earlier
    /// test cannot change the outcome.
    /// </summary>
    static T Start<T>() where T : IngamePopup
    {
        Ui();
        SignInService.Logout();
        return Popup<T>();
    }

    static T Find<T>() where T : Object => (T)Object.FindObjectsOfType(typeof(T))[0];

    [Theory]
    [InlineData(true, true)]
    [InlineData(false, false)] // only Google, no Google button: skipped
    [InlineData(false, true)]
    public void Login(bool signedIn, bool facebook)
    {
        var p = Start<LoginPopup>();
        if (signedIn) SignInService.Login(LoginProvider.Google);
        SignInService.facebookOffered = facebook;
        var buttons = p.loginButtons = Child<LoginButtons>(p.gameObject, "B");
        if (facebook) buttons.googleLoginButton = buttons.gameObject;
        int runs = 0;
        LoginPopup.ShowPopup(() => runs++);
        // Signed in, or with facebookOffered off, the callback is expected to run at once with no
        // popup. The case false, true instead expects runs 0 and an open popup, which the click
        // below must close with a single run.
        Assert.Equal((signedIn || !facebook, runs == 0), (runs == 1, IngamePopup.PopupsShown()));
        if (runs == 0) Find<LoginButtons>().SendMessage("OnClick");
        Assert.Equal((1, false), (runs, IngamePopup.PopupsShown()));
        LoginPopup.ShowPopup(null, true);
        Assert.True(IngamePopup.PopupsShown());
        SignInService.facebookOffered = true;
    }

    [Theory]
    [InlineData(true, true, true, 1)]
    [InlineData(true, true, false, 0)]
    [InlineData(true, false, false, 0)]
    [InlineData(false, false, false, 1)]
    public void Agreement(bool flag, bool tick1, bool tick2, int agreed)
    {
        var p = Start<UserAgreementPopup>();
        if (flag) The.config.flags.Add(Flag.HasUserAgreementPopup);
        var go = p.gameObject;
        p.doneButton = Child<UIButton>(go, "Done");
        p.readMore1Button = Child<UIButton>(go, "More1");
        p.readMore2Button = Child<UIButton>(go, "More2");
        ShopTests.Make<SmallItemPopup>();
        p.toggle1 = Child<UIToggle>(go, "T1");
        p.toggle2 = Child<UIToggle>(go, "T2");
        int runs = 0;
        UserAgreementPopup.ShowPopup(() => runs++);
        if (flag)
        {
            var popup = Find<UserAgreementPopup>();
            popup.toggle1.value = tick1;
            popup.toggle2.value = tick2;
            Assert.Equal(tick1 == tick2, popup.doneButton.isEnabled); // untouched: Done on
            popup.readMore1Button.SendMessage("OnClick");
            Assert.EndsWith("/terms.php", Application.lastOpenedURL);
            popup.readMore2Button.SendMessage("OnClick");
            Assert.EndsWith("/privacy-policy/", Application.lastOpenedURL);
            popup.doneButton.SendMessage("OnClick");
            // After the click, Done is expected to stay enabled only if both boxes are ticked.
            // With both unticked it starts enabled, then goes off and the refusal message appears.
            Assert.Equal(agreed == 1, popup.doneButton.isEnabled);
            if (agreed == 0 && tick1 == tick2) Assert.Equal("You have to accept rules first!", Find<SmallItemPopup>().text.text);
        }
        UserAgreementPopup.ShowPopup(() => runs++); // once accepted: no popup
        // With agreed 1, both ShowPopup calls are expected to run the callback, two runs in all,
        // with no popup left open. With agreed 0, neither runs it and the popup stays open. The
        // pref then holds 1 or 0.
        Assert.Equal((agreed * 2, agreed == 0), (runs, IngamePopup.PopupsShown()));
        Assert.Equal(agreed, Prefs.GetInt(PrefsKind.userAgreementAccepted));
    }

    [Fact]
    public void Tutorial()
    {
        var p = Start<TutorialPopup>();
        p.toggleList = Child<ScrollToggleList>(p.gameObject, "L");
        p.tutorials = new List<GameObject> { GameObject.CreatePrefab("P"), GameObject.CreatePrefab("P") };
        bool closed = false;
        TutorialPopup.ShowPopup(() => closed = true);
        // With two tutorial pages, the first click is expected to leave the popup open and the
        // second to close it and run the callback.
        Find<ScrollToggleList>().SendMessage("OnClick");
        Assert.False(closed);
        Find<ScrollToggleList>().SendMessage("OnClick");
        Assert.True(closed);
    }

    [Fact]
    public void WorldMap()
    {
        Ui();
        WorldMapPopup.ShowPopup();
        // Before any WorldMapPopup is fetched, ShowPopup is expected to load the scene named
        // WorldMap plus the highest unlocked campaign. Once a WorldMapSimpleScript is wired, it is
        // expected to receive the campaign passed in.
        Assert.Equal("WorldMap " + ProgressLogic.GetMaxUnlockedCampaign(), The.scenesLogic.loadedScene);
        var p = Popup<WorldMapPopup>();
        p.worldMapSimple = Child<WorldMapSimpleScript>(p.gameObject, "M");
        WorldMapPopup.ShowPopup(Campaign.FirstCampaign);
        Assert.Equal(Campaign.FirstCampaign, Find<WorldMapSimpleScript>().campaign);
    }

    [Fact]
    public void WaitingForShare()
    {
        Object.Instantiate(Start<PopupBlockedPopup>()).StartAnimation();
        Popup<WaitingForSharePopup>();
        WaitingForSharePopup.popup = null;
        WaitingForSharePopup.ShowPopup();
        WaitingForSharePopup.ShowPopup();
        // The PopupBlockedPopup opened first is expected to be gone, and the two ShowPopup calls
        // to leave a single WaitingForSharePopup.
        Assert.IsType<WaitingForSharePopup>(Assert.Single(Object.FindObjectsOfType(typeof(IngamePopup))));
    }

    [Theory]
    [InlineData(false, false, 2000)]
    [InlineData(true, false, 800)]
    [InlineData(false, true, 2700)]
    public void PreWinClosesInTime(bool bot, bool winText, int ms)
    {
        var p = Start<PreWinLevelPopup>();
        GlobalSetup.bot = bot;
        The.levelAbstract = p.gameObject.AddComponent<LevelConfig>();
        The.levelAbstract.WinCondition = WinCondition.EmptyCells;
        if (winText) p.loseTextLabel = Child<UILabel>(p.gameObject, "T");
        Object.Instantiate(Popup<LevelPausePopup>()).StartAnimation();
        bool closed = false;
        PreWinLevelPopup.ShowPopup(() => closed = true);
        var shown = (PreWinLevelPopup)Assert.Single(Object.FindObjectsOfType(typeof(IngamePopup)));
        if (winText) Assert.Equal("Clear the board", shown.loseTextLabel.text);
        // A frame of ms minus 0.05 s, then one of 0.1 s, brackets the expected close time. For
        // 2000, the popup must still be open at 1.95 s and closed by 2.05 s.
        Host.Frame(ms / 1000f - 0.05f);
        Assert.False(closed);
        Host.Frame(0.1f);
        Assert.True(closed);
        GlobalSetup.bot = false;
        The.levelAbstract = null;
    }

    [Theory]
    [InlineData(1, (Race)1)]
    [InlineData(2, Race.None)]
    public void PrefsPerPlayerAndRace(int stored, Race race)
    {
        Start<LoginPopup>();
        new PrefsString("s", "").SetValue("a");
        SignInService.Login(LoginProvider.Facebook);
        new PrefsString("s", "").SetValue("b");
        PlayerPrefs.SetInt("racelocal-player", stored);
        The.setup.AllowedRaces = new List<Race> { (Race)1 };
        // The player id is appended to prefs keys: dev while signed out, local-player after
        // sign-in. So s is stored as sdev and then slocal-player, and the race is read from
        // racelocal-player. A stored 2 is not in AllowedRaces and is expected to give Race.None.
        Assert.Equal(race, Races.GetRaceFromPrefs("race"));
        Assert.Equal("ab", PlayerPrefs.GetString("sdev") + PlayerPrefs.GetString("slocal-player"));
        SignInService.Logout();
        The.setup = null;
    }
}
