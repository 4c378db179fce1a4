/*
 * Offers a spell before a loss. It configures the spell popup with the spell kind, close callback,
 * level and loss reason, and forces instantCast. Without the prefab it falls back to the plain
 * spell popup.
 */
using System;
using UnityEngine;

public class PreLoseSpellPopup : SpellPopup
{
    public UILabel loseTextLabel;

    public static bool PopupExists()
    {
        return PrefabLibrary.PopupExists(typeof(PreLoseSpellPopup));
    }

    public static void ShowPopup(LostCondition lostCondition, SpellKind spellKind, bool castDialogAfterBuy = true, Action onClose = null)
    {
        if (PopupExists())
        {
            PreLoseSpellPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(PreLoseSpellPopup)) as PreLoseSpellPopup;
            popup.SetSpellKind(spellKind);
            popup.onClose = onClose;
            // Every setting is applied before StartAnimation, so the popup opens already
            // configured.
            popup.castDialogAfterBuy = castDialogAfterBuy;
            popup.SetLevel(The.levelAbstract);
            popup.instantCast = true;
            popup.SetLostCondition(lostCondition);
            popup.StartAnimation();
        }
        else
        {
            Debug.LogWarning("No PRELOSE SPELL POPUP found! - showing default spell popup");
            SpellPopup.ShowPopup(spellKind, onClose, false, false, castDialogAfterBuy, false, false);
        }
    }

    internal void SetLostCondition(LostCondition lostCondition)
    {
        // loseTextLabel is optional; its text is looked up using the name of the lostCondition
        // enum value as the key.
        if (loseTextLabel != null)
        {
            loseTextLabel.text = Localization.Get(lostCondition.ToString());
        }
    }
}
