/*
 * Three purchase states for an item: can buy, sold, or being selected.
 */
namespace DraVending
{
	public enum BuyType
	{
		CANBUY,
		SELLED,
		SELECTING
	}
}
