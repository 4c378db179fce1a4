// Stand-in for UnityEngine's Collider2D (plain, not Unity): a shape on a GameObject that Physics2D tests for overlaps and rays.
namespace UnityEngine;

public class Collider2D : Behaviour
{
    public bool isTrigger;
    public Vector2 offset;

    // On this object or the nearest parent.
    public Rigidbody2D attachedRigidbody
    {
        get
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                Rigidbody2D body = t.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    return body;
                }
            }
            return null;
        }
    }

    internal Vector2 WorldCenter
    {
        get { return transform.TransformPoint(offset); }
    }
}
