using System.Globalization;

/// <summary>
/// The language and the culture the system is set to, for the log.
/// </summary>
public static class SystemLanguageGetter
{
    public static string GetSystemLanguage()
    {
        return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
    }

    public static string GetCultureInfo()
    {
        return CultureInfo.CurrentCulture.Name;
    }
}
