using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The part of GameLogic that GameLogic.cs calls but does not hold: the bot's shot search and the booster count.
/// </summary>
public partial class GameLogic
{
    /// <summary>
    /// A direction from the weapon whose simulated shot lands in targetCell: straight at from, or at its mirror
    /// behind the left or the right wall, so that the ball turns off that wall onto it. Directions the aim
    /// cannot take (past 80 degrees) are skipped.
    /// </summary>
    private bool CanShootAnyDirection(Vector2 from, Cell targetCell, out Vector2 direction)
    {
        Vector2 weapon = Weapon.transform.position;
        foreach (float x in new[] { from.x, 2 * leftx - from.x, 2 * rightx - from.x })
        {
            direction = (new Vector2(x, from.y) - weapon).normalized;
            if (Mathf.Abs(GetAngle(direction)) <= 80f && CanShoot(weapon, targetCell, direction))
            {
                return true;
            }
        }
        direction = Vector2.up;
        return false;
    }

    private int UsedBoostersCount() { return usedBoosters; }
}
