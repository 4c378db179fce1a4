using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The board's prefabs: the aim dots, a bullet per colour (by ColorKind), and a candy per item kind and
/// colour with its plain look for the editor. An item of ColorKind.Random serves every colour.
/// </summary>
public class GamePrefabs : MonoBehaviour
{
    [Serializable]
    public class Item
    {
        public ItemKind kind;
        public ColorKind color;
        public GameObject prefab;
        public GameObject editorPrefab;
    }

    public static GamePrefabs instance;
    public GameObject Aim;
    public GameObject AimBig;
    public GameObject[] Bullet;
    public GameObject Back;
    public List<Item> items = new List<Item>();

    private void Awake()
    {
        instance = this;
    }

    public GameObject GetPrefab(ItemKind itemKind, ColorKind color, bool forEditor)
    {
        Item item = items.Find(i => i.kind == itemKind && (i.color == color || i.color == ColorKind.Random));
        if (item != null) return forEditor ? item.editorPrefab : item.prefab;
        // An empty cell has no candy to show.
        if (itemKind != ItemKind.None) Debug.LogError("No prefab for " + itemKind + " " + color);
        return null;
    }

    // The overlay a cell kind draws over Back; Normal, the only kind, has none.
    public GameObject GetPrefab(CellKind cellKind, bool forEditor) { return null; }
}
