// Stand-in for UnityEngine's Ray (plain, not Unity): an origin and a normalized direction.
namespace UnityEngine
{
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
}
