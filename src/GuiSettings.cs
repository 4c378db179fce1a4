/// <summary>
/// The game's GUI settings, one instance for every scene.
/// </summary>
public class GuiSettings
{
    private static readonly GuiSettings instance = new GuiSettings();

    public UIProgressBar smallProgressBarPrefab;

    public static GuiSettings GetInstance()
    {
        return instance;
    }
}
