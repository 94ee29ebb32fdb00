/*
 * Three gacha kinds, numbered 0 to 2 in declared order.
 */
namespace DraVending
{
	public enum GachaType
	{
		monoYasine,
		monoMachine,
		glodMonoMachine
	}
}
