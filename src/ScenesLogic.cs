using System;
using UnityEngine;

/// <summary>
/// Scene changes. There are no scenes here: each load logs and records the scene the game asked for, and the
/// host reads it (QuitGame ends the level scene).
/// </summary>
public class ScenesLogic
{
    public string loadedScene;

    public void LoadStarring()
    {
        Load("Starring");
    }

    public void LoadWorldMapScene(Campaign campaign)
    {
        Load("WorldMap " + campaign);
    }

    /// <summary>
    /// The world map of the furthest open campaign, or the menu when none is open.
    /// </summary>
    public void LoadWorldMapSceneOrMenu()
    {
        Campaign campaign = ProgressLogic.GetMaxUnlockedCampaign();
        if (campaign == Campaign.None) Load("Menu");
        else LoadWorldMapScene(campaign);
    }

    public void LoadGameScene()
    {
        Load("Game");
    }

    public void QuitGame()
    {
        Load("Quit");
    }

    private void Load(string scene)
    {
        loadedScene = scene;
        Debug.Log("ScenesLogic: load " + scene);
    }
}
