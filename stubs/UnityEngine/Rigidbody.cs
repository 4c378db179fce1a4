// Stand-in for UnityEngine's Rigidbody (plain, not Unity): keeps its constraints; nothing moves it.
namespace UnityEngine;

public class Rigidbody : Component
{
    public RigidbodyConstraints constraints { get; set; }
}

[System.Flags]
public enum RigidbodyConstraints
{
    None = 0,
    FreezePositionX = 2,
    FreezePositionY = 4,
    FreezePositionZ = 8,
    FreezeRotationX = 16,
    FreezeRotationY = 32,
    FreezeRotationZ = 64,
}
