using System;
using System.Collections.Generic;
using UnityEngine;

public class GameUpdate
{
    public List<GameStat> stats;
}
