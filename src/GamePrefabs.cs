using System;
using System.Collections.Generic;
using UnityEngine;

public class GamePrefabs : MonoBehaviour
{
    public static GamePrefabs instance;
    public GameObject Aim;
    public GameObject AimBig;
    public GameObject[] Bullet;
    public GameObject Back;
    public GameObject GetPrefab(ItemKind itemKind, ColorKind color, bool forEditor) { return default; }
    // The overlay a cell kind draws over Back; Normal, the only kind, has none.
    public GameObject GetPrefab(CellKind cellKind, bool forEditor) { return null; }
}
