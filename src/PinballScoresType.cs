/// <summary>
/// Kinds of pinball scoring events.
/// </summary>
public enum PinballScoresType
{
    Pulkis,
    SideBump,
    MiddleBox,
    BlueArrowBottom,
    BottomBorder,
    SideHole,
    BlueLED
}
