using System;
using System.Collections.Generic;
using UnityEngine;

public class SpellPopup : IngamePopup
{
    public bool castDialogAfterBuy;
    public bool instantCast;
    public void SetSpellKind(SpellKind spellKind) { }
    public void SetLevel(LevelConfigAbstract level) { }
    public static void ShowPopup(SpellKind spellKind, Action onClose, bool a, bool b, bool castDialogAfterBuy, bool c, bool d) { }
}
