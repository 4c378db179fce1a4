using System;
using System.Collections.Generic;
using UnityEngine;

public class GuiSettings
{
    public UIProgressBar smallProgressBarPrefab;
    public static GuiSettings GetInstance() { return default; }
}
