/*
 * Shows the world map for a campaign, by default the highest unlocked one. It uses the preloaded
 * popup, or loads the world map scene when the prefab is absent. For the popup, the map's Init
 * runs before the campaign is set, and then the open animation starts.
 */
using System;
using UnityEngine;

public class WorldMapPopup : IngamePopup
{
	public WorldMapSimpleScript worldMapSimple;
	
	public static bool PopupExists()
	{
		return PrefabLibrary.PopupExists(typeof(WorldMapPopup));
	}
	
	public static void ShowPopup(Action onClose=null)
	{
		Campaign campaign = ProgressLogic.GetMaxUnlockedCampaign();
		
		ShowPopup(campaign,onClose);
	}
	
	public static void ShowPopup(Campaign campaign, Action onClose=null)
	{
		if(!PopupExists())
		{
			Debug.LogWarning("Showing WorldMap for campaign: " + campaign + String.Empty);
            The.scenesLogic.LoadWorldMapScene(campaign);
        }
		else
		{
			WorldMapPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(WorldMapPopup)) as WorldMapPopup;
			popup.onClose = onClose;
			popup.Init();
			popup.SetCampaign(campaign);
			popup.StartAnimation();
		}
	}

	void SetCampaign(Campaign campaign)
	{
		worldMapSimple.SetCampaign(campaign);
	}
	
	void Init()
	{
		worldMapSimple.Init();
	}
}
