using System;
using System.Collections.Generic;
using UnityEngine;

public class GoldPackConfig
{
    public int Gold;
    public int Ruby;
    public int GetBonusGold() { return default; }
}
