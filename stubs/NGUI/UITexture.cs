// Stand-in for NGUI's UITexture (small working replacement written from the game's calls): a widget that keeps its texture.
using UnityEngine;

public class UITexture : UIWidget
{
    public Texture mainTexture;
}
