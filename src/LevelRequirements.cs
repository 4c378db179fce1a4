using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelRequirements
{
    public bool IsKeys() { return default; }
}
