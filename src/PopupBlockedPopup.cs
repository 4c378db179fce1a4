/// <summary>
/// The notice that a share window was blocked; popupBlockedPopup is the one shown.
/// </summary>
public class PopupBlockedPopup : IngamePopup
{
    public static PopupBlockedPopup popupBlockedPopup;

    protected override void AfterStartAnimation()
    {
        popupBlockedPopup = this;
    }
}
