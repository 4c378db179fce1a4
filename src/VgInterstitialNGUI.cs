using System;
using System.Collections.Generic;
using UnityEngine;

public class VgInterstitialNGUI : MonoBehaviour
{
    public static VgInterstitialNGUI instance;
}
