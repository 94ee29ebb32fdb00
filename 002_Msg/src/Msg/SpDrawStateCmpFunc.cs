/*
 * Comparison function ids 0 to 7, from Never to Always; SpDrawStateCmpEnumMax is 8, the count
 * before it.
 */
namespace Msg
{
	public enum SpDrawStateCmpFunc
	{
		SpDrawStateCmpNever,
		SpDrawStateCmpLess,
		SpDrawStateCmpEqual,
		SpDrawStateCmpLessEqual,
		SpDrawStateCmpGreater,
		SpDrawStateCmpNotEqual,
		SpDrawStateCmpGreaterEqual,
		SpDrawStateCmpAlways,
		SpDrawStateCmpEnumMax
	}
}
