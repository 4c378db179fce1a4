/*
 * Static hooks assigned from outside for platform events; each stays null until set, so invoking
 * one unset would throw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class IntegrationCallbacks
{
    public static IntegrationCallbacks.ShowPopupAction ShowPopup;
    public static Action OnProgressReady;
    public static Action<string> OnLoginFailed;
    public static Action<string> OnConnectionFailed;
    public static Action OnRubiesChanged;
    public static Action OnLoadFromBackup;
    public static Action OnFriendsReceived;
    public static Action OnPaymentSystemInit;
    public static Action ShowGiftsAndBonusesPopup;
    public delegate void ShowPopupAction(PopupKind kind);
}
