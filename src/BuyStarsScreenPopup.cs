/*
 * Lists star packs bought with rubies, reading every second GameObject in buyGold together with
 * the StarsExchangeRates entry at the same index. ManualStart hides those buttons and writes their
 * star, bonus and ruby labels. InitButtons runs after the popup animation or when animButton is
 * clicked; it fades and slides in every button in buyGold with a stagger. When the last fade
 * finishes, AddActions attaches click handlers that call BuyStarsForRubies with the pack's star
 * key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuyStarsScreenPopup : IngamePopup
{
	public List<GameObject> buyGold;
	public GameObject animButton;
	public Action onConvert;
	
	float delay = .1f;
	float animTime = .3f;
	UITweener.Method moveMethod = UITweener.Method.EaseOut;
	
	public static bool PopupExists()
	{
		return PrefabLibrary.PopupExists(typeof(BuyStarsScreenPopup));
	}
	
	public static void ShowPopup(Action onClose = null, Action onConvert = null)
	{
		if (PopupExists())
		{
			BuyStarsScreenPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(BuyStarsScreenPopup)) as BuyStarsScreenPopup;
			popup.Prepare();
			popup.StartAnimation();
			popup.onClose = onClose;
			popup.onConvert = onConvert;
		}
		else
		{
			Debug.Log("BuyStarsScreenPopup not found!");
		}
	}
	
	void Prepare()
	{
		foreach (GameObject button in buyGold)
		{
			button.GetComponent<UIPanel>().alpha = 0;
		}
	}
	
	protected override void ManualStart()
	{
		// Steps by 2, so buttons at odd indexes get no labels or click handler here, and
		// StarsExchangeRates needs an entry at each even index used.
		for (int i = 0; i < buyGold.Count; i += 2)
		{
			GameObject button = buyGold[i];
			KeyValuePair<int,int> pack = The.rubySetup.StarsExchangeRates[i];

			NGUITools.SetActiveSelf(button, false);

			// Key is the star count and Value the ruby price, as the labels show; the integer
			// division truncates. Example: key 10, price 20 and ratio 4 give needed 5 and given 5.
			int needed = pack.Key - pack.Value / The.rubySetup.StarToRubyRatio;
			int given = pack.Key - ((needed > 0) ? needed : 0);
			// When the price covers the whole key, for example key 10, price 48 and ratio 4 giving
			// needed -2, given becomes 10 - 3 = 7 and the bonus is set to 1.
			if (needed <= 0)
			{
				given += needed - 1;
				needed = 1;
			}
				
			Transform bonusButton = button.transform.FindChild("BonusButton");
			if (bonusButton != null)
			{
				if (needed > 0)
				{
					Transform bonusLabel = bonusButton.FindChild("BonusLabel");
					bonusLabel.GetComponent<UILabel>().text = "+" + needed + " [star]";
				}
				else
				{
					NGUITools.SetActiveSelf(bonusButton.gameObject, false);
				}
			}
			else
			{
				// Without a bonus button the bonus goes into the main count, so given equals the
				// key when needed was positive.
				given += needed;
			}
			
			Transform TextLabel = button.transform.FindChild("Money");
			TextLabel.GetComponent<UILabel>().text = given + " [star]";

			Transform priceButton = button.transform.FindChild("PriceButton");
			Transform buttonLabel = priceButton.FindChild("ButtonLabel");
			buttonLabel.GetComponent<UILabel>().text = pack.Value + " [ruby]";
		}
		
		if (Application.isPlaying || !Application.isEditor)
		{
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
		foreach (GameObject button in buyGold)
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
			foreach (GameObject button in buyGold)
			{
				button.GetComponent<UIPanel>().alpha = 0;
				NGUITools.SetActiveSelf(button, true);
				
				TweenPosition pos = TweenPosition.Begin(button, animTime, button.transform.localPosition);
				pos.from = new Vector3(0, 0, -10);
				pos.method = moveMethod;
				pos.delay = delay * (i);
				
				TweenAlpha anim = TweenAlpha.Begin(button, animTime, 1f);
				anim.from = 0;
				anim.delay = delay * (i);
				last = anim;
				
				i++;
			}
			
			// Stays null for an empty buyGold, in which case no click handlers are ever attached.
			if (last != null)
			{
				EventDelegate.Set(last.onFinished, delegate()
				{
					AddActions();
					foreach (GameObject button in buyGold)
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
		for (int i = 0; i < buyGold.Count; i += 2)
		{
			GameObject button = buyGold[i];
			// Captured on each pass so every handler keeps its own pack key.
			int starsKey = The.rubySetup.StarsExchangeRates[i].Key;
			UIEventListener.Get(button).onClick = delegate(GameObject go)
			{
				BuyStarsForRubies(starsKey);
			};
		}
	}
	
	private void BuyStarsForRubies(int starsKey)
	{
		// starsKey is both the purchase argument and the number shown in the notice; without
		// onConvert the notice's callback closes this popup.
		if (Integration.ConvertRubiesToStarsWithBonus(starsKey))
		{
			if (onConvert == null)
			{
				string text = String.Format(Localization.Get("GotStars"), starsKey);
				SmallItemPopup.ShowPopup(IconsHelper.Get(Icons.Star, IconSize.Normal), text, Close);
			}
			else
			{
				onConvert();
				Close();
			}
		}
		else
		{
			BuyScreenNew.ShowPopup(null);
		}
	}
}
