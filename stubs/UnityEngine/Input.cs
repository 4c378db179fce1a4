// Stand-in for UnityEngine.Input and KeyCode (plain, not Unity): keys and mouse as the host sets them.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public static class Input
{
    static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
    static readonly bool[] mouseHeld = new bool[7], mousePressed = new bool[7];

    /// <summary>
    /// This value stays where the host last set it, and is zero after a reset; Unity reads it from
    /// the device.
    /// </summary>
    public static Vector3 mousePosition { get; private set; }

    public static bool GetKey(KeyCode key) { return held.Contains(key); }
    public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
    public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
    public static bool GetMouseButton(int button) { return Valid(button) && mouseHeld[button]; }
    /// <summary>
    /// There is no GetMouseButtonUp, unlike Unity, and mouse releases are never recorded.
    /// </summary>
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

public enum KeyCode
{
    None = 0,
    Return = 13,
    Escape = 27,
    Space = 32,
    Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
    A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
    KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
    F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
    ScrollLock = 302,
    RightShift = 303,
    LeftShift = 304,
    RightControl = 305,
    LeftControl = 306,
    RightAlt = 307,
    LeftAlt = 308,
}
