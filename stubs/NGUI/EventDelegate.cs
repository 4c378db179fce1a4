// Stand-in for NGUI's EventDelegate (small working replacement written from the game's calls): a callback kept in a list, optionally one-shot.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    public Callback callback;
    public bool oneShot;

    public EventDelegate(Callback callback, bool oneShot = false)
    {
        this.callback = callback;
        this.oneShot = oneShot;
    }

    public void Execute()
    {
        if (callback != null) callback();
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback, bool oneShot = false)
    {
        list.Clear();
        return Add(list, callback, oneShot);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot = false)
    {
        EventDelegate d = new EventDelegate(callback, oneShot);
        list.Add(d);
        return d;
    }

    // Callbacks may change the list; one-shot ones are removed before they run.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray())
        {
            if (!list.Contains(d)) continue;
            if (d.oneShot) list.Remove(d);
            d.Execute();
        }
    }
}
