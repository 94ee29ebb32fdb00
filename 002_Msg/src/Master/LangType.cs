/*
 * Three language types in the same order as LanguageKey, numbered 0 to 2.
 */
namespace Master
{
	public enum LangType
	{
		Ja,
		Us,
		ZhTw
	}
}
