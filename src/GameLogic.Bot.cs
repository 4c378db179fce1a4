using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The part of GameLogic that GameLogic.cs calls but does not hold: the bot's shot search and the booster count.
/// </summary>
public partial class GameLogic
{
    private bool CanShootAnyDirection(Vector2 from, Cell targetCell, out Vector2 direction) { direction = default; return default; }
    private int UsedBoostersCount() { return usedBoosters; }
}
