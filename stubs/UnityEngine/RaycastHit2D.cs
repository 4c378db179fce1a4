// Stand-in for UnityEngine's RaycastHit2D (plain, not Unity): the result of Physics2D.Raycast; false when nothing was hit.
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 centroid { get; internal set; }

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }
}
