using System;
using System.Collections.Generic;
using UnityEngine;

public static class BoosterPanel
{
    public static void UpdateBoosterButton(SpellKind spellKind) { }
}
