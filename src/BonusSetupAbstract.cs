/*
 * Base for a source that gives the Bonus for each BonusKind.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class BonusSetupAbstract
{
    public abstract Bonus GetBonus(BonusKind bonusKind);
}
