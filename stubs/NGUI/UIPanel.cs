// Stand-in for NGUI's UIPanel (small working replacement written from the game's calls): keeps the alpha of a group of widgets.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
}
