public class CampaignLevelIndex
{
    public Campaign campaign;
    public int levelIndex;

    /// <summary>
    /// For a world map that numbers all levels on without campaigns: an index past the campaign's levels
    /// goes on into the campaigns after it. Null when no level has that place.
    /// </summary>
    public static CampaignLevelIndex ConstructCorrectLevelIndex(Campaign campaign, int levelIndex)
    {
        for (; campaign != Campaign.None; campaign = The.campaignSetup.GetNextCampaign(campaign))
        {
            if (The.campaigns.GetLevelByIndex(campaign, levelIndex) != null)
            {
                return new CampaignLevelIndex { campaign = campaign, levelIndex = levelIndex };
            }
            levelIndex -= The.campaigns.GetLevels(campaign).Count;
        }
        return null;
    }
}
