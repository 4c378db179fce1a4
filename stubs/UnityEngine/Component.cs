// Stand-in for UnityEngine.Component (plain, not Unity): something attached to a GameObject.
namespace UnityEngine;

public class Component : Object
{
    internal GameObject owner;

    public GameObject gameObject
    {
        get { return owner; }
    }

    public Transform transform
    {
        get { return owner?.transform; }
    }

    public override string name
    {
        get { return owner?.name; }
        set
        {
            if (owner != null)
            {
                owner.name = value;
            }
        }
    }

    public T GetComponent<T>()
    {
        return owner.GetComponent<T>();
    }

    public T[] GetComponents<T>()
    {
        return owner.GetComponents<T>();
    }

    internal override void DestroyNow()
    {
        (this as MonoBehaviour)?.SendDestroyMessages();
        owner?.components.Remove(this);
        isDestroyed = true;
    }
}
