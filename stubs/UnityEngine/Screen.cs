// Stand-in for UnityEngine.Screen (plain, not Unity): the screen size in pixels, 1280x720 unless the host sets it.
namespace UnityEngine;

public static class Screen
{
    public static int width { get; private set; } = 1280;
    public static int height { get; private set; } = 720;

    public static void SetResolution(int w, int h)
    {
        width = w;
        height = h;
    }
}
