/*
 * Platforms with explicit values; no member has the value 4, so Android is 5 and Ios is 6.
 */
namespace Master
{
	public enum PlatformType
	{
		Switch = 0,
		Steam = 1,
		Wsa = 2,
		Ps4 = 3,
		Android = 5,
		Ios = 6
	}
}
