/*
 * Shows a grid of gold packs bought with rubies, one button per entry in
 * The.rubySetup.GoldExchangeRates. ShowPopup zeroes every button panel's alpha, starts the popup
 * animation and then stores the callbacks. ManualStart writes each button's gold, bonus and ruby
 * labels and hides the button. After the popup's own animation ends, InitButtons brings the
 * buttons in with staggered fade and slide tweens, and only when the last fade finishes does
 * AddActions give each pack to its button. BeforeClose puts the button panels into the inherited
 * panels list.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class BuyGoldBigScreenNew : IngamePopup
{
    /// <summary>
    /// Matched to GoldExchangeRates by index, so it needs at least as many entries as there are
    /// packs; extra buttons get no labels and no pack.
    /// </summary>
    public List<BuyGoldButton> buyGold;
    public GameObject animButton;
    public Action onConvert;

    /// <summary>
    /// Stagger between buttons and length of each tween: button i starts after 0.1 * i, so the
    /// fourth button starts at 0.3 and finishes at 0.6.
    /// </summary>
    float delay = .1f;
    float animTime = .3f;
    UITweener.Method moveMethod = UITweener.Method.EaseOut;

    public static bool PopupExists()
    {
        return PrefabLibrary.PopupExists(typeof(BuyGoldBigScreenNew));
    }

    public static void ShowPopup(Action onClose = null, Action onConvert = null)
    {
        if (PopupExists())
        {
            BuyGoldBigScreenNew popup = PrefabLibrary.GetPreloadedPopup(typeof(BuyGoldBigScreenNew)) as BuyGoldBigScreenNew;
            popup.Prepare();
            popup.StartAnimation();
            popup.onClose = onClose;
            popup.onConvert = onConvert;
        }
        else
        {
            Debug.Log("BuyGoldBigScreenNew not found!");
        }
    }

    protected override void ManualStart()
    {
        int i = 0;

        foreach (GoldPackConfig pack in The.rubySetup.GoldExchangeRates)
        {
            BuyGoldButton button = buyGold[i];

            // Hidden here so the button stays invisible until InitButtons reactivates it for the
            // entrance tween.
            NGUITools.SetActiveSelf(button.gameObject, false);
            Transform TextLabel = button.transform.FindChild("Money");
            TextLabel.GetComponent<UILabel>().text = pack.Gold + " [gold]";
            
            int bonusGold = pack.GetBonusGold();
            // The bonus label is written only for packs with a positive bonus; otherwise the
            // prefab's text is left as it is.
            if (bonusGold > 0)
            {
                Transform bonusButton = button.transform.FindChild("BonusButton");
                Transform bonusLabel = bonusButton.FindChild("BonusLabel");
                if (bonusLabel)
                {
                    bonusLabel.GetComponent<UILabel>().text = "+" + bonusGold + " [gold]";
                }
                else
                {
                    Debug.LogError("bonusLabel not found! moved?!");
                }
            }
            
            Transform priceButton = button.transform.FindChild("PriceButton");
            Transform buttonLabel = priceButton.FindChild("ButtonLabel");
            if (buttonLabel)
            {
                buttonLabel.GetComponent<UILabel>().text = pack.Ruby + " [ruby]";
            }
            else
            {
                Debug.LogError("buttonLabel not found! moved?!");
            }
            i++;
        }

        // True in play mode and in built players; false only in the editor outside play mode,
        // where no click handler is attached.
        if (Application.isPlaying || !Application.isEditor)
        {
            // Clicking animButton replays the entrance animation, and the packs are bound again
            // when it ends.
            UIEventListener.Get(animButton).onClick = delegate(GameObject button)
            {
                InitButtons();
            };
        }
    }

    protected override void AfterStartAnimation()
    {
        InitButtons();
    }

    protected override void BeforeClose()
    {
        foreach (BuyGoldButton button in buyGold)
        {
            panels.Add(button.GetComponent<UIPanel>());
        }
    }

    private void InitButtons()
    {
        if (Application.isPlaying || !Application.isEditor)
        {
            TweenAlpha last = null;
            int i = 0;
            foreach (BuyGoldButton button in buyGold)
            {
                button.GetComponent<UIPanel>().alpha = 0;
                NGUITools.SetActiveSelf(button.gameObject, true);

                // The target is the button's laid-out local position; starting from (0, 0, -10)
                // makes each button slide out from the centre.
                TweenPosition pos = TweenPosition.Begin(button.gameObject, animTime, button.transform.localPosition);
                pos.from = new Vector3(0, 0, -10);
                pos.method = moveMethod;
                pos.delay = delay * (i);

                TweenAlpha anim = TweenAlpha.Begin(button.gameObject, animTime, 1f);
                anim.from = 0;
                anim.delay = delay * (i);
                last = anim;

                i++;
            }

            // last stays null when buyGold is empty, so no completion handler is set and no packs
            // are bound.
            if (last != null)
            {
                // The last button has the largest delay, so its fade finishes last; binding packs
                // here means buttons are clickable only once all are visible.
                EventDelegate.Set(last.onFinished, delegate()
                {
                    AddActions();
                    foreach (BuyGoldButton button in buyGold)
                    {
                        foreach (UIButton component in button.GetComponents<UIButton>())
                        {
                            if (component.tweenTarget.name == "ButtonLabel")
                            {
                            }
                        }
                    }
                }, true);
            }
        }
    }

    void AddActions()
    {
        int i = 0;
        
        foreach (GoldPackConfig pack in The.rubySetup.GoldExchangeRates)
        {
            // Binds each pack to the button with the same index and passes this popup along.
            buyGold[i].SetPack(this, pack);
            i++;
        }
    }

    /// <summary>
    /// Called before StartAnimation so the buttons are invisible during the popup's own opening
    /// animation.
    /// </summary>
    void Prepare()
    {
        foreach (BuyGoldButton button in buyGold)
        {
            button.GetComponent<UIPanel>().alpha = 0;
        }
    }
}
