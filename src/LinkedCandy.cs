using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A candy linked to its colour: it takes no part in a match, and dies when a ball of its colour burns.
/// </summary>
public class LinkedCandy : BaseColorCandy
{
    public override bool CanBurn()
    {
        return false;
    }

    public void Kill()
    {
        The.gameLogic.AddScore(ScoresSetup.CandyBaseScore, gameObject, color);
        BurnCoroutine();
    }
}
