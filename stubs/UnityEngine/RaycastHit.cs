// Stand-in for UnityEngine's RaycastHit (plain, not Unity): the collider a Physics ray hit, at a distance.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }
}
