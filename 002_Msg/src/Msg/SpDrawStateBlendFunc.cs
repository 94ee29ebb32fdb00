/*
 * Blend function ids 0 to 4; SpDrawStateBlendFuncEnumMax is 5, the count before it.
 */
namespace Msg
{
	public enum SpDrawStateBlendFunc
	{
		SpDrawStateBlendFuncAdd,
		SpDrawStateBlendFuncSub,
		SpDrawStateBlendFuncMin,
		SpDrawStateBlendFuncMax,
		SpDrawStateBlendFuncReverseSub,
		SpDrawStateBlendFuncEnumMax
	}
}
