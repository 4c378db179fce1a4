// Stand-in for NGUI's UISprite (small working replacement written from the game's calls): a widget that keeps its sprite name.
public class UISprite : UIWidget
{
    public string spriteName;
}
