using System;
using System.Collections.Generic;
using UnityEngine;

public class Timer
{
    public Timer(float seconds) { }
    public bool IsEnded() { return default; }
}
