// Stand-in for NGUI's UIToggle (small working replacement written from the game's calls): a checkbox that runs onChange when its value changes.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    private bool state;

    public bool value
    {
        get { return state; }
        set
        {
            if (state == value) return;
            state = value;
            EventDelegate.Execute(onChange);
        }
    }

    private void OnClick()
    {
        if (enabled) value = !value;
    }
}
