/*
 * Pixel shader table ids, numbered from 0 in declared order; SP2PixelShaderTableIdMax is 56, the
 * number of ids before it, so inserting an id shifts every later value.
 */
namespace Msg
{
	public enum Sp2PixelShaderTableId
	{
		SP2PixelShaderTableIdNnc1,
		SP2PixelShaderTableIdNnt1,
		SP2PixelShaderTableIdNnh1,
		SP2PixelShaderTableIdNnct1,
		SP2PixelShaderTableIdNnch1,
		SP2PixelShaderTableIdNnst1,
		SP2PixelShaderTableIdNnsh1,
		SP2PixelShaderTableIdNncst1,
		SP2PixelShaderTableIdNncsh1,
		SP2PixelShaderTableIdNcn1,
		SP2PixelShaderTableIdNct1,
		SP2PixelShaderTableIdNch1,
		SP2PixelShaderTableIdNcst1,
		SP2PixelShaderTableIdNcsh1,
		/// <summary>
		/// The H block repeats the 14 ids of the N block in the same order, so each H id is its N
		/// id plus 14: SP2PixelShaderTableIdNnc1 is 0 and SP2PixelShaderTableIdHnc1 is 14.
		/// </summary>
		SP2PixelShaderTableIdHnc1,
		SP2PixelShaderTableIdHnt1,
		SP2PixelShaderTableIdHnh1,
		SP2PixelShaderTableIdHnct1,
		SP2PixelShaderTableIdHnch1,
		SP2PixelShaderTableIdHnst1,
		SP2PixelShaderTableIdHnsh1,
		SP2PixelShaderTableIdHncst1,
		SP2PixelShaderTableIdHncsh1,
		SP2PixelShaderTableIdHcn1,
		SP2PixelShaderTableIdHct1,
		SP2PixelShaderTableIdHch1,
		SP2PixelShaderTableIdHcst1,
		SP2PixelShaderTableIdHcsh1,
		SP2PixelShaderTableIdNnn1,
		SP2PixelShaderTableIdBD1Ttnt1,
		SP2PixelShaderTableIdBD1Cttnt1,
		SP2PixelShaderTableIdDnt1,
		SP2PixelShaderTableIdNcNN1,
		SP2PixelShaderTableIdDebugPrint,
		/// <summary>
		/// Three font blocks of four ids follow in the same order, X8 starting at 34, Bc1 at 38 and
		/// Bc4 at 42, so matching variants differ by 4.
		/// </summary>
		SP2PixelShaderTableIdFontX8,
		SP2PixelShaderTableIdFontOneX8,
		SP2PixelShaderTableIdFontFrameX8,
		SP2PixelShaderTableIdFontFrameLiteX8,
		SP2PixelShaderTableIdFontBc1,
		SP2PixelShaderTableIdFontOneBc1,
		SP2PixelShaderTableIdFontFrameBc1,
		SP2PixelShaderTableIdFontFrameLiteBc1,
		SP2PixelShaderTableIdFontBc4,
		SP2PixelShaderTableIdFontOneBc4,
		SP2PixelShaderTableIdFontFrameBc4,
		SP2PixelShaderTableIdFontFrameLiteBc4,
		SP2PixelShaderTableIdMovie,
		SP2PixelShaderTableIdNntr1,
		SP2PixelShaderTableIdNntg1,
		SP2PixelShaderTableIdNntb1,
		SP2PixelShaderTableIdNnta1,
		/// <summary>
		/// The cubemap ids run from 51 to 55.
		/// </summary>
		SP2PixelShaderTableIdCubemapNN1,
		SP2PixelShaderTableIdCubemapNnr,
		SP2PixelShaderTableIdCubemapNng,
		SP2PixelShaderTableIdCubemapNnb,
		SP2PixelShaderTableIdCubemapNna,
		SP2PixelShaderTableIdMax
	}
}
