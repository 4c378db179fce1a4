using System;
using System.Collections.Generic;
using UnityEngine;

public class BaseColorCandy : CandyObject
{
    public bool CanBurn() { return default; }
    public bool FitColor(ColorKind color) { return default; }
}
