/*
 * Blend factor ids, numbered 0 to 14 in declared order; SpDrawStateBlendEnumMax is 15, the count
 * of factors before it, so adding a factor must go before it.
 */
namespace Msg
{
	public enum SpDrawStateBlend
	{
		SpDrawStateBlendZero,
		SpDrawStateBlendOne,
		SpDrawStateBlendSrcColor,
		SpDrawStateBlendInvSrcColor,
		SpDrawStateBlendSrcAlpha,
		SpDrawStateBlendInvSrcAlpha,
		SpDrawStateBlendDestColor,
		SpDrawStateBlendInvDestColor,
		SpDrawStateBlendDestAlpha,
		SpDrawStateBlendInvDestAlpha,
		SpDrawStateBlendConstantColor,
		SpDrawStateBlendInvConstantColor,
		SpDrawStateBlendConstantAlpha,
		SpDrawStateBlendInvConstantAlpha,
		SpDrawStateBlendSrcAlphaSaturate,
		SpDrawStateBlendEnumMax
	}
}
