/*
 * Offers a premium account purchase: the button shows the localized store price, and tapping it
 * starts the purchase and closes the popup. ShowPopup first diverts to the combined
 * premium-and-ads popup when the setup asks for it and the account is not ad-free. Otherwise it
 * shows this popup if VIP is enabled and the prefab exists. Where no popup can appear, a small
 * info popup is shown unless disabled.
 */
using System;
using UnityEngine;

public class VipPopup : IngamePopup
{
	public UIButton VipButton;
	public UILabel vipButtonLabel;
	public UILabel vipTextLabel;

	internal void SetText()
	{
		vipButtonLabel.text=String.Format(Localization.Get("BuyVipForRuby"), Payments.GetItemPriceLocalized(PurchaseKind.premium_account));

		// The description label is optional; its text depends on whether ads are currently being
		// shown.
		if(vipTextLabel != null)
		{
			if(!ZenmerexHelper.ShowAdsNow())
			{
				vipTextLabel.text = Localization.Get("BuyVipDescr");
			}
			else
			{
				vipTextLabel.text = Localization.Get("BuyVipDescrAds");
			}
		}
		else
		{
			Debug.LogWarning("No vipLabelText label found!");
		}
	}
	
	protected override void ManualStart()
	{
		EventDelegate.Set(VipButton.onClick,()=>{
			Payments.Purchase(PurchaseKind.premium_account);
			Close();
		});
	}
	
	
	public static bool PopupExists()
	{
		if(!The.config.HasFlag(Flag.VIP_ENABLED))
			return false;

		return PrefabLibrary.PopupExists(typeof(VipPopup));
	}
	
	public static void ShowPopup(bool showFallbackInfoPopup=true)
	{
		if(The.setup.ShowPremiumAndAdsPopup() && !Wealth.IsNoAdsAccount())
		{
			if(PremiumPopup.PopupExists())
			{
				PremiumPopup.ShowPremiumAndAdsPopup();
			}
			else
			{
				if(showFallbackInfoPopup)
					SmallItemPopup.ShowPopup(IconsHelper.Get(Icons.Life, IconSize.Normal), Localization.Get("ReceivedGiftsMaxDescr"));
			}
			return;
		}

		if(PopupExists())
		{
			VipPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(VipPopup)) as VipPopup;
			popup.SetText();
			popup.StartAnimation();
		}
		else
		{
			if(showFallbackInfoPopup)
				SmallItemPopup.ShowPopup(IconsHelper.Get(Icons.Life, IconSize.Normal), Localization.Get("ReceivedGiftsMaxDescr"));
		}
	}
}
