using System;
using System.Collections.Generic;
using UnityEngine;

public class RateGamePopup : IngamePopup
{
    public static void ShowPopup() { }
}
