/*
 * Blend modes, numbered 0 to 16 in declared order; BlendDefault is 8, not 0.
 */
namespace Msg
{
	public enum PspBlendMode
	{
		BlendNon,
		BlendAlpha,
		BlendAdd,
		BlendAdd2,
		BlendAddDirect,
		BlendMinus,
		BlendAbs,
		BlendTest,
		BlendDefault,
		BlendAlpha2,
		BlendReverse,
		BlendColor,
		BlendNegaColor,
		BlendMonochromatic,
		BlendOverlayNight,
		BlendDeviate,
		BlendPalletFlick
	}
}
