// Stand-in for NGUI's UIButton (small working replacement written from the game's calls): runs its onClick list on the OnClick message.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public GameObject tweenTarget;
    private bool clickable = true;

    public bool isEnabled
    {
        get { return clickable && enabled; }
        set { clickable = value; }
    }

    private void Awake()
    {
        if (tweenTarget == null) tweenTarget = gameObject;
    }

    private void OnClick()
    {
        if (isEnabled) EventDelegate.Execute(onClick);
    }
}
