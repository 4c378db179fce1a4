using System;
using System.Collections.Generic;
using UnityEngine;

public class BuyScreenNew : IngamePopup
{
    public static void ShowPopup(Action onClose) { }
}
