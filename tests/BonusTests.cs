/*
 * Tests for the bonus setup, the bonus share objects, the share image folder and a few small UI
 * components. Each test belongs to the "Game" collection, so xUnit runs it one at a time with the
 * other tests in that collection. Most tests call Ui() first to build the UI scene. Tests that
 * change global state, such as the language or The.partnerSetup, set it back at the end so that
 * later tests start from English with no partner config.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static TestScene;

[Collection("Game")]
public class BonusTests
{
    [Fact]
    public void GetBonus()
    {
        // GetBonus returns the same instance from two separate BonusSetup objects, as the check
        // below asserts. So the bonus data is shared and not held per setup. A kind that is not
        // configured throws KeyNotFoundException rather than returning null.
        var bonus = (ChainedBonus)new BonusSetup().GetBonus(BonusKind.ChainedBonus);
        // The last reward is read at index days - 1, so days counts the rewards starting from one.
        Assert.Equal(50, bonus.rewards[bonus.days - 1].amount);
        Assert.Same(bonus, new BonusSetup().GetBonus(BonusKind.ChainedBonus));
        Assert.Throws<KeyNotFoundException>(() => new BonusSetup().GetBonus(BonusKind.Event10));
    }

    [Theory]
    [InlineData(ShareImageSize.Original, Language.Russian, "wallImages/Russian/")]
    [InlineData(ShareImageSize.Original, Language.English, "wallImages/English/")]
    [InlineData(ShareImageSize.Size50x50, Language.Russian, "wallImages50x50/")]
    public void ImageFolder(ShareImageSize size, Language language, string folder)
    {
        Ui();
        The.partnerSetup.currentPartnerConfig.shareImageSize = size;
        LanguageUtils.SetLanguage(language);
        // For Original size the folder ends with a language subfolder. For 50x50 the test expects
        // one shared folder, whatever the language. Only the ending is checked.
        Assert.EndsWith("images/" + folder, ShareFunctions.GetImageFolder());
        // These resets come after the assert, so they are skipped when the assert fails.
        LanguageUtils.SetLanguage(Language.English);
        The.partnerSetup = null;
    }

    [Theory]
    [InlineData(BonusType.PER_DAY_CHAINED, ShareActionTypes.BonusDaily)]
    [InlineData(BonusType.REFERRAL, ShareActionTypes.BonusReferral)]
    [InlineData(BonusType.PER_DAY, ShareActionTypes.BonusPerDay)]
    [InlineData(BonusType.ONE_TIME, ShareActionTypes.BonusOneTime)]
    [InlineData(BonusType.VIP, ShareActionTypes.BonusVip)]
    public void BonusShare(BonusType type, ShareActionTypes action)
    {
        Ui();
        // The response has day 2, and the shared parameters give "3" plus "Crown". So the day
        // parameter is one more than the response day, and bonusAmount carries the item name for
        // an ITEM reward.
        var share = ShareFunctions.GetShareObjectBonus(new BonusResponse { bonusType = type, rewardType = RewardType.ITEM, item = "Crown", day = 2 });
        Assert.Equal(action, share.actionType);
        Assert.EndsWith("English/Artifact/Crown.png", share.photoUrl);
        Assert.Equal("3Crown", share.parameters["day"] + share.parameters["bonusAmount"]);
    }

    [Fact]
    public void GiftTimerWithNoTimeLeft()
    {
        Ui();
        var label = new GameObject("Timer").AddComponent<UILabel>();
        label.gameObject.AddComponent<GiftTimer>();
        label.text = "";
        // Fourteen frames of one second each pass 14 s, and the timer has still written nothing.
        Frames(14, 1f);
        Assert.Equal("", label.text);
        Frames(2, 1f); // re-checked after 15 s
        Assert.Equal("00:00", label.text);
        // Exactly one countdown component is expected, so the re-check must not add another one
        // each time it runs.
        Assert.Single(label.GetComponents<Landetro.CountDown>());
    }

    [Fact]
    public void TextureByLanguageLoader()
    {
        Ui();
        var texture = new GameObject("Logo").AddComponent<UITexture>();
        // Index 0 is expected for English and index 1 for Russian. The texture changes as soon as
        // the language is set, without waiting for a frame.
        var textures = new[] { new Texture(), new Texture() };
        texture.gameObject.AddComponent<TextureByLanguageLoader>().textureByLanguage = new TextureByLanguage { textures = textures };
        LanguageUtils.SetLanguage(Language.Russian);
        Assert.Same(textures[1], texture.mainTexture);
        LanguageUtils.SetLanguage(Language.English);
        Assert.Same(textures[0], texture.mainTexture);
    }

    [Theory]
    [InlineData(4)]
    [InlineData(3)]
    public void SpellTutorial(int prefabs)
    {
        Ui();
        var tutorial = new GameObject("Tutorial").AddComponent<SpellPopupTutorial>();
        // One prefab is repeated, because only the array length matters. AddMoves has index 3, so
        // a comic appears only when the array has a fourth entry. With three prefabs Comix stays
        // null.
        tutorial.ComixPrefabs = Enumerable.Repeat(GameObject.CreatePrefab("Comix"), prefabs).ToArray();
        tutorial.ShowTutorial(SpellKind.AddMoves);
        Assert.Equal(prefabs == 4, tutorial.Comix != null);
        Assert.Equal(3, SpellKind.AddMoves.GetIndex());
        // A value with no defined SpellKind maps to -1.
        Assert.Equal(-1, ((SpellKind)9).GetIndex());
    }
}
