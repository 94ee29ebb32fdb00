/*
 * Two panel sides: LeftPanel is 0 and RightPanel is 1.
 */
namespace DraVending
{
	public enum Panel
	{
		LeftPanel,
		RightPanel
	}
}
