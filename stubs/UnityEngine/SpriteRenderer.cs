// Stand-in for UnityEngine's SpriteRenderer (plain, not Unity): keeps its colour; draws nothing.
namespace UnityEngine;

public sealed class SpriteRenderer : Renderer
{
    public Color color { get; set; } = Color.white;
}
