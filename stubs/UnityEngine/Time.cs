// Stand-in for UnityEngine.Time (plain, not Unity): game time, advanced by Host.Frame.
namespace UnityEngine;

/// <summary>
/// Unlike Unity, which caps deltaTime at maximumDeltaTime, Advance applies any step in full.
/// </summary>
public static class Time
{
    static float scale = 1f;

    public static float deltaTime { get; private set; }
    public static float unscaledDeltaTime { get; private set; }
    public static float time { get; private set; }

    public static float timeScale
    {
        get { return scale; }
        set { scale = value < 0f ? 0f : value; }
    }

    internal static void Advance(float realDelta)
    {
        unscaledDeltaTime = realDelta;
        deltaTime = realDelta * scale;
        time += deltaTime;
    }

    internal static void ResetState()
    {
        deltaTime = unscaledDeltaTime = time = 0f;
        scale = 1f;
    }
}
