// Stand-in for UnityEngine's Animator (plain, not Unity): records the last trigger it was given; animates nothing.
namespace UnityEngine;

public class Animator : Behaviour
{
    public string lastTrigger { get; private set; }

    public void SetTrigger(string name)
    {
        lastTrigger = name;
    }
}
