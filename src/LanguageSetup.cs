using System;

/// <summary>
/// The player's language: the one Localization reads (English when it is not a Language).
/// </summary>
public class LanguageSetup
{
    public Language CurrentLanguage
    {
        get
        {
            Language language;
            return Enum.TryParse(Localization.language, out language) ? language : Language.English;
        }
    }
}
