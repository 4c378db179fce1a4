/*
 * Covers the premium, no-ads, VIP and life popups and how their buttons reach the store. The
 * constructor builds the UI and records the log, and Dispose detaches it. Popup<T> from TestScene
 * registers a popup prefab. Offer and VipPrefabs attach named child buttons and labels to its
 * fields. Setup turns on config flags and can buy no-ads first. Each test opens a popup, clicks a
 * button, and checks the open popups through Shown and the log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Billing;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using static TestScene;

[Collection("Game")]
public class OffersTests : IDisposable
{
    readonly List<string> log = new();

    public OffersTests()
    {
        Ui();
        Debug.logged += log.Add;
    }

    public void Dispose() => Debug.logged -= log.Add;
    /// <summary>
    /// Gives the open popups' type names joined by commas, or an empty string when none are open.
    /// </summary>
    static string Shown() => string.Join(",", Object.FindObjectsOfType(typeof(IngamePopup)).Select(p => p.GetType().Name));
    /// <summary>
    /// Takes the first object found and throws when none is open. The cast goes through object
    /// because T has no constraint.
    /// </summary>
    static T Live<T>() => (T)(object)Object.FindObjectsOfType(typeof(T))[0];
    /// <summary>
    /// Sends OnClick to the named child, as a click on that button would.
    /// </summary>
    static void Click<T>(string button) where T : Component => Live<T>().transform.FindChild(button).gameObject.SendMessage("OnClick");
    static T C<T>(Component p, string name) where T : Component => Child<T>(p.gameObject, name);

    static void Offer<T>() where T : PremiumPopup
    {
        T p = Popup<T>();
        p.PremiumButton = C<UIButton>(p, "Premium");
        p.NoAdsButton = C<UIButton>(p, "NoAds");
        p.FreeButton = C<UIButton>(p, "Free");
        p.PremiumPrice = C<UILabel>(p, "PremiumPrice");
        p.NoAdsPrice = C<UILabel>(p, "NoAdsPrice");
    }

    static void Buy(PurchaseKind kind)
    {
        // Only the next purchase is made to succeed. Any later one goes to the store unchanged.
        Store.SucceedNextPurchase();
        Payments.Purchase(kind);
    }

    static void Setup(bool vip, bool ads, bool noAds = false)
    {
        if (vip) The.config.flags.Add(Flag.VIP_ENABLED);
        if (ads) The.config.flags.Add(Flag.ShowInterstitialAds);
        if (noAds) Buy(PurchaseKind.no_ads);
    }

    [Theory]
    [InlineData("Premium", false)]
    [InlineData("NoAds", false)]
    [InlineData("Premium", true)]
    [InlineData("NoAds", true)]
    public void PremiumBuyButtonsAskTheStore(string button, bool paid)
    {
        Offer<PremiumPopup>();
        Popup<PaymentErrorPopup>();
        PremiumPopup.ShowPremiumAndAdsPopup();
        PremiumPopup p = Live<PremiumPopup>();
        Assert.Equal("$4.99 $1.99", p.PremiumPrice.text + " " + p.NoAdsPrice.text);
        // Without a forced success the purchase fails and PaymentErrorPopup opens. A paid Premium
        // also counts as no-ads.
        if (paid) Store.SucceedNextPurchase();
        Click<PremiumPopup>(button);
        Assert.Equal(paid ? "" : "PaymentErrorPopup", Shown());
        Assert.Equal(paid && button == "Premium", Wealth.IsPremiumAccount());
        Assert.Equal(paid, Wealth.IsNoAdsAccount());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void FreeButtonShowsDueAdAfterDelay(bool noAds)
    {
        Setup(false, false, noAds);
        Offer<PremiumPopup>();
        PremiumPopup.ShowPremiumAndAdsPopup();
        // Free closes the popup at once. No ad is shown by frame 140, and two "Full-screen ad"
        // lines follow by frame 160 unless no-ads was bought.
        Click<PremiumPopup>("Free");
        Assert.Equal("", Shown());
        Frames(140);
        Assert.DoesNotContain("Full-screen ad shown", log);
        Frames(20);
        Assert.Equal(noAds ? 0 : 2, log.Count(l => l.StartsWith("Full-screen ad")));
    }

    /// <summary>
    /// The expected log line follows from the inputs. Without VIP, no-ads is offered by its own
    /// popup. Without prefabs the purchase is called directly. With ads off or no-ads already
    /// bought, it reports "Already no ads".
    /// </summary>
    [Theory]
    [InlineData(true, true, true, false, "PremiumPopup shown")]
    [InlineData(false, true, true, false, "NoAdsPopup shown")]
    [InlineData(true, false, true, false, "calling purchase directly")]
    [InlineData(true, true, false, false, "Already no ads")]
    [InlineData(true, true, true, true, "Already no ads")]
    public void NoAdsPopupBranches(bool vip, bool prefabs, bool ads, bool noAds, string expected)
    {
        Setup(vip, ads, noAds);
        if (prefabs) { Offer<PremiumPopup>(); Offer<NoAdsPopup>(); }
        NoAdsPopup.ShowPopup();
        Assert.Contains(log, l => l.Contains(expected));
    }

    static void VipPrefabs()
    {
        VipPopup vip = Popup<VipPopup>();
        vip.VipButton = C<UIButton>(vip, "Vip");
        vip.vipButtonLabel = C<UILabel>(vip, "Price");
        vip.vipTextLabel = C<UILabel>(vip, "Text");
        LifeAndPremiumPopup life = Popup<LifeAndPremiumPopup>();
        life.VipButton = C<UIButton>(life, "Vip");
        life.vipButtonLabel = C<UILabel>(life, "Price");
        life.livesLabel = C<UILabel>(life, "Lives");
        LifePopup lives = Popup<LifePopup>();
        lives.livesLabel = C<UILabel>(lives, "Lives");
        Popup<PaymentErrorPopup>();
        ShopTests.Make<SmallItemPopup>();
    }

    [Theory]
    [InlineData(false, false, true, "VipPopup", "VIP: unlimited lives and no ads.")]
    [InlineData(true, true, true, "VipPopup", "VIP: unlimited lives.")]
    [InlineData(true, false, true, "PremiumPopup", null)]
    [InlineData(false, false, false, "SmallItemPopup", "You have all the lives you can hold.")]
    [InlineData(true, false, false, "SmallItemPopup", "You have all the lives you can hold.")]
    public void VipPopupTextsAndFallbacks(bool ads, bool noAds, bool vip, string shown, string text)
    {
        Setup(vip, ads, noAds);
        Offer<PremiumPopup>();
        VipPrefabs();
        VipPopup.ShowPopup(true);
        Assert.Equal(shown, Shown());
        // The fallback popup tells the player that their lives are full.
        if (shown == "SmallItemPopup") Assert.Equal(text, Live<SmallItemPopup>().text.text);
        if (shown != "VipPopup") return;
        VipPopup p = Live<VipPopup>();
        Assert.Equal("Buy VIP for $4.99 " + text, p.vipButtonLabel.text + " " + p.vipTextLabel.text);
        Click<VipPopup>("Vip");
        Assert.Equal("PaymentErrorPopup", Shown());
    }

    [Theory]
    [InlineData(true, 2, true, "SmallItemPopup")]
    [InlineData(false, 2, true, "LifeAndPremiumPopup")]
    [InlineData(false, 2, false, "LifePopup")]
    [InlineData(false, 0, true, "VipPopup")]
    public void ShowLifeAndVipPopupBranches(bool premium, int spent, bool vip, string shown)
    {
        Setup(vip, false);
        if (premium) Buy(PurchaseKind.premium_account);
        // Two of the five lives are spent, which leaves the "3 of 5" checked below.
        Wealth.Consume(WealthType.LIVES, spent, TransactionType.SpendLife);
        VipPrefabs();
        GuiBase.ShowLifeAndVipPopup();
        Assert.Equal(shown, Shown());
        if (shown.StartsWith("Life")) Assert.Equal("Lives: 3 of 5", Live<LifePopup>().livesLabel.text);
        if (premium) Assert.Equal("You are already VIP: unlimited lives!", Live<SmallItemPopup>().text.text);
    }

    [Theory]
    [InlineData(PopupKind.RateGamePopup)]
    [InlineData(PopupKind.PaymentErrorPopup)]
    [InlineData(PopupKind.NoAdsPopup)]
    [InlineData(PopupKind.BuyScreenNew)]
    public void ShowPopupByKind(PopupKind kind)
    {
        Setup(false, true);
        ShopTests.Make<BuyScreenNew>();
        Popup<RateGamePopup>();
        Popup<PaymentErrorPopup>();
        Offer<NoAdsPopup>();
        // Each kind must open the popup whose type name equals the kind's name.
        IntegrationCallbacks.ShowPopup(kind);
        Assert.Equal(kind.ToString(), Shown());
    }
}
