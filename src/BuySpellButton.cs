using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A booster with its ruby price; a click buys one, or opens the ruby shop when rubies are short.
/// </summary>
public class BuySpellButton : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel priceLabel;

    public void InitButton(SpellKind spellKind, Action onBuy)
    {
        int price = The.rubySetup.BoosterPrice;
        nameLabel.Localize(spellKind.ToString());
        priceLabel.text = price + " [ruby]";
        UIEventListener.Get(gameObject).onClick = delegate(GameObject go)
        {
            if (Integration.SpendRubies(price, TransactionType.BuyBooster))
            {
                GlobalLogic.AddBoosters(spellKind, 1);
                if (onBuy != null)
                {
                    onBuy();
                }
            }
            else
            {
                BuyScreenNew.ShowPopup(null);
            }
        };
    }
}
