// Stand-in for UnityEngine.Matrix4x4 (plain, not Unity): a transform built with TRS; it keeps what it was built from.
namespace UnityEngine;

public struct Matrix4x4
{
    internal Vector3 position;
    internal Quaternion rotation;
    internal Vector3 scale;

    public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
    {
        return new Matrix4x4 { position = pos, rotation = q, scale = s };
    }
}
