// Stand-in for UnityEngine's GUILayout (plain, not Unity): lays controls out in a column of 200x20 rows from the top; Button reports clicks like GUI.Button.
namespace UnityEngine;

public static class GUILayout
{
    internal static float y;

    public static bool Button(string text)
    {
        return GUI.Clicked(NextRect(), text);
    }

    public static void Label(string text)
    {
        NextRect();
    }

    static Rect NextRect()
    {
        Rect rect = new Rect(0f, y, 200f, 20f);
        y += 20f;
        return rect;
    }
}
