// Stand-in for UnityEngine's GUIContent (plain, not Unity): an image for IMGUI calls.
namespace UnityEngine;

public class GUIContent
{
    public Texture image { get; set; }

    public GUIContent(Texture image)
    {
        this.image = image;
    }
}
