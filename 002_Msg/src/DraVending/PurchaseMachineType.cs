/*
 * Purchase machine kinds with explicit values; ZZS takes 3, so V3 is 4.
 */
namespace DraVending
{
	public enum PurchaseMachineType : int
	{
		None = 0,
		V1 = 1,
		V2 = 2,
		ZZS = 3,
		V3 = 4,
		Present = 5
	}
}
