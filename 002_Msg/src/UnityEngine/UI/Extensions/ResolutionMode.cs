/*
 * Resolution modes: None is 0, PerSegment is 1 and PerLine is 2.
 */
namespace UnityEngine.UI.Extensions
{
	public enum ResolutionMode
	{
		None,
		PerSegment,
		PerLine
	}
}
