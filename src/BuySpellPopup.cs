/*
 * Opens the preloaded booster popup for one spell kind and hands its button the popup's Close as
 * the after-buy action when closeAfterBuy is set, else null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Buys one booster for rubies.
/// </summary>
public class BuySpellPopup : IngamePopup
{
    public BuySpellButton button;

    public static void ShowPopup(SpellKind spellKind, bool closeAfterBuy)
    {
        if (PrefabLibrary.PopupExists(typeof(BuySpellPopup)))
        {
            BuySpellPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(BuySpellPopup)) as BuySpellPopup;
            popup.button.InitButton(spellKind, closeAfterBuy ? popup.Close : (Action)null);
            popup.StartAnimation();
        }
        else
        {
            Debug.Log("BuySpellPopup not found!");
        }
    }
}
