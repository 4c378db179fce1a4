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
    public GameObject GetPrefab(CellKind cellKind, bool forEditor) { return default; }
}
