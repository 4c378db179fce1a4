using System;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Utils
{
    /// <summary>
    /// Turns each \uXXXX escape that EncodeNonAsciiCharacters wrote back into its character.
    /// </summary>
    public static string DecodeEncodedNonAsciiCharacters(string value)
    {
        if (value == null) return null;
        return Regex.Replace(value, @"\\u(?<Value>[a-fA-F0-9]{4})",
            m => ((char)int.Parse(m.Groups["Value"].Value, System.Globalization.NumberStyles.HexNumber)).ToString());
    }

    /// <summary>
    /// Escapes every character above ASCII as \uXXXX, so stored names stay plain ASCII.
    /// </summary>
    public static string EncodeNonAsciiCharacters(string value)
    {
        if (value == null) return null;
        StringBuilder sb = new StringBuilder();
        foreach (char c in value)
        {
            if (c > 127) sb.Append("\\u").Append(((int)c).ToString("x4"));
            else sb.Append(c);
        }
        return sb.ToString();
    }

    /// <summary>
    /// The key went down this frame with exactly these modifiers: Ctrl held unless noCtrl, Shift held when
    /// shift. So F11, Ctrl+Shift+F11 (noCtrl false) and Shift+F11 are three different keys.
    /// </summary>
    public static bool GetKeyDown(KeyCode key, bool noCtrl = true, bool shift = false)
    {
        bool ctrlHeld = Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl);
        bool shiftHeld = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);
        return Input.GetKeyDown(key) && ctrlHeld == !noCtrl && shiftHeld == shift;
    }

    public static void OpenURL(string url)
    {
        Application.OpenURL(url);
    }

    public static void SetTimeScale(float timeScale)
    {
        Time.timeScale = timeScale;
    }
}
