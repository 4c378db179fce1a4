using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level's mission before play: its goal and moves. The level starts when it is closed.
/// </summary>
public class MissionPopup : TextPopup
{
    public static void ShowPopup(LevelConfigAbstract level, Action onClose)
    {
        Show(typeof(MissionPopup), "Level " + level.Index + ": " + GameGui.GoalText() + " " + string.Format(Localization.Get("MOVES"), The.gameLogic.MovesLeft), onClose);
    }
}
