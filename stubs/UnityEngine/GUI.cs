// Stand-in for UnityEngine's GUI (plain, not Unity): draws nothing; Button reports a click the host delivered by position or label.
using System.Collections.Generic;

namespace UnityEngine;

/// <summary>
/// Draws nothing, unlike Unity; Button is true only for a click the host queued with Click or
/// ClickButton, matched by label or by position inside the innermost scroll view, once each.
/// </summary>
public static class GUI
{
    static Vector2? clickPosition;
    static string clickLabel;
    // Open scroll views: content origin and visible rect, on screen.
    static readonly Stack<(Vector2 origin, Rect clip)> scrolls = new Stack<(Vector2, Rect)>();

    public static Color backgroundColor { get; set; } = Color.white;
    public static Matrix4x4 matrix { get; set; }

    // Host: the next Button at this position reports true, once.
    public static void Click(Vector2 position)
    {
        clickPosition = position;
    }

    // Host: the next Button with this text reports true, once.
    public static void ClickButton(string label)
    {
        clickLabel = label;
    }

    internal static void ResetState()
    {
        EndFrame();
        backgroundColor = Color.white;
        matrix = default;
        BeginFrame();
    }

    internal static void BeginFrame()
    {
        scrolls.Clear();
        GUILayout.ResetLayout();
    }

    internal static void EndFrame()
    {
        clickPosition = null;
        clickLabel = null;
    }

    public static void Label(Rect position, GUIContent content)
    {
    }

    public static bool Button(Rect position, string text)
    {
        return Clicked(position, text);
    }

    public static bool Button(Rect position, GUIContent content)
    {
        return Clicked(position, content?.text);
    }

    public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
    {
        Vector2 outer = scrolls.Count > 0 ? scrolls.Peek().origin : Vector2.zero;
        Rect clip = new Rect(outer.x + position.x, outer.y + position.y, position.width, position.height);
        scrolls.Push((new Vector2(clip.x - scrollPosition.x, clip.y - scrollPosition.y), clip));
        // Unlike Unity, the scroll position comes back unchanged.
        return scrollPosition;
    }

    public static void EndScrollView()
    {
        if (scrolls.Count > 0)
        {
            scrolls.Pop();
        }
    }

    internal static bool Clicked(Rect position, string text)
    {
        if (clickLabel != null && text == clickLabel)
        {
            clickLabel = null;
            return true;
        }
        if (clickPosition == null)
        {
            return false;
        }
        Vector2 p = clickPosition.Value;
        if (scrolls.Count > 0)
        {
            var (origin, clip) = scrolls.Peek();
            if (!clip.Contains(p))
            {
                return false;
            }
            p = p - origin;
        }
        if (!position.Contains(p))
        {
            return false;
        }
        clickPosition = null;
        return true;
    }
}
