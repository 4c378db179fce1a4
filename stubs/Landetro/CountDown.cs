// Stand-in for Landetro's CountDown (small working replacement written from the game's calls): counts down in game time, shows it on a UILabel and runs actions.
using System;
using UnityEngine;

namespace Landetro;

public class CountDown : MonoBehaviour
{
    public Action action;
    private Action syncAction;
    private float seconds;
    private int syncSeconds;
    private bool hideSeconds;
    private float sinceSync;

    public float timeLeft
    {
        get { return seconds; }
    }

    // A zero time never fires; syncSeconds > 0 runs the sync action (else action) at that interval.
    public void SetTimer(float seconds, int syncSeconds, bool hideSeconds)
    {
        this.seconds = Math.Max(0f, seconds);
        this.syncSeconds = syncSeconds;
        this.hideSeconds = hideSeconds;
        sinceSync = 0;
        Show();
    }

    public void SetSyncAction(Action syncAction)
    {
        this.syncAction = syncAction;
    }

    private void Update()
    {
        if (seconds > 0)
        {
            seconds = Math.Max(0f, seconds - Time.deltaTime);
            Show();
            if (seconds == 0)
            {
                if (action != null) action();
                return;
            }
        }
        if (syncSeconds > 0)
        {
            sinceSync += Time.deltaTime;
            if (sinceSync >= syncSeconds)
            {
                sinceSync -= syncSeconds;
                Action sync = syncAction ?? action;
                if (sync != null) sync();
            }
        }
    }

    private void Show()
    {
        UILabel label = GetComponent<UILabel>();
        if (label == null) return;
        int total = (int)Math.Ceiling(seconds);
        label.text = hideSeconds ? string.Format("{0:00}:{1:00}", total / 3600, total / 60 % 60) : string.Format("{0:00}:{1:00}", total / 60, total % 60);
    }
}
