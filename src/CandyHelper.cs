/// <summary>
/// Answers candy questions for each item kind. Only Normal items have color, and every kind
/// measures one by one cell.
/// </summary>
internal class CandyHelper
{
    public static bool HasColor(ItemKind itemKind)
    {
        return itemKind == ItemKind.Normal;
    }

    public static void GetCandyDimensions(ItemKind itemKind, out int width, out int height)
    {
        width = 1;
        height = 1;
    }

    public static bool IsMultiCellCandy(ItemKind itemKind)
    {
        int width, height;
        GetCandyDimensions(itemKind, out width, out height);
        // Always false, because the dimensions are fixed at one cell.
        return width > 1 || height > 1;
    }

    public static string GetItemCountDescription(ItemCount item)
    {
        return string.Empty;
    }
}
