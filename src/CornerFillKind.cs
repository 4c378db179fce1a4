/// <summary>
/// Selects how corners are filled: Default, Random or Anternation.
/// </summary>
public enum CornerFillKind
{
    Default,
    Random,
    Anternation
}
