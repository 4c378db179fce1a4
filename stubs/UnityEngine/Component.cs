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

    public T GetComponentInChildren<T>()
    {
        return owner.GetComponentInChildren<T>();
    }

    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
        return owner.GetComponentsInChildren<T>(includeInactive);
    }

    public void SendMessage(string methodName)
    {
        // Only the name-only form is offered here; Unity's Component.SendMessage also has
        // overloads that take a value and SendMessageOptions.
        owner.SendMessage(methodName);
    }

    internal override void DestroyNow()
    {
        (this as MonoBehaviour)?.SendDestroyMessages();
        owner?.components.Remove(this);
        isDestroyed = true;
    }
}
