using System;
using System.Collections.Generic;
using UnityEngine;

public class BuyGoldButton : MonoBehaviour
{
    public void SetPack(BuyGoldBigScreenNew screen, GoldPackConfig pack) { }
}
