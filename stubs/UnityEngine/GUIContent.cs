// Stand-in for UnityEngine's GUIContent (plain, not Unity): a text and an image for IMGUI calls.
namespace UnityEngine;

public class GUIContent
{
    public string text { get; set; }
    public Texture image { get; set; }

    public GUIContent(string text)
    {
        this.text = text;
    }

    public GUIContent(Texture image)
    {
        this.image = image;
    }
}
