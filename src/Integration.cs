using System;
using System.Collections.Generic;
using UnityEngine;

public static class Integration
{
    public static void Init() { }
    public static bool ConvertRubies(int rubies) { return default; }
    public static bool ConvertRubiesToStars(int rubies) { return default; }
    public static bool ConvertRubiestoStarsWithBonus(int stars) { return default; }
}
