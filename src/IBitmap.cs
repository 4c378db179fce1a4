/// <summary>
/// This is a read-only grid of on/off cells. x indexes columns and y indexes rows.
/// </summary>
public interface IBitmap
{
    int Width { get; }
    int Height { get; }

    /// <param name="x">0..Width-1</param>
    /// <param name="y">0..Height-1</param>
    bool this[int x, int y] { get; }
}
