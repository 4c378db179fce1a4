// Stand-in for UnityEngine.Texture (plain, not Unity): an image asset with a size and no pixels.
namespace UnityEngine;

public class Texture : Object
{
    public int width { get; protected set; }
    public int height { get; protected set; }
}
