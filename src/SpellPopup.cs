using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Offers one booster. Its cast button casts one from the player's stock, then closes the popup
/// (instantCast) or shows what is left; with none in stock it opens the booster shop when castDialogAfterBuy.
/// </summary>
public class SpellPopup : TextPopup
{
    public bool castDialogAfterBuy;
    public bool instantCast;
    public UIButton castButton;

    private SpellKind spellKind;
    private LevelConfigAbstract level;

    public void SetSpellKind(SpellKind spellKind)
    {
        this.spellKind = spellKind;
    }

    public void SetLevel(LevelConfigAbstract level)
    {
        this.level = level;
    }

    /// <summary>
    /// onClose runs when the popup is closed, or at once without the prefab.
    /// </summary>
    public static void ShowPopup(SpellKind spellKind, Action onClose, bool a, bool b, bool castDialogAfterBuy, bool c, bool d)
    {
        SpellPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(SpellPopup)) as SpellPopup;
        if (popup == null)
        {
            if (onClose != null) onClose();
            return;
        }
        popup.SetSpellKind(spellKind);
        popup.SetLevel(The.levelAbstract);
        popup.castDialogAfterBuy = castDialogAfterBuy;
        popup.onClose = onClose;
        popup.StartAnimation();
    }

    protected override void AfterStartAnimation()
    {
        EventDelegate.Set(castButton.onClick, Cast);
        EventDelegate.Set(closeButton.onClick, Close);
        Refresh();
    }

    private void Refresh()
    {
        int count = GlobalLogic.GetBoosterCount(spellKind);
        textLabel.text = "Level " + level.Index + ": " + Localization.Get(spellKind.ToString()) + " " + string.Format(Localization.Get("BOOSTERS_LEFT"), count);
        UIUtils.SetEnabled(castButton, count > 0 || castDialogAfterBuy);
        Debug.Log(textLabel.text);
    }

    private void Cast()
    {
        if (GlobalLogic.UseBooster(spellKind))
        {
            if (instantCast) Close();
            else Refresh();
        }
        else if (castDialogAfterBuy)
        {
            BuySpellPopup.ShowPopup(spellKind, castDialogAfterBuy);
        }
    }
}
