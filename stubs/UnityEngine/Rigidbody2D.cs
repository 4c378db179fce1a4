// Stand-in for UnityEngine's Rigidbody2D (plain, not Unity): a body that Physics2D.Step moves under gravity; no collision response.
namespace UnityEngine;

public sealed class Rigidbody2D : Component
{
    public Vector2 velocity { get; set; }
    public float gravityScale { get; set; } = 1f;
    public bool isKinematic { get; set; }

    public void MoveRotation(float angle)
    {
        transform.rotation = Quaternion.Euler(0f, 0f, angle);
    }
}
