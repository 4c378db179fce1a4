/// <summary>
/// Terrain edge directions, fill modes, loop modes and a path-rebuild interface.
/// </summary>
public enum Ferr2DT_TerrainDirection
{
    Top,
    Left,
    Right,
    Bottom,
    /// <summary>
    /// Kept apart from the edge values 0 to 3.
    /// </summary>
    None = 100
}

public enum Ferr2DT_FillMode
{
    Closed,
    Skirt,
    None,
    InvertedClosed,
    FillOnlyClosed,
    FillOnlySkirt
}

public interface Ferr2D_IPath
{
    void RecreatePath(bool aFullRebuild);
}

public enum Ferr2D_LoopMode
{
    Stop,
    Loop,
    Next
}
