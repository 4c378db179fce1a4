// Stand-in for UnityEngine.Random (plain, not Unity): random numbers from System.Random, seedable by the host.
namespace UnityEngine;

public static class Random
{
    static System.Random generator = new System.Random();

    public static void InitState(int seed)
    {
        generator = new System.Random(seed);
    }

    public static float Range(float min, float max)
    {
        return min + (float)generator.NextDouble() * (max - min);
    }

    // max excluded; min when max <= min.
    public static int Range(int min, int max)
    {
        return max > min ? generator.Next(min, max) : min;
    }
}
