using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One dot of the aim line; enabled is what the aim wants, CheckEnabled shows or hides the dot to match.
/// </summary>
public class AimPoint
{
    public GameObject aim;
    public SpriteRenderer renderer;
    public bool enabled;

    public void CheckEnabled()
    {
        if (aim.activeSelf != enabled)
        {
            aim.SetActive(enabled);
        }
    }
}
