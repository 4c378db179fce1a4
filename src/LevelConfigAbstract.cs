/*
 * Base level component with an index, a win condition and requirements; GetRequirements returns
 * the field itself, not a copy.
 */
using System;
using UnityEngine;

public abstract class LevelConfigAbstract : MonoBehaviour
{
    public int Index;
    public WinCondition WinCondition;
    public LevelRequirements requirements = new LevelRequirements();

    public LevelRequirements GetRequirements()
    {
        return requirements;
    }
}
