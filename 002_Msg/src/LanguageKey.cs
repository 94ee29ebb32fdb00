/// <summary>
/// Language keys JP 0, US 1 and ZH 2; ENUM_COUNT is 3, the number of languages.
/// </summary>
public enum LanguageKey
{
	JP,
	US,
	ZH,
	ENUM_COUNT
}
