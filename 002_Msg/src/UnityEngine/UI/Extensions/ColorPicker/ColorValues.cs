/*
 * Channel selectors: R, G, B and A are 0 to 3, then Hue, Saturation and Value are 4 to 6.
 */
namespace UnityEngine.UI.Extensions.ColorPicker
{
	public enum ColorValues
	{
		R,
		G,
		B,
		A,
		Hue,
		Saturation,
		Value
	}
}
