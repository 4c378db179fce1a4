/// <summary>
/// The level editor's tool modes.
/// </summary>
public enum LevelEditorMode
{
    Palette,
    Shift,
    Options,
    Special
}
