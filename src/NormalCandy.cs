using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The plain coloured ball. Its burn marks its colour, so the linked candies of that colour die with it.
/// </summary>
public class NormalCandy : BaseColorCandy
{
    public override void BurnCoroutine()
    {
        The.gameLogic.toBurnLinkedCandies.Add(color);
        base.BurnCoroutine();
    }
}
