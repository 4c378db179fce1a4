/*
 * ShowPopup reuses the preloaded shop instance, records it as GuiBase.paymentWindow and keeps
 * onClose. When no prefab is registered it only logs, and onClose never runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ruby shop: its button buys rubies through the app store, then the popup waits for them.
/// </summary>
public class BuyScreenNew : IngamePopup
{
    public GameObject buyButton;

    public static void ShowPopup(Action onClose)
    {
        if (PrefabLibrary.PopupExists(typeof(BuyScreenNew)))
        {
            BuyScreenNew popup = PrefabLibrary.GetPreloadedPopup(typeof(BuyScreenNew)) as BuyScreenNew;
            GuiBase.paymentWindow = popup;
            popup.onClose = onClose;
            popup.StartAnimation();
        }
        else
        {
            Debug.Log("BuyScreenNew not found!");
        }
    }

    protected override void ManualStart()
    {
        UIEventListener.Get(buyButton).onClick = delegate(GameObject go)
        {
            Payments.Purchase(PurchaseKind.purchase_rubies);
            // Close fires onClose and may start the popup queue before WaitingRubyPopup opens.
            Close();
            if (PrefabLibrary.PopupExists(typeof(WaitingRubyPopup)))
            {
                WaitingRubyPopup.ShowPopup();
            }
        };
    }
}
