using System;
using System.Collections.Generic;
using UnityEngine;

public class LifePopup : IngamePopup
{
    public static void ShowPopup() { }
}
