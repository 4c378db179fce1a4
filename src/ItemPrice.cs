/// <summary>
/// What a purchase gives: its rubies plus the bonus rubies.
/// </summary>
public class ItemPrice
{
    public int baseRubies;
    public int bonusRubies;
}
