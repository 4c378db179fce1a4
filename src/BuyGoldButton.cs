using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A gold pack of BuyGoldBigScreenNew; a click buys it, or opens the ruby shop when rubies are short.
/// </summary>
public class BuyGoldButton : MonoBehaviour
{
    public void SetPack(BuyGoldBigScreenNew screen, GoldPackConfig pack)
    {
        UIEventListener.Get(gameObject).onClick = delegate(GameObject go)
        {
            if (Integration.SpendRubies(pack.Ruby, TransactionType.Exchange))
            {
                The.progress.AddGold(pack.Gold);
                if (screen.onConvert == null)
                {
                    string text = String.Format(Localization.Get("GotGold"), pack.Gold);
                    SmallItemPopup.ShowPopup(IconsHelper.Get(Icons.Gold, IconSize.Normal), text, screen.Close);
                }
                else
                {
                    screen.onConvert();
                    screen.Close();
                }
            }
            else
            {
                BuyScreenNew.ShowPopup(null);
            }
        };
    }
}
