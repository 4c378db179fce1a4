// Stand-in for UnityEngine.Input (plain, not Unity): keys and mouse as the host sets them; "down"/"up" last one frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        static readonly bool[] mouseHeld = new bool[7], mousePressed = new bool[7];

        public static Vector3 mousePosition { get; private set; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
        public static bool GetMouseButton(int button) { return Valid(button) && mouseHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return Valid(button) && mousePressed[button]; }

        static bool Valid(int button)
        {
            return button >= 0 && button < mouseHeld.Length;
        }

        public static void SetMousePosition(Vector3 position)
        {
            mousePosition = position;
        }

        public static void SetMouseButton(int button, bool down)
        {
            if (Valid(button) && mouseHeld[button] != down)
            {
                mouseHeld[button] = down;
                mousePressed[button] |= down;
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
            Array.Clear(mousePressed);
        }

        internal static void ResetState()
        {
            EndFrame();
            held.Clear();
            Array.Clear(mouseHeld);
            mousePosition = Vector3.zero;
        }
    }
}
