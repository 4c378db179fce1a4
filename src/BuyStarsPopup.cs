/*
 * Uses the same ruby exchange layout as the gold screen, but the button converts rubies to stars
 * through Integration.ConvertRubiesToStars. ShowPopup only animates the popup and stores the
 * callbacks. The amount comes from a separate SetRubies or SetGold call, and the labels and button
 * text refresh only then. The button text therefore follows whatever onConvert was when that call
 * ran.
 */
using System;
using UnityEngine;

public class BuyStarsPopup : IngamePopup
{
	public GameObject exchangeButton;
	public UILabel rubyCount;
	public UILabel goldCount;
	public UIWidget window;
	
	public UILabel descr;
	public UILabel ButtonLabel;
	public UISprite ButtonBack;
	
	public Action onConvert;
	
	/// <summary>
	/// Zero on a fresh instance, because ShowPopup never sets it.
	/// </summary>
	int rubiesExchange;
	int goldExchange;
	
	public static bool PopupExists()
	{
		return PrefabLibrary.PopupExists(typeof(BuyStarsPopup));
	}
	
	public static void ShowPopup(Action onClose = null, Action onConvert = null)
	{
		if (PopupExists())
		{
			BuyStarsPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(BuyStarsPopup)) as BuyStarsPopup;

			popup.StartAnimation();
			popup.onClose = onClose;
			popup.onConvert = onConvert;
		}
		else
		{
			Debug.Log("BuyScreenNew not found!");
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
		this.goldExchange = rubiesExchange*The.rubySetup.RubiesToGoldRatio;
		SetLabels();
	}
	
	internal void SetDescrKey(string descrKey)
	{
		// As with the gold screen, only emptiness matters: the window is 280 tall without a
		// description and 500 tall with one.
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
		// The shortfall is at least 1 and rubies are rounded up: a need of 45 with ratio 10 gives
		// 5 rubies.
		int needGold = Math.Max(1, goldPrice - The.progress.GetCurrentGold());
		var rubies = (int)Mathf.Ceil(needGold*1.0f/The.rubySetup.RubiesToGoldRatio);
		SetRubies(rubies);
	}
	
	void InitButtons(Action action = null)
	{
		UIEventListener.Get(exchangeButton).onClick = delegate(GameObject go)
		{
			// On success with no onConvert, the notice uses the gold text with rubies times
			// RubiesToGoldRatio; on failure the shop opens.
			if (Integration.ConvertRubiesToStars(rubiesExchange))
			{
				if (onConvert == null)
				{
					string text = String.Format(Localization.Get("GotGold"), rubiesExchange*The.rubySetup.RubiesToGoldRatio);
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
