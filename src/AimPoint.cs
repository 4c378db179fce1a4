using System;
using System.Collections.Generic;
using UnityEngine;

public class AimPoint
{
    public GameObject aim;
    public SpriteRenderer renderer;
    public bool enabled;
    public void CheckEnabled() { }
}
