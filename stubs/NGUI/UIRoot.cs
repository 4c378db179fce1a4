// Stand-in for NGUI's UIRoot (small working replacement written from the game's calls): the UI's root with its design resolution.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualWidth = 1280;
    public int manualHeight = 720;
}
