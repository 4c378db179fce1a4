// Stand-in for UnityEngine's BoxCollider2D (plain, not Unity): a box of size scaled by lossyScale, turned by the z rotation.
namespace UnityEngine;

public class BoxCollider2D : Collider2D
{
    public Vector2 size { get; set; } = new Vector2(1f, 1f);

    internal Vector2 WorldHalfSize
    {
        get
        {
            Vector3 s = transform.lossyScale;
            return new Vector2(System.Math.Abs(size.x * s.x) / 2f, System.Math.Abs(size.y * s.y) / 2f);
        }
    }

    internal Vector2 WorldAxis
    {
        get
        {
            float angle = transform.rotation.eulerAngles.z * (float)System.Math.PI / 180f;
            return new Vector2((float)System.Math.Cos(angle), (float)System.Math.Sin(angle));
        }
    }
}
