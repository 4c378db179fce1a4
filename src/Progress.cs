using System;
using System.Collections.Generic;
using UnityEngine;

public class Progress
{
    public static Progress CreateDefaultSave() { return default; }
    public int GetCurrentGold() { return default; }
}
