/*
 * Tracks every open popup in one static list. StartAnimation activates the object, lists it once
 * and runs ManualStart only on the first show. Close runs once: it unlists and destroys the
 * object, then calls onClose. The popup queue in GuiBase starts only when no listed popup remains.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every popup: a prefab instance under the UI root. StartAnimation shows it; Close runs
/// BeforeClose and onClose, removes it, and lets GuiBase run the next queued popup.
/// </summary>
public class IngamePopup : MonoBehaviour
{
    public Action onClose;
    protected List<UIPanel> panels = new List<UIPanel>();

    private static readonly List<IngamePopup> shown = new List<IngamePopup>();
    private bool started;
    private bool closed;

    internal bool IsShown
    {
        get { return shown.Contains(this); }
    }

    public static bool PopupsShown()
    {
        // Popups destroyed without going through Close compare equal to null under Unity's
        // equality, so they are pruned here instead of counting as shown.
        shown.RemoveAll(popup => popup == null);
        return shown.Count > 0;
    }

    private void Awake()
    {
        ManualAwake();
    }

    public void StartAnimation()
    {
        gameObject.SetActive(true);
        if (!shown.Contains(this))
        {
            shown.Add(this);
        }
        Debug.Log("Popup " + GetType().Name + " shown");
        if (!started)
        {
            started = true;
            ManualStart();
        }
        AfterStartAnimation();
    }

    public void Close()
    {
        if (closed) return;
        closed = true;
        BeforeClose();
        shown.Remove(this);
        Debug.Log("Popup " + GetType().Name + " closed");
        DestroyImmediate(gameObject);
        // onClose runs after the popup is destroyed and unlisted, so it may open another popup;
        // the queue then runs only if none is open.
        Action action = onClose;
        onClose = null;
        if (action != null)
        {
            action();
        }
        if (!PopupsShown())
        {
            GuiBase.RunPopupQueue();
        }
    }

    protected virtual void ManualAwake() { }
    protected virtual void ManualStart() { }
    protected virtual void AfterStartAnimation() { }
    protected virtual void BeforeClose() { }
    protected internal virtual bool AutofocusSetFromCode() { return false; }
}
