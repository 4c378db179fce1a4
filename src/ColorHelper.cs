/// <summary>
/// Extension that checks whether a color kind's value is at or below ColorKind._6.
/// </summary>
public static class ColorHelper
{
    private static ColorKind lastAvailableColor = ColorKind._6;

    public static bool Available(this ColorKind color)
    {
        return (int)color <= (int)lastAvailableColor;
    }
}
