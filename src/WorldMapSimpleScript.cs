using UnityEngine;

/// <summary>
/// The world map inside WorldMapPopup, showing one campaign.
/// </summary>
public class WorldMapSimpleScript : MonoBehaviour
{
    public Campaign campaign;

    public void Init()
    {
        gameObject.SetActive(true);
    }

    public void SetCampaign(Campaign campaign)
    {
        this.campaign = campaign;
    }
}
