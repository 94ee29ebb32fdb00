/*
 * Turn counts with explicit values 1 and 10; no member is 0, the default value.
 */
namespace DraVending
{
	public enum TurnTime
	{
		OneTurn = 1,
		TenTurn = 10
	}
}
