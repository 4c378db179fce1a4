using System;
using System.Collections.Generic;
using UnityEngine;
using Boomlagoon.JSON;

public class GameStat
{
    public JsonObject SerializeJson() { return default; }
}
