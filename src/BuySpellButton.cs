using System;
using System.Collections.Generic;
using UnityEngine;

public class BuySpellButton : MonoBehaviour
{
    public void InitButton(SpellKind spellKind, Action onBuy) { }
}
