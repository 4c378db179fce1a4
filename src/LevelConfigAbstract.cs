using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class LevelConfigAbstract : MonoBehaviour
{
    public int Index;
    public WinCondition WinCondition;
    public LevelRequirements GetRequirements() { return default; }
}
