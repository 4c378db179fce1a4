// Stand-in for UnityEngine.Vector2 (plain, not Unity): a 2D vector with Unity's operators and conversions to/from Vector3.
using System;
using System.Globalization;

namespace UnityEngine;

public struct Vector2
{
    public float x;
    public float y;

    public Vector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

    public static Vector2 zero { get { return new Vector2(0f, 0f); } }
    public static Vector2 one { get { return new Vector2(1f, 1f); } }
    public static Vector2 up { get { return new Vector2(0f, 1f); } }
    public static Vector2 down { get { return new Vector2(0f, -1f); } }
    public static Vector2 right { get { return new Vector2(1f, 0f); } }

    public float sqrMagnitude
    {
        get { return Dot(this, this); }
    }

    public float magnitude
    {
        get { return (float)Math.Sqrt(sqrMagnitude); }
    }

    public Vector2 normalized
    {
        get { return ((Vector3)this).normalized; }
    }

    public static float Distance(Vector2 a, Vector2 b)
    {
        return (a - b).magnitude;
    }

    public static float Dot(Vector2 a, Vector2 b)
    {
        return a.x * b.x + a.y * b.y;
    }

    public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
    {
        return Vector3.Lerp(a, b, t);
    }

    public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
    public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
    /// <summary>
    /// Only vector * float exists here. Unity also defines float * vector, so 2f * v does not
    /// compile against this stub.
    /// </summary>
    public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
    public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }

    public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

    public override string ToString()
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
    }
}
