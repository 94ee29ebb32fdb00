/*
 * Byte-backed anchor positions: four corners plus upper and lower centre.
 */
namespace CodeStage.AdvancedFPSCounter.Labels
{
	public enum LabelAnchor : byte
	{
		UpperLeft = 0,
		UpperRight = 1,
		LowerLeft = 2,
		LowerRight = 3,
		UpperCenter = 4,
		LowerCenter = 5,
	}
}
