// Stand-in for UnityEngine.Behaviour (plain, not Unity): a component that can be enabled or disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledValue = true;

        // Disabled behaviours get no Update; MonoBehaviours get OnEnable/OnDisable when this changes on a running object.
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

        public bool isActiveAndEnabled
        {
            get { return enabledValue && owner != null && owner.activeInHierarchy; }
        }
    }
}
