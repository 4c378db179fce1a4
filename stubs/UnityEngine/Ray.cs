// Stand-in for UnityEngine's Ray, RaycastHit and RaycastHit2D (plain, not Unity): a ray and what it hit.
namespace UnityEngine;

public struct Ray
{
    public Vector3 origin { get; set; }
    public Vector3 direction { get; set; }

    public Ray(Vector3 origin, Vector3 direction)
    {
        this.origin = origin;
        float length = direction.magnitude;
        this.direction = length > 0f ? direction / length : direction;
    }
}

public struct RaycastHit
{
    public Collider collider { get; internal set; }
    public float distance { get; internal set; }
}

public struct RaycastHit2D
{
    public Collider2D collider { get; internal set; }
    public Vector2 centroid { get; internal set; }

    public static implicit operator bool(RaycastHit2D hit)
    {
        return hit.collider != null;
    }
}
