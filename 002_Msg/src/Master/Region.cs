/*
 * Six regions, numbered 0 to 5 in declared order.
 */
namespace Master
{
	public enum Region
	{
		Asia,
		NorthAmerica,
		Europe,
		Global,
		JP18,
		JP12
	}
}
