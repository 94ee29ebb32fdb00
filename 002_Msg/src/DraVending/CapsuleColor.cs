/*
 * Six capsule colours, numbered 0 to 5 in declared order.
 */
namespace DraVending
{
	public enum CapsuleColor
	{
		Red,
		Green,
		Blue,
		Yellow,
		Gold,
		Rainbow
	}
}
