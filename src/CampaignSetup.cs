using System.Collections.Generic;

/// <summary>
/// The campaigns in the order they are played, and the stars that open each one after the first (once the
/// campaign before it is completed).
/// </summary>
public class CampaignSetup
{
    public List<Campaign> order = new List<Campaign> { Campaign.FirstCampaign };
    public int starsToUnlock;

    /// <summary>
    /// None after the last campaign.
    /// </summary>
    public Campaign GetNextCampaign(Campaign campaign)
    {
        int i = order.IndexOf(campaign);
        return i >= 0 && i + 1 < order.Count ? order[i + 1] : Campaign.None;
    }
}
