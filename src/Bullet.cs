using System;
using System.Collections.Generic;
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public ColorKind Color { get; set; }
    public ItemKind Type { get; set; }
    public bool IsSpecial() { return default; }
    public void SetInitialPosition(int index) { }
    public void Launch() { }
}
