// Stand-in for NGUI's UIWidget (small working replacement written from the game's calls): size and colour of a UI element; draws nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;
    public Color color = Color.white;

    public float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }
}
