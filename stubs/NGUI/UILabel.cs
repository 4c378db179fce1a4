// Stand-in for NGUI's UILabel (small working replacement written from the game's calls): a widget that keeps its text.
public class UILabel : UIWidget
{
    public string text { get; set; }
    public int fontSize = 20;
}
