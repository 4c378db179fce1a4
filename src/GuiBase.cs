/*
 * Static hub for the NGUI layer. It finds the scene's GuiBasePrefabs and GUI camera lazily,
 * converts positions between the main and GUI cameras, queues popups and pools floating texts. It
 * also drives a shared small progress bar and routes gift, unlock and purchase flows to their
 * popups. resizeKoef, set by UpdateResizeKoef, is shared by the IMGUI matrix, the root size
 * getters and the viewport conversions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuiBase
{
    private static Camera guiCamera;
    /// <summary>
    /// Uniform scale of the screen over the UIRoot's manual size; it stays 1 until UpdateResizeKoef
    /// runs.
    /// </summary>
    private static float resizeKoef = 1f;
    public static float mainCameraHeight = 1f;
    public static ScreenManager screenManager;
    
    internal bool pauseOnNGui = true;
    
    /// <summary>
    /// Pending popup actions in arrival order; the head stays in the list while it runs and is
    /// removed afterwards.
    /// </summary>
    private static List<Action> PopupQueue = new List<Action>();
    private static GuiBasePrefabs guiPrefabs;
    
    internal static DifficultySelectorPopup DifficultySelectorPopup;
    internal static BuyScreenNew paymentWindow;

	public static List<IResourcesListener> ResourceListeners = new List<IResourcesListener>();

    /// <summary>
    /// Runs before the first use of GuiBase and hooks ShowPopup(PopupKind) into
    /// IntegrationCallbacks, so integration code can open these popups by kind.
    /// </summary>
    static GuiBase()
    {
        IntegrationCallbacks.ShowPopup = new IntegrationCallbacks.ShowPopupAction(ShowPopup);
    }

	public static Camera GuiCamera
    {
        get
        {
            // A null camera with a known prefabs component reruns ManualAwake, which assigns
            // guiCamera only if that component has its own camera set; otherwise null is returned.
            if (guiCamera == null && GuiPrefabs != null)
            {
                GuiPrefabs.ManualAwake();
            }
            return guiCamera;
        }
        set { guiCamera = value; }
    }

    public static UIRoot UIRoot2D
    {
        get { return GuiPrefabs != null ? GuiPrefabs.uiRoot2D : null; }
    }

	public static bool ShowShortcuts
	{
		get { return Prefs.GetInt(PrefsKind.ShowShortcuts, 1) != 0; }
		set
		{
			Prefs.SetInt(PrefsKind.ShowShortcuts, value ? 1 : 0);
			Prefs.Save();
		}
	}

    public static void CheckOrAddUIRoot()
    {
        List<UIRoot> uiRootList = new List<UIRoot>();
        foreach (UIRoot root in UnityEngine.Object.FindObjectsOfType(typeof(UIRoot)))
        {
            uiRootList.Add(root);
        }
        // A new root is loaded from Resources and named only when the scene holds no UIRoot at
        // all.
        if (uiRootList.Count == 0)
        {
            NGUITools.AddChild(null, Resources.Load("ui/UIRoot") as GameObject).transform.name = "!UIRoot";
        }
    }

    public static GuiBasePrefabs GuiPrefabs
    {
        get
        {
            if (guiPrefabs == null)
            {
                // Searches only while the cache is empty, and with several instances the last one
                // returned wins; GuiBasePrefabs.OnDestroy clears the cache.
                foreach (GuiBasePrefabs prefab in UnityEngine.Object.FindObjectsOfType(typeof(GuiBasePrefabs)))
                {
                    GuiPrefabs = prefab;
                }
            }
            return guiPrefabs;
        }
        set { guiPrefabs = value; }
    }

	public static List<GiftType> shownGiftPopupsList = new List<GiftType>();
    
    private void Awake()
    {
        ResizeScreen();
    }

    public static void ResizeScreen()
    {
        if (screenManager != null)
        {
            screenManager.ResizeScreen();
        }
        else
        {
            UpdateResizeKoef();
        }
    }

    public static void UpdateResizeKoef()
    {
        float minimalWidth = GetMinimalWidth();
        float minimalHeight = GetMinimalHeight();
        // Takes the smaller ratio so the manual UI size fits on both axes; e.g. a 1024x768 root on
        // a 2048x1152 screen gives min(2, 1.5) = 1.5.
        resizeKoef = Math.Min(Screen.width / minimalWidth, Screen.height / minimalHeight);
    }

    public static void AddPopupQueue(Action showPopupAction)
    {
        if (showPopupAction != null)
        {
            PopupQueue.Add(showPopupAction);
        }
        // Starts only when the queue holds just one action and no in-game popup is open; while a
        // head action runs it is still listed, so Count is at least 2 and nothing starts twice.
        if (PopupQueue != null && PopupQueue.Count == 1 && !IngamePopup.PopupsShown())
        {
            RunPopupQueue();
        }
    }

    public static void RunPopupQueue()
    {
        if (PopupQueue != null && PopupQueue.Count > 0)
        {
            PopupQueue[0]();
            PopupQueue.RemoveAt(0);
        }
    }

    /// <summary>
    /// Local gui coordinates is not resized, and even if all ui are in 768 pixels we can resize it
    /// </summary>
    public static void SetGuiMatrix()
    {
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeKoef, resizeKoef, 1f));
    }

    #region Screen manager redirecton methods

    public static void SetBlockedScreen()
    {
        guiPrefabs.SetBlockedScreen();
    }

    public static void SetUnBlockedScreen()
    {
        guiPrefabs.SetUnBlockedScreen();
    }

    public static void SetBanScreen()
    {
        guiPrefabs.SetBanScreen();
    }

    #endregion

    public static void TakeScreenshot()
    {
        guiPrefabs.TakeScreenshot();
    }

    /// <summary>
    /// Picks a popup by unlock state: the difficulty selector when campaign and level are open, an
    /// unlock popup that retries this method once access is granted, or an informational popup when
    /// locked.
    /// </summary>
    public static void TryShowDifficultySelectorPopup(CampaignLevelIndex campaignLevelIndex, bool loadMenuOnCancel = false)
	{
	    Campaign currentCampaign = campaignLevelIndex.campaign;
        LevelConfigAbstract currentLevelConfig = The.campaigns.GetLevelByIndex(currentCampaign, campaignLevelIndex.levelIndex);

        // Without real campaigns on the world map the index is remapped; a null result leaves the
        // level config null and falls through to the next-campaign screen.
        if (currentLevelConfig == null && !The.setup.hasRealCampaignsOnWorldMap)
        {
            campaignLevelIndex = CampaignLevelIndex.ConstructCorrectLevelIndex(campaignLevelIndex.campaign,
                campaignLevelIndex.levelIndex);
            if (campaignLevelIndex != null)
            {
                currentCampaign = campaignLevelIndex.campaign;
                currentLevelConfig = The.campaigns.GetLevelByIndex(currentCampaign, campaignLevelIndex.levelIndex);
            }
        }

        Action onCancel = null;
	    if (loadMenuOnCancel) 
	    {
	        onCancel = The.scenesLogic.LoadWorldMapSceneOrMenu;
	    }

	    if (currentLevelConfig == null)
	    {
             // With no level to open, the campaign after the current one is offered instead.
             Campaign nextCampaign = The.campaignSetup.GetNextCampaign(currentCampaign);
             CampaignSelectionScreen.ShowPopup(nextCampaign, null, onCancel);
            return;
	    }
        UnlockState campaignUnlockState = ProgressLogic.GetCampaignUnlockState(currentCampaign);
        switch (campaignUnlockState)
        {
            case UnlockState.Unlocked:
                UnlockState levelUnlockState = ProgressLogic.GetLevelUnlockState(currentLevelConfig);
                switch (levelUnlockState)
                {
                    case UnlockState.Unlocked:
                    case UnlockState.RequirementsMetUnlocked:
                        global::DifficultySelectorPopup.ShowPopup(currentLevelConfig, onCancel);
                        break;
                    case UnlockState.RequirementsNotMet:
                    case UnlockState.RequirementsMet:
                        // Rechecks after the unlock popup and recurses with the same arguments
                        // only if the level has left both requirement states.
                        Action onUnlock = () =>
                        {
                            UnlockState lvlUnlockState =
                                ProgressLogic.GetLevelUnlockState(currentLevelConfig);
                            bool nowhaveAccess = lvlUnlockState != UnlockState.RequirementsNotMet &&
                                                 lvlUnlockState != UnlockState.RequirementsMet;
                            if (nowhaveAccess)
                            {
                                TryShowDifficultySelectorPopup(campaignLevelIndex, loadMenuOnCancel);
                            }
                        };
                        LevelUnlockPopup.ShowPopup(currentLevelConfig, onUnlock, onCancel);
                        break;
                    case UnlockState.Locked:
                        ConfirmPopup.ShowPopup("Level " + currentLevelConfig.Index + " -> locked", null);
                        break;
                }
                break;
            case UnlockState.RequirementsNotMet:
                // The campaign popup's callback reopens this method only once the campaign reports
                // unlocked.
                CampaignUnlockPopup.ShowPopup(currentCampaign, () =>
                {
                    if (ProgressLogic.IsCampaignUnlocked(currentCampaign))
                    {
                        TryShowDifficultySelectorPopup(campaignLevelIndex, loadMenuOnCancel);
                    }
                }, onCancel);
                break;
            case UnlockState.Locked:
                string progressInfo = string.Empty;
                CampaignProgress campaignProgress = ProgressLogic.GetCampaignProgress(currentCampaign);
                // Builds a status line from the highest unlocked level index, or a fixed note when
                // the campaign has no progress record.
                if (campaignProgress != null)
                {
                    progressInfo = "Max level index: " + campaignProgress.maxUnlockedLevelIndex;
                }
                else
                {
                    progressInfo = "No progress for campaign";
                }
                SmallItemPopup.ShowPopup(IconsHelper.Get(Icons.Warning), null, "Campaign " + currentCampaign + " is locked: " + progressInfo, "Play other campaign", onCancel);
                break;
        }
	}

    public static void ShowLifeAndVipPopup()
    {
        // Checks in order: premium accounts get an already-VIP notice, players below the life cap
        // get a life offer, and players at full lives get the VIP offer.
        if (Wealth.IsPremiumAccount())
        {
            SmallItemPopup.ShowPopup(IconsHelper.Get(Icons.VIP), Localization.Get("AlreadyVip"), null);
        }
        else if (The.rubySetup.MaxLives > Wealth.Get(WealthType.LIVES))
        {
            if (The.config.HasFlag(Flag.VIP_ENABLED) && LifeAndPremiumPopup.PopupExists())
            {
                LifeAndPremiumPopup.ShowPopup();
            }
            else
            {
                LifePopup.ShowPopup();
            }
        }
        else
        {
            VipPopup.ShowPopup(true);
        }
    }

    #region Resource listeners

    public static void AddResourceListener(IResourcesListener resourcesListener)
    {
        ResourceListeners.Add(resourcesListener);
    }

    public static void RemoveResourceListener(IResourcesListener resourcesListener)
    {
        ResourceListeners.Remove(resourcesListener);
    }

    public static void UpdateResourceListeners(ResourceType resourceType, string comment)
    {
        // Iterates a copy so listeners may add or remove themselves inside UpdateResources without
        // breaking the loop.
        List<IResourcesListener> listeners = new List<IResourcesListener>(ResourceListeners);
        foreach (IResourcesListener listener in listeners)
        {
            if (listener.GetResourceType() == resourceType)
            {
                listener.UpdateResources();
            }
        }
    }

    public static void UpdateAllResourceListeners()
    {
        List<IResourcesListener> listeners = new List<IResourcesListener>(ResourceListeners);
        foreach (IResourcesListener listener in listeners)
        {
            listener.UpdateResources();
        }
    }

    #endregion

    #region Floatings

    public static TextAnimation SpawnBigText(string text, Action onFinishAction = null, float animDuration = 1.3f)
    {
        try
        {
            // Only one big text exists at a time; a call while one is animating returns null, and
            // the flag is cleared on finish or when setup throws.
            if (!bigTextSpawned)
            {
                bigTextSpawned = true;
                TextAnimation floatingText = NGUITools.AddChild(GetPopupParent(), guiPrefabs.floatingTextRedPrefab.gameObject).GetComponent<TextAnimation>();
                floatingText.transform.localPosition = Vector3.zero;
                floatingText.StartAnimation(true);
                floatingText.animDuration = animDuration;
                floatingText.SetText(text);

                // The finish callback clears the flag before running the caller's action, so that
                // action may spawn the next big text.
                floatingText.onFinished = () =>
                    {
                        bigTextSpawned = false;
                        if (onFinishAction != null)
                        {
                            onFinishAction();
                        }
                    };

                return floatingText;
            }
        }
        catch (Exception e)
        {
            bigTextSpawned = false;
            Debug.LogError(e);
        }

        return null;
    } 

    public static TextAnimation SpawnColoredText(Vector3 spawnPosition, int resources, int color, int multiplier = 1)
    {
        var text = GetFloatingText();
        text.SetPosition(spawnPosition);
        text.SetColor(color);
        text.StartAnimation(false);
        if (multiplier <= 1)
        {
            text.SetText(resources.ToString());
        }
        else
        {
            // Multipliers above 1 append an NGUI color-tagged suffix; e.g. resources 50 with
            // multiplier 3 shows 50 followed by x3 in the tag color.
            text.SetText(resources + " [ffffffaa]x" + multiplier + "[-]");
        }
        return text;
    } 

    private static TextAnimation GetFloatingText()
    {
        // Up to 24 texts are created and kept, then the oldest is reused.
        int count = 24;

        if (floatingTextList.Count < count)
        {
            TextAnimation newText = NGUITools.AddChild(GetPopupParent(), guiPrefabs.floatingTextPrefab.gameObject).GetComponent<TextAnimation>();
	        floatingTextList.Add (newText);
            return newText;
        }
        else
        {
            // On the 25th call the first text created moves to the end and is reset, so the list
            // runs from least to most recently handed out.
            TextAnimation text = floatingTextList[0];
		    floatingTextList.Remove (text);
		    floatingTextList.Add (text);
            text.Reset();
            return text;
        }
    }

	private static bool bigTextSpawned =false;
	private static List<TextAnimation> floatingTextList = new List<TextAnimation>();

    #endregion

    #region UiInput
    public static bool IsOnGuiElement(Vector3 position)
    {
        // Casts from the GUI camera through the screen point; any collider hit counts, since no
        // layer mask or distance is passed.
        var ray = GuiCamera.ScreenPointToRay(position);
        RaycastHit info;
        if (Physics.Raycast(ray, out info))
        {
            return true;
        }
        return false;
    }

    #endregion

    /// <summary>
    /// Target of IntegrationCallbacks.ShowPopup; kinds without a case are only logged.
    /// </summary>
    public static void ShowPopup(PopupKind kind)
    {
        switch (kind)
        {
            case PopupKind.RateGamePopup:
                RateGamePopup.ShowPopup();
                break;
            case PopupKind.PaymentErrorPopup:
                PaymentErrorPopup.ShowPopup();
                break;
            case PopupKind.BuyScreenNew:
                BuyScreenNew.ShowPopup(null);
                break;
            case PopupKind.NoAdsPopup:
                NoAdsPopup.ShowPopup();
                break;
            default:
                Debug.LogError("Unknown popup " + kind);
                break;
        }
    }

    #region Server response popups

	public static void GiftResponsePopups(GiftResponse giftResponse, List<GiftResponse> currentGifts, Action onClose)
	{
		// With SkipGiftPopups set, nothing is shown or recorded and onClose is deferred through
		// SetTimeout.
		if (The.config.HasFlag(Flag.SkipGiftPopups))
		{
			if (onClose != null)
			{
				UIUtils.SetTimeout(onClose);
			}
			return;
		}
		if (giftResponse != null)
		{
			// Each gift type is shown at most once while it stays in the static
			// shownGiftPopupsList; a repeated type is only logged and onClose is not called for
			// it.
			if (!shownGiftPopupsList.Contains(giftResponse.type))
			{
				switch (giftResponse.type)
				{
					case GiftType.LIFE:
						ReceivedGiftPopup.ShowPopup(giftResponse, currentGifts, GiftType.LIFE, onClose);
						break;
					case GiftType.UNLOCK_ACCEPTED:
					    // Uses the highest unlocked level; the key popup appears only when that
					    // level's requirements are keys.
					    LevelConfigAbstract levelConfig = ProgressLogic.GetLevelConfig(ProgressLogic.GetMaxUnlockedLevelAndCampaign());
					    LevelRequirements requirements = levelConfig.GetRequirements();
						// These early returns skip the shown-type record, so a later response of
						// this type is checked again; onClose still runs.
						if (requirements == null || !requirements.IsKeys())
						{
							if (onClose != null) UIUtils.SetTimeout(onClose);
							return;
						}
						ReceivedKeyPopup.ShowPopup(giftResponse, currentGifts, GiftType.UNLOCK_ACCEPTED, onClose);
						break;
					case GiftType.GIFT:
						RequestGiftPopup.ShowPopup(giftResponse, currentGifts, GiftType.GIFT, onClose);
						break;
					case GiftType.UNLOCK:
						RequestKeyPopup.ShowPopup(giftResponse, currentGifts, GiftType.UNLOCK, onClose);
						break;
					case GiftType.ACCEPT:
						// ACCEPT and REJECT are only logged and MESSAGE shows its data in a
						// confirm popup; none of them calls onClose, yet each type is still
						// recorded below.
						Debug.LogError("Got gift responce: ACCEPT" + giftResponse);
						break;
					case GiftType.REJECT:
						Debug.LogError("Got gift responce: REJECT" + giftResponse);
						break;
					case GiftType.MESSAGE:
						Debug.LogError("Got gift responce: MESSAGE");
						Debug.Log(giftResponse);
						ConfirmPopup.ShowPopup(giftResponse.data, null);
						break;
				}
				Debug.Log("Adding to shown gift type id:" + giftResponse.type);
				shownGiftPopupsList.Add(giftResponse.type);
			}
			else
			{
				Debug.Log("Not showing gift request of type (Already shown):" + giftResponse.type);
			}
		}
		
	}

	public static void MessagePopup(FriendInfo friendInfo)
	{
		Debug.Log("Here will be popup with textarea and send button :)");
	}
	#endregion

	#region Customization in inspector

	public static float GetUIRootWidth()
	{
		return Screen.width / resizeKoef;
	}

	public static float GetUIRootHeight()
	{
		return Screen.height / resizeKoef;
	}

	#endregion

	public static void ResetFloatingTextList()
	{
		// Drops references to pooled texts so the next spawn creates fresh ones; called from
		// GuiBasePrefabs.ManualAwake.
		floatingTextList = new List<TextAnimation>();
	}

	public static string duelFriendUid;

	public static string duelInvitationFriendUid;

    #region Positions

    public static GameObject GetPopupParent()
    {
        return UIRoot2D != null ? UIRoot2D.gameObject : null;
    }

    /// <summary>
    /// Requires UIRoot2D to exist; the same holds for GetMinimalHeight and therefore
    /// UpdateResizeKoef.
    /// </summary>
    public static float GetMinimalWidth()
    {
        return UIRoot2D.manualWidth;
    }
    
    public static float GetMinimalHeight()
    {
        return UIRoot2D.manualHeight;
    }

    public static Vector2 FromWorldPositionToUI(Vector2 globalPosition)
    {
        // Maps through viewport coordinates, so a point at the main camera's view centre lands at
        // the GUI camera's view centre whatever the cameras' sizes.
        return GuiCamera.ViewportToWorldPoint(Camera.main.WorldToViewportPoint((Vector3) globalPosition));
    }

    public static Vector2 FromUIPositionToWorld(Vector2 uiWorldPosition)
    {
        return Camera.main.ViewportToWorldPoint(GuiCamera.WorldToViewportPoint((Vector3)uiWorldPosition));
    }

    public static Vector2 GetUIPositionFromCameraWorldPosition(Vector2 globalPosition)
    {
        // Centres the viewport on the origin, divides by resizeKoef and converts to GUI pixels;
        // e.g. viewport (0.75, 0.5) with koef 2 becomes (0.125, 0) before that conversion.
        Vector3 viewportPoint = Camera.main.WorldToViewportPoint((Vector3)globalPosition) - new Vector3(0.5f, 0.5f);
        viewportPoint = viewportPoint / resizeKoef;
        return GuiCamera.ViewportToScreenPoint(viewportPoint);
    }

    public static Vector3 GetRelativeToRootPosition(Transform transform)
    {
		var viewport = GuiCamera.WorldToViewportPoint(transform.position) - new Vector3(0.5f, 0.5f);
		viewport = viewport / resizeKoef;
		return GuiCamera.ViewportToScreenPoint(viewport);
    }
    #endregion

    #region Progress bar

    public static void ShowProgress()
	{
		// Creates the bar lazily, preferring the GuiSettings prefab and falling back to the one on
		// GuiPrefabs; with neither, nothing happens.
		if (GuiPrefabs != null)
		{
			if (GuiPrefabs.smallProgressBar == null)
			{
				var guiSettings = GuiSettings.GetInstance();
				if (guiSettings != null && guiSettings.smallProgressBarPrefab != null)
				{
					GuiPrefabs.smallProgressBar = NGUITools.AddChild(GetPopupParent(), guiSettings.smallProgressBarPrefab.gameObject).GetComponent<UIProgressBar>();
				}
			}

			if (GuiPrefabs.smallProgressBar == null && GuiPrefabs.smallProgressBarPrefab != null)
			{
				GuiPrefabs.smallProgressBar = NGUITools.AddChild(GetPopupParent(), GuiPrefabs.smallProgressBarPrefab.gameObject).GetComponent<UIProgressBar>();
			}

			if (GuiPrefabs.smallProgressBar != null)
			{
			    
				// Fades in over 0.3 seconds from alpha 0 only when not already shown; every call
				// resets the value to 0.
				if (!GuiPrefabs.smallProgressBarShown)
				{
					GuiPrefabs.smallProgressBarShown = true;
					NGUITools.SetActiveSelf(GuiPrefabs.smallProgressBar.gameObject, true);
					TweenAlpha alpha = TweenAlpha.Begin(GuiPrefabs.smallProgressBar.gameObject, 0.3f, 1);
					alpha.from = 0;
					alpha.Sample(0, false);
				}

				SetProgress(0);
			}
		}
	}

	public static bool SmallProgressBarExists()
	{
		// True only when the bar is not yet created, a prefab is available from either source and
		// the bar is not marked shown, that is, when ShowProgress could create it.
		return GuiPrefabs != null && GuiPrefabs.smallProgressBar == null && (GuiPrefabs.smallProgressBarPrefab != null || (GuiSettings.GetInstance() != null && GuiSettings.GetInstance().smallProgressBarPrefab != null)) && !GuiPrefabs.smallProgressBarShown;
	}

	public static void SetProgress(float progress)
	{
		if (GuiPrefabs != null && GuiPrefabs.smallProgressBar != null)
		{
			if (GuiPrefabs.smallProgressBarShown)
			{
				GuiPrefabs.smallProgressBar.value = progress;
			}
		}
		else
		{
			// Without an instance, the bar is created and shown, but ShowProgress sets it to 0, so
			// the value passed on this call is only logged.
			if (SmallProgressBarExists())
			{
				Debug.Log("Showing gui progress on value:" + progress);
				ShowProgress();
			}
		}
	}

	public static void HideProgress()
	{
		if (GuiPrefabs != null)
		{
			if (GuiPrefabs.smallProgressBar != null)
			{
				// Hides without a fade and keeps the instance for the next ShowProgress.
				if (GuiPrefabs.smallProgressBarShown)
				{
					NGUITools.SetActiveSelf(GuiPrefabs.smallProgressBar.gameObject, false);
					GuiPrefabs.smallProgressBarShown = false;		
				}
			}
		}
	}

	#endregion

	#region Animations

	public static void TweenRoundedFly(GameObject flyObject, float time, Transform fromTransform, Vector3 toUIRootPosition, Action action)
	{
		// Starts from the converted world point and flies to toUIRootPosition; the tween follows
		// Time.timeScale, and EventDelegate.Set replaces any finish handlers already on it.
		var flyTween = global::TweenRoundedFly.Begin(flyObject, time, toUIRootPosition);
		flyTween.from = GetUIPositionFromCameraWorldPosition(fromTransform.position);
		flyTween.ignoreTimeScale = false;
		EventDelegate.Set(flyTween.onFinished, () =>
		{
			if (action != null)
			{
				action();
			}
		});
	}

	#endregion

    #region VgInterstitial

    public static void ShowBigHouseAds()
    {
	    // Returns while an interstitial instance exists, so repeated calls do not stack them.
	    if (VgInterstitialNGUI.instance != null)
	    {
		    return;
	    }
        if (guiPrefabs == null)
            return;

        if (guiPrefabs.houseAdsPrefabHorizontal == null && guiPrefabs.houseAdsPrefabVertical == null)
        {
            Debug.LogError("No guibase VgInterstitialNGUI prefabs found!");
            return;
        }

        // Wide screens prefer the horizontal prefab and fall back to the vertical one; tall
        // screens prefer the vertical one and keep the horizontal one as fallback.
        GameObject guiObject = guiPrefabs.houseAdsPrefabHorizontal;
        if (ScreenSizeListener.IsWide())
        {
            if (guiObject == null) guiObject = guiPrefabs.houseAdsPrefabVertical;
        }
        else
        {
            if (guiPrefabs.houseAdsPrefabVertical != null) guiObject = guiPrefabs.houseAdsPrefabVertical;
        }

        if (guiObject == null) return;

        GameObject.Instantiate(guiObject);

    }
    #endregion
    
}
