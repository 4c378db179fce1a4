/*
 * Scene component holding the GUI camera, root and popup prefabs that GuiBase reads. Awake
 * registers it in GuiBase.GuiPrefabs and OnDestroy clears that reference, so the static side
 * searches the scene again next time. It also creates the block, ban and screenshot screens on
 * request and takes a screenshot on Scroll Lock.
 */
using UnityEngine;

public class GuiBasePrefabs : MonoBehaviour
{
    public Camera GuiCamera;
    public UIRoot uiRoot2D;

    public Screenshot screenShotPopupPrefab;
    public PreloadScreen preloadScreenPrefab;

    private Screenshot screenShotPopup;

    public GameObject houseAdsPrefabHorizontal;
    public GameObject houseAdsPrefabVertical;

	public PermanentBanScreen permanentBanScreenPrefab;

    public BlockScreen blockScreenPrefab;

    private BlockScreen blockScreen;

	public TextAnimation floatingTextRedPrefab;

	public TextAnimation floatingTextPrefab;

    #region SmallProgressBar
	public UIProgressBar smallProgressBarPrefab;

	internal UIProgressBar smallProgressBar;

	internal bool smallProgressBarShown = false;
	#endregion

	private void OnDestroy()
	{
	    GuiBase.GuiPrefabs = null;
	}

	internal void ManualAwake()
	{
        // Without a camera nothing is set up; GuiBase.GuiCamera then keeps returning null and
        // re-enters here on each access.
        if(GuiCamera == null) return;

        // Places the 2D root at a fixed far offset from the world origin.
        uiRoot2D.transform.localPosition = new Vector3(10000, 10000, 10000);
        GuiBase.ResetFloatingTextList();
        PreloadScreen.prefab = preloadScreenPrefab;
        GuiBase.GuiCamera = GuiCamera;
    }

    private void Awake()
    {
        GuiBase.GuiPrefabs = this;
        ManualAwake();
    }

    private void Update()
    {
        if (Utils.GetKeyDown(KeyCode.ScrollLock))
        {
            TakeScreenshot();
        }
    }
    #region Screen showers

    internal void SetBlockedScreen()
    {
        if (blockScreenPrefab != null)
        {
            // A previous block screen is only told to stop its animation before a new one replaces
            // the reference.
            if (blockScreen != null)
            {
                blockScreen.StopAnimation();
            }
            GameObject instance = Instantiate(blockScreenPrefab.gameObject);
            blockScreen = instance.GetComponent<BlockScreen>();
        }
    }

    internal void SetUnBlockedScreen()
    {
        if (blockScreen != null)
        {
            blockScreen.StopAnimation();
        }
    }

    internal void SetBanScreen()
    {
        if (permanentBanScreenPrefab != null)
        {
            NGUITools.AddChild(GuiBase.GetPopupParent(), permanentBanScreenPrefab.gameObject).GetComponent<PermanentBanScreen>();
        }
		else
		{
			// Without a ban prefab, the starring scene is loaded instead.
			The.scenesLogic.LoadStarring();
		}
    }
	
    #endregion

    internal void TakeScreenshot()
    {
        if (The.setup.allowScreenShots)
        {
            // The screenshot popup is created once under the popup root and reused; nothing
            // happens unless the setup allows screenshots.
            if(screenShotPopup == null)
            {
                screenShotPopup = NGUITools.AddChild(GuiBase.GetPopupParent(), screenShotPopupPrefab.gameObject).GetComponent<Screenshot>();
            }
            screenShotPopup.StartScreenshot();
            return;
        }
        return;
    }

    public void ManualUpdate()
    {
    }
}
