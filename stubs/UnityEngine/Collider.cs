// Stand-in for UnityEngine's Collider (plain, not Unity): a 3D shape that Physics.Raycast can hit.
namespace UnityEngine;

public class Collider : Component
{
    public bool enabled { get; set; } = true;
}
