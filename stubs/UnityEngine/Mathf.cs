// Stand-in for UnityEngine.Mathf (plain, not Unity): float maths helpers.
using System;

namespace UnityEngine;

public struct Mathf
{
    public const float Deg2Rad = (float)Math.PI / 180f;
    public const float Rad2Deg = 57.29578f;

    public static float Abs(float f) { return Math.Abs(f); }
    /// <summary>
    /// Unity also has params overloads of Min and Max that take many values; only the two-value
    /// forms exist here.
    /// </summary>
    public static float Min(float a, float b) { return a < b ? a : b; }
    public static int Min(int a, int b) { return a < b ? a : b; }
    public static float Max(float a, float b) { return a > b ? a : b; }
    public static int Max(int a, int b) { return a > b ? a : b; }
    public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
    public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
    public static float Log(float f, float p) { return (float)Math.Log(f, p); }
    public static float Ceil(float f) { return (float)Math.Ceiling(f); }
    public static float Floor(float f) { return (float)Math.Floor(f); }

    // Halves round to even, as in Unity.
    public static int RoundToInt(float f) { return (int)Math.Round(f); }

    public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
    public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
    public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
}
