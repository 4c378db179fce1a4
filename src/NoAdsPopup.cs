/*
 * Routes the no-ads offer when ads are enabled and the account still sees them. It prefers the
 * premium popup, then this no-ads popup, then the shop.
 */
using UnityEngine;

public class NoAdsPopup : PremiumPopup
{
    public static bool PopupExists()
    {
        return PrefabLibrary.PopupExists(typeof(NoAdsPopup));
    }

    public static void ShowPremiumAndAdsPopup()
    {
        if (PopupExists())
        {
            NoAdsPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(NoAdsPopup)) as NoAdsPopup;

            // Fills in prices and button handlers before the animation starts.
            popup.SetText();
            popup.StartAnimation();
        }
        else
        {
            Debug.LogWarning("Popup not exists!: NoAdsPopup How did you get there!?");
        }
    }

    public static void ShowPopup()
    {
        if ((The.setup.ShowPremiumAndAdsPopup() && !Wealth.IsNoAdsAccount()))
        {
            // PremiumPopup.PopupExists also requires the VIP_ENABLED flag, so when that flag is
            // off the no-ads popup is used.
            if (PremiumPopup.PopupExists())
            {
                PremiumPopup.ShowPremiumAndAdsPopup();
            }
            else if (PopupExists())
            {
                ShowPremiumAndAdsPopup();
            }
            else
            {
                Debug.Log("No NoAdsPopup, calling purchase directly");
                BuyScreenNew.ShowPopup(null);
            }
        }
        else
        {
            Debug.Log("Already no ads account or no ads in project!");
        }
    }
}
