using System;
using System.Collections.Generic;
using UnityEngine;

public class ScenesLogic
{
    public void LoadStarring() { }
    public void LoadWorldMapScene(Campaign campaign) { }
    public void LoadWorldMapSceneOrMenu() { }
    public void QuitGame() { }
}
