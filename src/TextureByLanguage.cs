using System;
using System.Collections.Generic;
using UnityEngine;

public class TextureByLanguage
{
    public void UpdateLanguage(UITexture texture) { }
}
