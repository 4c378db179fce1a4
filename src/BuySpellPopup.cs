using System;
using System.Collections.Generic;
using UnityEngine;

public class BuySpellPopup : IngamePopup
{
    public static void ShowPopup(SpellKind spellKind, bool x) { }
}
