// Stand-in for UnityEngine's BoxCollider (plain, not Unity): an axis-aligned world box from the transform's position and lossyScale.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);

        internal void WorldBounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale, c = transform.TransformPoint(center);
            Vector3 h = new Vector3(System.Math.Abs(size.x * s.x) / 2f, System.Math.Abs(size.y * s.y) / 2f, System.Math.Abs(size.z * s.z) / 2f);
            min = c - h;
            max = c + h;
        }
    }
}
