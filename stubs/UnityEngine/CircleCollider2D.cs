// Stand-in for UnityEngine's CircleCollider2D (plain, not Unity): a circle of radius scaled by the larger of lossyScale x/y.
namespace UnityEngine;

public class CircleCollider2D : Collider2D
{
    public float radius { get; set; } = 0.5f;

    internal float WorldRadius
    {
        get
        {
            Vector3 s = transform.lossyScale;
            return radius * System.Math.Max(System.Math.Abs(s.x), System.Math.Abs(s.y));
        }
    }
}
