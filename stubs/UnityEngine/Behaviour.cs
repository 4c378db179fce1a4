// Stand-in for UnityEngine.Behaviour (plain, not Unity): a component that can be enabled or disabled.
namespace UnityEngine;

public class Behaviour : Component
{
    internal bool enabledValue = true;

    public bool enabled
    {
        get { return enabledValue; }
        set
        {
            if (enabledValue != value)
            {
                enabledValue = value;
                (this as MonoBehaviour)?.SyncActivation();
            }
        }
    }
}
