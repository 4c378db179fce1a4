using System;
using System.Collections.Generic;
using UnityEngine;

public class GameGui : MonoBehaviour
{
    public static GameGui instance;
    public void SetWinCondition(WinCondition winCondition) { }
    public void Sync() { }
    public void StartPinball() { }
    public void SyncStarCount(Cell cell) { }
}
