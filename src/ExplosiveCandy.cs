using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The explosive booster's ball: where it lands it burns everything within two rings, itself too.
/// </summary>
public class ExplosiveCandy : CandyObject
{
    public override void BurnCoroutine()
    {
        SoundUtils.PlaySound(SoundFxManager.instance.Explosion);
        base.BurnCoroutine();
    }
}
