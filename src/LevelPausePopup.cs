/// <summary>
/// The pause popup of a level; CloseInstance closes the one shown.
/// </summary>
public class LevelPausePopup : IngamePopup
{
    private static LevelPausePopup instance;

    public static void CloseInstance()
    {
        if (instance != null)
        {
            instance.Close();
        }
    }

    protected override void AfterStartAnimation()
    {
        instance = this;
    }
}
