// Stand-in for UnityEngine.Matrix4x4 (plain, not Unity): a transform matrix, built with TRS.
namespace UnityEngine;

public struct Matrix4x4
{
    public float m00, m01, m02, m03;
    public float m10, m11, m12, m13;
    public float m20, m21, m22, m23;
    public float m30, m31, m32, m33;

    public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
    {
        Vector3 ax = q * new Vector3(s.x, 0f, 0f), ay = q * new Vector3(0f, s.y, 0f), az = q * new Vector3(0f, 0f, s.z);
        return new Matrix4x4
        {
            m00 = ax.x, m01 = ay.x, m02 = az.x, m03 = pos.x,
            m10 = ax.y, m11 = ay.y, m12 = az.y, m13 = pos.y,
            m20 = ax.z, m21 = ay.z, m22 = az.z, m23 = pos.z,
            m33 = 1f,
        };
    }
}
