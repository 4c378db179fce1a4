// Stand-in for UnityEngine's BoxCollider (plain, not Unity): an axis-aligned world box from the transform's position and lossyScale.
namespace UnityEngine;

public class BoxCollider : Collider
{
    public Vector3 center { get; set; }
    public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);
}
