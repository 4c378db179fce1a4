/*
 * Localize sets a label's text to Localization.Get for the given key.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class UILabelExtensions
{
    public static void Localize(this UILabel label, string key)
    {
        label.text = Localization.Get(key);
    }
}
