using System;

/// <summary>
/// The lives popup with the VIP offer: its price and a buy button that purchases and closes.
/// </summary>
public class LifeAndPremiumPopup : LifePopup
{
    public UIButton VipButton;
    public UILabel vipButtonLabel;

    public static bool PopupExists()
    {
        return PrefabLibrary.PopupExists(typeof(LifeAndPremiumPopup));
    }

    public static new void ShowPopup()
    {
        Show(typeof(LifeAndPremiumPopup));
    }

    protected override void SetText()
    {
        base.SetText();
        vipButtonLabel.text = String.Format(Localization.Get("BuyVipForRuby"), Payments.GetItemPriceLocalized(PurchaseKind.premium_account));
        EventDelegate.Set(VipButton.onClick, () =>
        {
            Payments.Purchase(PurchaseKind.premium_account);
            Close();
        });
    }
}
