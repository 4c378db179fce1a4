/*
 * SetLanguage stores the enum's name, such as "Russian", as Localization.language, then raises
 * onLanguageChange if anyone subscribed.
 */
using System;

public static class LanguageUtils
{
    public static event Action onLanguageChange;

    public static void SetLanguage(Language language)
    {
        Localization.language = language.ToString();
        if (onLanguageChange != null)
        {
            onLanguageChange();
        }
    }
}
