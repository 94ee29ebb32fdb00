/*
 * Four purchase modes, numbered 0 to 3 in declared order.
 */
namespace DraVending
{
	public enum PurchaseMode
	{
		Common,
		Unified,
		AUTO,
		Pulldown
	}
}
