// Stand-in for UnityEngine's Renderer (plain, not Unity): keeps its sorting order; draws nothing.
namespace UnityEngine;

public class Renderer : Component
{
    public int sortingOrder { get; set; }
}
