// Stand-in for SeldeLia.DevKit.Web's LocalizationSettings (the maker's sibling package, not in this
// repository): the configured languages, read against the current UI culture.
using System.Globalization;

namespace SeldeLia.DevKit.Web.Localization;

public class LocalizationSettings
{
    public List<Language> Languages { get; set; } = [];

    public bool HasMoreThanOneLanguage() => Languages.Count > 1;

    public string GetCurrentLanguageName() => GetCurrentLanguage()?.Name ?? CultureInfo.CurrentUICulture.NativeName;

    public string GetCurrentLanguageShortName() => GetCurrentLanguage()?.Code ?? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

    public string GetCurrentLanguageDirection() => CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? "rtl" : "ltr";

    private Language? GetCurrentLanguage()
    {
        var culture = CultureInfo.CurrentUICulture;
        return Languages.FirstOrDefault(l => string.Equals(l.Code, culture.Name, StringComparison.OrdinalIgnoreCase))
            ?? Languages.FirstOrDefault(l => string.Equals(l.Code, culture.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase));
    }
}

public class Language
{
    public string Code { get; set; } = "";
    public string Name { get; set; } = "";
}
