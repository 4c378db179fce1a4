/*
 * Tests the shop popups that turn rubies into gold, stars and boosters, and the ruby shop that
 * waits for a purchase. The constructor loads a fresh scene and registers the popups every
 * purchase can end in. Dispose clears the static state the "Game" collection shares. Each test
 * gives rubies through cheats, shows a popup and clicks it. Then ShopOpened either confirms the
 * shortfall path or the test asserts balances and the result message.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static TestScene;

[Collection("Game")]
public class ShopTests : System.IDisposable
{
    public ShopTests()
    {
        Ui();
        The.rubySetup = new RubySetup();
        The.progress = Progress.Load();
        // SmallItemPopup shows the reward message after a purchase, and BuyScreenNew is the ruby
        // shop that opens when rubies run short, so both must be registered before any test shows
        // a shop popup.
        Make<SmallItemPopup>();
        Make<BuyScreenNew>();
    }

    public void Dispose()
    {
        // The, GuiBase listeners and rubies live in static state, so each test must reset them or
        // the next one in the collection starts with leftover progress and listeners.
        The.progress = null;
        The.rubySetup = null;
        GuiBase.ResourceListeners.Clear();
    }

    // A registered popup prefab, a child for each GameObject or component field.
    internal static T Make<T>() where T : IngamePopup { T popup = Popup<T>(); GameScene.Parts(popup); return popup; }

    /// <summary>
    /// Builds one pack under a UIPanel named "Pack" plus the index, with labels at the exact child
    /// paths Labels reads back.
    /// </summary>
    static GameObject Pack(Component screen, int i)
    {
        GameObject pack = Child<UIPanel>(screen.gameObject, "Pack" + i).gameObject;
        Child<UILabel>(pack, "Money");
        Child<UILabel>(Child<UILabel>(pack, "BonusButton").gameObject, "BonusLabel");
        Child<UILabel>(Child<UILabel>(pack, "PriceButton").gameObject, "ButtonLabel");
        return pack;
    }

    /// <summary>
    /// Returns the three label texts in a fixed order (amount, bonus, price) to match the expected
    /// arrays in the tests.
    /// </summary>
    static string[] Labels(GameObject pack) =>
        new[] { "Money", "BonusButton/BonusLabel", "PriceButton/ButtonLabel" }.Select(p => pack.transform.Find(p).GetComponent<UILabel>().text).ToArray();

    static T[] All<T>() => Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
    /// <summary>
    /// Returns null when no object of that type is alive, which lets the tests assert that a popup
    /// has closed.
    /// </summary>
    static T Shown<T>() => All<T>().FirstOrDefault();
    static void Click(GameObject go) => go.SendMessage("OnClick");
    static int Rubies => Wealth.Get(WealthType.RUBIES);
    static void GiveRubies(int n) => Wealth.Add(WealthType.RUBIES, n, TransactionType.Cheats);

    // Rubies short: the ruby shop opened and they stayed as they were.
    static bool ShopOpened(int rubies, int price)
    {
        // Example: ShopOpened(2, 3) sees 2 < 3, checks that the ruby shop is up and the balance is
        // still 2, and returns true so the test stops. ShopOpened(5, 3) returns false and the test
        // goes on to check the purchase.
        if (rubies >= price) return false;
        Assert.NotNull(Shown<BuyScreenNew>());
        Assert.Equal(rubies, Rubies);
        return true;
    }

    [Theory]
    [InlineData(5, false)]
    [InlineData(5, true)]
    [InlineData(2, false)]
    public void GoldScreenExchangesEnoughRubies(int rubies, bool buying)
    {
        Make<BuyGoldScreenNew>();
        The.progress.AddGold(5);
        GiveRubies(rubies);
        bool bought = false;
        // A null text with a callback means exchange-and-buy, and "x" with no callback means a
        // plain exchange. The window height (280 or 500) and the button label depend on which one
        // is used.
        BuyGoldScreenNew.ShowPopup(30, buying ? null : "x", null, buying ? () => bought = true : null);
        BuyGoldScreenNew popup = Shown<BuyGoldScreenNew>();

        Assert.Equal(new[] { "3 [ruby]", "30 [gold]", buying ? "Exchange and buy" : "Exchange" }, new[] { popup.rubyCount.text, popup.goldCount.text, popup.ButtonLabel.text });
        Assert.Equal(buying ? 280 : 500, popup.window.height);
        Click(popup.exchangeButton);
        if (ShopOpened(rubies, 3)) return;
        // Example: with 5 rubies and 5 gold, the 3-ruby exchange leaves 2 rubies and 35 gold. The
        // callback fires only in buying mode.
        Assert.Equal((rubies - 3, 35, buying), (Rubies, The.progress.GetCurrentGold(), bought));
        // Only a plain exchange shows the "You got" message, and clicking its button is part of
        // closing the flow.
        if (!buying)
        {
            Assert.Equal("You got 30 gold!", Shown<SmallItemPopup>().text.text);
            Click(Shown<SmallItemPopup>().button);
        }
        // Unity's overloaded == reports a destroyed object as null, so this checks that the popup
        // was destroyed.
        Assert.True(popup == null);
    }

    [Theory]
    [InlineData(60, false)]
    [InlineData(40, false)]
    [InlineData(60, true)]
    [InlineData(40, true)]
    public void PackScreensSellOnceTheFadeEnds(int rubies, bool stars)
    {
        IngamePopup prefab = stars ? Make<BuyStarsScreenPopup>() : (IngamePopup)Make<BuyGoldBigScreenNew>();
        var packs = Enumerable.Range(0, 4).Select(i => Pack(prefab, i)).ToList();
        // The stars screen takes the pack GameObjects, while the gold screen takes a BuyGoldButton
        // component added to each pack.
        if (stars) ((BuyStarsScreenPopup)prefab).buyGold = packs;
        else ((BuyGoldBigScreenNew)prefab).buyGold = packs.Select(p => p.AddComponent<BuyGoldButton>()).ToList();
        GiveRubies(rubies);
        if (stars) BuyStarsScreenPopup.ShowPopup(); else BuyGoldBigScreenNew.ShowPopup();
        var shown = All<UIPanel>().Select(p => p.gameObject).ToArray();
        // The checked pack is the 50-ruby one, found at panel index 2 on the stars screen and
        // index 1 on the gold screen.
        GameObject pack = shown[stars ? 2 : 1];

        Assert.Equal(stars ? new[] { "25 [star]", "+5 [star]", "50 [ruby]" } : new[] { "550 [gold]", "+50 [gold]", "50 [ruby]" }, Labels(pack));
        if (stars) Assert.Equal(new[] { "9 [star]", "+1 [star]", "20 [ruby]" }, Labels(shown[0]));
        // A click after the first ten frames must not spend anything, and only a click after ten
        // more frames sells the pack.
        Frames(10);
        Click(pack);
        Assert.Equal(rubies, Rubies);
        Frames(10);
        Click(pack);
        if (ShopOpened(rubies, 50)) return;
        Assert.Equal((rubies - 50, stars ? 30 : 0, stars ? 0 : 550, stars ? "You got 30 stars!" : "You got 550 gold!"),
            (Rubies, The.progress.GetCurrentStars(), The.progress.GetCurrentGold(), Shown<SmallItemPopup>().text.text));
    }

    [Theory]
    [InlineData(9)]
    [InlineData(3)]
    public void StarsPopupConvertsRubies(int rubies)
    {
        Make<BuyStarsPopup>();
        GiveRubies(rubies);
        ((BuyStarsPopup)PrefabLibrary.GetPreloadedPopup(typeof(BuyStarsPopup))).SetRubies(4);
        BuyStarsPopup.ShowPopup();

        Click(Shown<BuyStarsPopup>().exchangeButton);
        if (ShopOpened(rubies, 4)) return;
        Assert.Equal((rubies - 4, 2, "You got 40 gold!"), (Rubies, The.progress.GetCurrentStars(), Shown<SmallItemPopup>().text.text));
    }

    [Theory]
    [InlineData(15, true)]
    [InlineData(5, true)]
    [InlineData(10, false)]
    public void BoostersSellInTheShopOrAlone(int rubies, bool shop)
    {
        if (shop) Make<SpellShopPopup>(); else Make<BuySpellPopup>();
        GiveRubies(rubies);
        // SpellShopPopup.ShowPopup is used in both cases. With only BuySpellPopup registered, one
        // button at y 0 appears; in the shop, four buttons are stacked 320 units apart and the
        // third is bought.
        SpellShopPopup.ShowPopup(SpellKind.ExplosiveBall);
        var buttons = All<BuySpellButton>();
        var button = buttons[shop ? 2 : 0];

        Assert.Equal(shop ? new[] { 0f, -320f, -640f, -960f } : new[] { 0f }, buttons.Select(b => b.transform.localPosition.y));
        Assert.Equal(("Explosive ball", "10 [ruby]"), (button.nameLabel.text, button.priceLabel.text));
        Click(button.gameObject);
        if (ShopOpened(rubies, 10)) return;
        Assert.Equal((rubies - 10, 1), (Rubies, GlobalLogic.GetBoosterCount(SpellKind.ExplosiveBall)));
        // After a successful booster purchase, no popup remains open.
        Assert.False(IngamePopup.PopupsShown());
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void RubyShopWaitsUntilRubiesRise(bool paid)
    {
        Make<WaitingRubyPopup>();
        GiveRubies(3);
        BuyScreenNew.ShowPopup(null);
        // The buy button opens WaitingRubyPopup without spending, so the balance stays at 3.
        Click(Shown<BuyScreenNew>().buyButton);
        Assert.Equal(3, Rubies);

        // While it waits: a paid ruby purchase (100 plus 20 bonus), or rubies spent.
        if (!paid) GiveRubies(-2);
        else
        {
            // 3 + 120 = 123. A successful store purchase closes the waiting popup and reports 120
            // rubies.
            Billing.Store.SucceedNextPurchase();
            Payments.Purchase(PurchaseKind.purchase_rubies);
            Assert.Equal(123, Rubies);
            Assert.Null(Shown<WaitingRubyPopup>());
            Assert.Equal("You got 120 rubies!", Shown<SmallItemPopup>().text.text);
            return;
        }
        // Spending rubies does not close the waiting popup, and BackToShop returns to the ruby
        // shop.
        Click(Shown<WaitingRubyPopup>().BackToShop.gameObject);
        Assert.NotNull(Shown<BuyScreenNew>());
    }
}
