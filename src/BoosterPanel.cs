using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level's booster buttons: a button casts one booster from the player's stock, and is enabled only
/// while there is stock and the level can take the booster.
/// </summary>
public static class BoosterPanel
{
    private static readonly Dictionary<SpellKind, UIButton> buttons = new Dictionary<SpellKind, UIButton>();

    public static void Register(SpellKind spellKind, UIButton button)
    {
        buttons[spellKind] = button;
        EventDelegate.Set(button.onClick, () => GlobalLogic.UseBooster(spellKind));
        UpdateBoosterButton(spellKind);
    }

    public static void UpdateBoosterButton(SpellKind spellKind)
    {
        UIButton button;
        if (buttons.TryGetValue(spellKind, out button) && button != null && The.gameLogic != null)
        {
            UIUtils.SetEnabled(button, GlobalLogic.GetBoosterCount(spellKind) > 0 && The.gameLogic.IsSpellAvailable(spellKind));
        }
    }
}
