using UnityEngine;

/// <summary>
/// The house ad on screen; only one exists at a time (GuiBase.ShowBigHouseAds checks instance).
/// </summary>
public class VgInterstitialNGUI : MonoBehaviour
{
    public static VgInterstitialNGUI instance;

    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    /// <summary>
    /// The close button's click.
    /// </summary>
    public void Close()
    {
        Destroy(gameObject);
    }
}
