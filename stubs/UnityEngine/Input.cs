// Stand-in for UnityEngine.Input (plain, not Unity): keys and mouse as the host sets them; "down"/"up" last one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        const int MouseButtons = 7;
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        static readonly bool[] mouseHeld = new bool[MouseButtons], mousePressed = new bool[MouseButtons], mouseReleased = new bool[MouseButtons];

        public static Vector3 mousePosition { get; private set; }

        public static bool anyKey
        {
            get { return held.Count > 0 || System.Array.IndexOf(mouseHeld, true) >= 0; }
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
        public static bool GetMouseButton(int button) { return Valid(button) && mouseHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return Valid(button) && mousePressed[button]; }
        public static bool GetMouseButtonUp(int button) { return Valid(button) && mouseReleased[button]; }

        static bool Valid(int button)
        {
            return button >= 0 && button < MouseButtons;
        }

        // Host side.
        public static void SetMousePosition(Vector3 position)
        {
            mousePosition = position;
        }

        public static void SetMouseButton(int button, bool down)
        {
            if (Valid(button) && mouseHeld[button] != down)
            {
                mouseHeld[button] = down;
                (down ? mousePressed : mouseReleased)[button] = true;
            }
        }

        public static void PressKey(KeyCode key)
        {
            if (held.Add(key))
            {
                pressed.Add(key);
            }
        }

        public static void ReleaseKey(KeyCode key)
        {
            if (held.Remove(key))
            {
                released.Add(key);
            }
        }

        internal static void EndFrame()
        {
            pressed.Clear();
            released.Clear();
            System.Array.Clear(mousePressed);
            System.Array.Clear(mouseReleased);
        }

        internal static void ResetState()
        {
            EndFrame();
            held.Clear();
            System.Array.Clear(mouseHeld);
            mousePosition = Vector3.zero;
        }
    }
}
