/// <summary>
/// Popups that IntegrationCallbacks.ShowPopup can be asked to open.
/// </summary>
public enum PopupKind
{
    RateGamePopup,
    PaymentErrorPopup,
    BuyScreenNew,
    NoAdsPopup
}
