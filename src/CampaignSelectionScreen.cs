using System;

/// <summary>
/// Offers a campaign; selecting it opens its world map.
/// </summary>
public class CampaignSelectionScreen : ConfirmPopup
{
    public static void ShowPopup(Campaign campaign, Action onSelect, Action onCancel)
    {
        Show<CampaignSelectionScreen>(string.Format(Localization.Get("PlayCampaign"), campaign), () =>
        {
            WorldMapPopup.ShowPopup(campaign);
            if (onSelect != null) onSelect();
        }, onCancel);
    }
}
