using System;

/// <summary>
/// Tells the stars a campaign needs; the unlock button closes it for the caller to check again.
/// </summary>
public class CampaignUnlockPopup : ConfirmPopup
{
    public static void ShowPopup(Campaign campaign, Action onUnlock, Action onCancel)
    {
        Show<CampaignUnlockPopup>(string.Format(Localization.Get("CampaignNeeds"), campaign, The.campaignSetup.starsToUnlock, The.progress.GetCurrentStars()), onUnlock, onCancel);
    }
}
