// Stand-in for UnityEngine's GUILayout (plain, not Unity): lays controls out in 200x20 cells from the top; Button reports clicks like GUI.Button.
namespace UnityEngine;

public static class GUILayout
{
    static float x, y;
    static bool horizontal;

    internal static void ResetLayout()
    {
        x = y = 0f;
        horizontal = false;
    }

    public static bool Button(string text)
    {
        return GUI.Clicked(NextRect(), text);
    }

    public static void Label(string text)
    {
        NextRect();
    }

    public static void BeginHorizontal()
    {
        horizontal = true;
        x = 0f;
    }

    public static void EndHorizontal()
    {
        horizontal = false;
        x = 0f;
        y += 20f;
    }

    static Rect NextRect()
    {
        Rect rect = new Rect(x, y, 200f, 20f);
        if (horizontal)
        {
            x += 200f;
        }
        else
        {
            y += 20f;
        }
        return rect;
    }
}
