using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelPausePopup : IngamePopup
{
    public static void CloseInstance() { }
}
