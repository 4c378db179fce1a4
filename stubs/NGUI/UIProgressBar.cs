// Stand-in for NGUI's UIProgressBar (small working replacement written from the game's calls): keeps its value.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public float value;
}
