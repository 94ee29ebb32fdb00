/*
 * Five card sprite kinds, numbered 0 to 4 in declared order.
 */
namespace DraVending
{
	public enum CardSpriteType
	{
		n,
		r,
		s,
		u,
		w
	}
}
