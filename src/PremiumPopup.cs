/*
 * Offers premium and no-ads purchases plus a free option that shows a fullscreen ad. SetText runs
 * before each show to fill in prices and bind handlers. PopupExists returns false whenever the
 * VIP_ENABLED flag is off.
 */
using UnityEngine;

public class PremiumPopup : IngamePopup
{
    public UIButton PremiumButton;
    public UIButton NoAdsButton;
    public UIButton FreeButton;
    public UILabel PremiumPrice;
    public UILabel NoAdsPrice;

    internal void SetText()
    {
        // The premium price and button are optional; the no-ads and free controls are used without
        // null checks.
        if (PremiumPrice != null)
        {
            PremiumPrice.text = Payments.GetItemPriceLocalized(PurchaseKind.premium_account);
        }

        NoAdsPrice.text = Payments.GetItemPriceLocalized(PurchaseKind.no_ads);

        if (PremiumButton != null)
        {
            // EventDelegate.Set replaces earlier handlers, so repeated SetText calls do not stack
            // purchases.
            EventDelegate.Set(PremiumButton.onClick, delegate()
            {
                Payments.Purchase(PurchaseKind.premium_account);
                Close();
            });
        }


        EventDelegate.Set(NoAdsButton.onClick, delegate()
        {
            Payments.Purchase(PurchaseKind.no_ads);
            Close();
        });

        EventDelegate.Set(FreeButton.onClick, delegate()
        {
            Close();
            ShowAd();
        });
        
        // Preloads the ad while the popup is open, so the free button can show it.
        if (ZenmerexHelper.ShowAdsNow())
        {
            ZenmerexHelper.PreloadFullScreenAd();
        }
    }

    private void ShowAd()
    {
        if (ZenmerexHelper.ShowAdsNow())
        {
            Debug.Log("FullScreenAd");
            ZenmerexHelper.ShowFullscreenAd(5f, null);
        }
    }

    public static bool PopupExists()
    {
        if (!The.config.HasFlag(Flag.VIP_ENABLED))
        {
            return false;
        }
        return PrefabLibrary.PopupExists(typeof(PremiumPopup));
    }
    
    public static void ShowPremiumAndAdsPopup()
    {
        PremiumPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(PremiumPopup)) as PremiumPopup;

        popup.SetText();
        popup.StartAnimation();
    }
}
