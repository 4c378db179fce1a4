// Stand-in for UnityEngine.Color (plain, not Unity): an RGBA colour with components in 0..1.
namespace UnityEngine;

public struct Color
{
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b, float a)
    {
        this.r = r;
        this.g = g;
        this.b = b;
        this.a = a;
    }

    public Color(float r, float g, float b) : this(r, g, b, 1f)
    {
    }

    public static Color white { get { return new Color(1f, 1f, 1f); } }
    public static Color clear { get { return new Color(0f, 0f, 0f, 0f); } }
}
