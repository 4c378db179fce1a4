/// <summary>
/// Music track kinds; only the in-game one.
/// </summary>
public enum MusicTrackKind
{
    InGame
}
