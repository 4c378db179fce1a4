/*
 * Shows the payment error popup if its prefab exists; otherwise it logs a warning and returns
 * without showing anything.
 */
using UnityEngine;

public class PaymentErrorPopup : IngamePopup
{

    public static void ShowPopup()
    {
        if (!PrefabLibrary.PopupExists(typeof(PaymentErrorPopup)))
        {
            Debug.LogWarning("Popup not found: PaymentErrorPopup");
            return;
        }

        PaymentErrorPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(PaymentErrorPopup)) as PaymentErrorPopup;
        popup.StartAnimation();
    }
}
