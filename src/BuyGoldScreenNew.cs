/*
 * Offers to convert just enough rubies to cover a gold shortfall, then reports the gain or runs a
 * caller's follow-up. ShowPopup stores onConvert before SetGold, because SetGold computes the ruby
 * amount and SetLabels picks the button text from whether onConvert is set. The exchange button,
 * wired once in ManualStart, converts rubiesExchange. It then shows a gold notice, or calls
 * onConvert and closes, or opens the shop when the conversion fails.
 */
using System;
using UnityEngine;

public class BuyGoldScreenNew : IngamePopup
{
    public GameObject exchangeButton;
    public UILabel rubyCount;
    public UILabel goldCount;
    public UIWidget window;

    public UILabel descr;
    public UILabel ButtonLabel;
    public UISprite ButtonBack;
    public Action onConvert;

    int rubiesExchange;
    int goldExchange;

    public static bool PopupExists()
    {
        return PrefabLibrary.PopupExists(typeof(BuyGoldScreenNew));
    }

    /// <summary>
    /// gold is the price the player wants to afford; the default of 1 gives a need of one gold,
    /// which is one ruby when the ratio is at least 1.
    /// </summary>
    public static void ShowPopup(int gold = 1, string descrKey = null, Action onClose = null, Action onConvert = null)
    {
        if (PopupExists())
        {
            BuyGoldScreenNew popup = PrefabLibrary.GetPreloadedPopup(typeof(BuyGoldScreenNew)) as BuyGoldScreenNew;
            popup.onConvert = onConvert;
            popup.SetGold(gold);
            popup.SetDescrKey(descrKey);
            popup.StartAnimation();
            popup.onClose = onClose;
        }
        else
        {
            Debug.Log("BuyGoldScreenNew not found!");
        }
    }

    protected override void ManualStart()
    {
        InitButtons();
    }

    private void SetLabels()
    {
        rubyCount.text = rubiesExchange + " [ruby]";
        goldCount.text = goldExchange + " [gold]";

        // With a follow-up callback the button reads as exchange-and-buy; in either case the
        // button background is resized to fit the new text.
        if (onConvert == null)
        {
            ButtonLabel.Localize("ExchangeRubies");
            LabelSizeListener.SetButtonSize(ButtonBack, ButtonLabel);
        }
        else
        {
            ButtonLabel.Localize("ExchangeRubiesAndBuy");
            LabelSizeListener.SetButtonSize(ButtonBack, ButtonLabel);
        }
    }

    public void SetRubies(int rubies)
    {
        this.rubiesExchange = rubies;
        // Shows the gold the exchange actually yields, which can be more than the shortfall
        // because rubies are rounded up.
        this.goldExchange = rubiesExchange*The.rubySetup.RubiesToGoldRatio;
        SetLabels();
    }

    internal void SetDescrKey(string descrKey)
    {
        // Only whether descrKey is empty matters: any non-empty key shows the fixed description
        // text and grows the window from 280 to 500.
        if (String.IsNullOrEmpty(descrKey))
        {
            NGUITools.SetActiveSelf(descr.gameObject, false);
            window.height = 280;
        }
        else
        {
            NGUITools.SetActiveSelf(descr.gameObject, true);
            descr.Localize("YouNeedMoreGoldDescr2");
            window.height = 500;
        }
    }

    public void SetGold(int goldPrice)
    {
        // The shortfall is at least 1 even when the player already has enough. Example: price 250,
        // current gold 100 and ratio 20 give a need of 150, which is 7.5 rounded up to 8 rubies,
        // shown as 160 gold.
        int needGold = Math.Max(1, goldPrice - The.progress.GetCurrentGold());
        var rubies = (int)Mathf.Ceil(needGold*1.0f/The.rubySetup.RubiesToGoldRatio);
        SetRubies(rubies);
    }

    void InitButtons(Action action = null)
    {
        UIEventListener.Get(exchangeButton).onClick = delegate(GameObject go)
        {
            // When the conversion fails, the shop popup opens and this popup stays open.
            if (Integration.ConvertRubies(rubiesExchange))
            {
                if (onConvert == null)
                {
                    string text = String.Format(Localization.Get("GotGold"), rubiesExchange*The.rubySetup.RubiesToGoldRatio);
                    // Without onConvert, the popup closes only from the notice's callback.
                    SmallItemPopup.ShowPopup(IconsHelper.Get(Icons.Gold, IconSize.Normal), text, delegate()
                    {
                        Close();
                        if (action != null)
                        {
                            action();
                        }
                    });
                }
                else
                {
                    onConvert();
                    Close();
                    if (action != null)
                    {
                        action();
                    }
                }
            }
            else
            {
                BuyScreenNew.ShowPopup(null);
            }
        };
    }
}
