/*
 * Waits for the ruby balance to rise. ShowPopup records the current rubies and registers the popup
 * as a ruby resource listener. Each UpdateResources call compares the balance with that record;
 * the first increase shows the gained amount and closes the popup, whose BeforeClose unregisters
 * it. BackToShop closes it and opens the shop.
 */
using UnityEngine;
using System;

public class WaitingRubyPopup : IngamePopup, IResourcesListener
{
    public UIButton BackToShop;
    private int rubyCount;

    private static WaitingRubyPopup popup;

    public void SetRubies(int rubies)
    {
        this.rubyCount = rubies;
    }

    protected override void ManualAwake()
    {
        Debug.LogError("WaitingRubyPopup is used without editing? Ask Mallory!");
        EventDelegate.Set(BackToShop.onClick, delegate ()
        {
            Close();
            BuyScreenNew.ShowPopup(null);
        });
    }

    public void UpdateResources()
    {
        int rubyCountNew = Wealth.Get(WealthType.RUBIES);
        // Example: a recorded 50 and a current 80 give a diff of 30, shown in the notice; a drop
        // or no change leaves the popup open.
        int diff = rubyCountNew - rubyCount;

        if (diff > 0)
        {
            string text = string.Format(Localization.Get("GotRubies"), diff);
            SmallItemPopup.ShowPopup(IconsHelper.Get(Icons.Ruby, IconSize.Normal), text, null);
            Close();
        }
    }

    protected override void BeforeClose()
    {
        RemoveResourceListener();
    }

    public void AddResourceListener()
    {
        GuiBase.AddResourceListener(this);
    }

    public void RemoveResourceListener()
    {
        GuiBase.RemoveResourceListener(this);
    }

    public void AnimateListener()
    {
    }

    public ResourceType GetResourceType()
    {
        return ResourceType.Rubies;
    }

    public static void ShowPopup(Action onClose = null)
    {
        // While the static reference holds an instance, further calls only log and do not reset
        // the count or the callback.
        if (popup == null)
        {
            Debug.Log("ShowWaitingRubyPopup - instantiating");
            popup = PrefabLibrary.GetPreloadedPopup(typeof(WaitingRubyPopup)) as WaitingRubyPopup;
            popup.SetRubies(Wealth.Get(WealthType.RUBIES));
            popup.AddResourceListener();
            popup.onClose = onClose;
            popup.StartAnimation();
        }
        else
        {
            Debug.Log("ShowWaitingRubyPopup - already exists");
        }
    }
}
