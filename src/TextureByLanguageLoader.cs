/*
 * Keeps this object's UITexture matched to the current language by passing it to a
 * TextureByLanguage on wake, on enable and on each LanguageUtils language change.
 */
using UnityEngine;

[RequireComponent(typeof(UITexture))]
[ExecuteInEditMode]
public class TextureByLanguageLoader : MonoBehaviour {

    public TextureByLanguage textureByLanguage;

    private UITexture texture;

    void Awake()
    {
        texture = gameObject.GetComponent<UITexture>();
        UpdateLanguage();
        LanguageUtils.onLanguageChange += UpdateLanguage;
    }

    void OnDestroy()
    {
        // The static event would otherwise keep calling this destroyed component.
        LanguageUtils.onLanguageChange -= UpdateLanguage;
    }

    void OnEnable()
    {
        UpdateLanguage();
    }

    public void UpdateLanguage()
    {
        if (textureByLanguage != null)
        {
            textureByLanguage.UpdateLanguage(texture);
        }
    }
}
