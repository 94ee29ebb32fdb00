/*
 * Machine kinds where None is -1, so Vending starts at 0 and Unknown is 4.
 */
namespace DraVending
{
	internal enum MachineType
	{
		None = -1,
		Vending,
		MMM,
		GMM,
		MMY,
		Unknown
	}
}
