// Stand-in for UnityEngine's Rigidbody (plain, not Unity): keeps its constraints; nothing moves it.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints { get; set; }
    }
}
