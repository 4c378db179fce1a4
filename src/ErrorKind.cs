/// <summary>
/// Ranks error severity from None through Debug and Warning to Fatal.
/// </summary>
public enum ErrorKind
{
    None,
    Debug,
    Warning,
    Error,
    Fatal
}
