using System;
using UnityEngine;

/// <summary>
/// One texture per Language, in its order; a language without one shows the first (English).
/// </summary>
[Serializable]
public class TextureByLanguage
{
    public Texture[] textures;

    public void UpdateLanguage(UITexture texture)
    {
        int index = (int)The.languageSetup.CurrentLanguage;
        texture.mainTexture = index < textures.Length && textures[index] != null ? textures[index] : textures[0];
    }
}
