// Stand-in for UnityEngine's GUILayout (plain, not Unity): lays controls out in a column of 200x20 rows from the top; Button reports clicks like GUI.Button.
namespace UnityEngine
{
    public static class GUILayout
    {
        private const float RowHeight = 20f, RowWidth = 200f;
        private static float x, y;
        private static bool horizontal;

        internal static void ResetLayout()
        {
            x = 0f;
            y = 0f;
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

        public static void Space(float pixels)
        {
            if (horizontal)
            {
                x += pixels;
            }
            else
            {
                y += pixels;
            }
        }

        // Controls in a horizontal group sit side by side in one row.
        public static void BeginHorizontal()
        {
            horizontal = true;
            x = 0f;
        }

        public static void EndHorizontal()
        {
            horizontal = false;
            x = 0f;
            y += RowHeight;
        }

        private static Rect NextRect()
        {
            Rect rect = new Rect(x, y, RowWidth, RowHeight);
            if (horizontal)
            {
                x += RowWidth;
            }
            else
            {
                y += RowHeight;
            }
            return rect;
        }
    }
}
