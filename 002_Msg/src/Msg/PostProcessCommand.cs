/*
 * Post-process command ids with mostly explicit values; each Anm member equals its base member
 * plus 32, for example PostProcessColorFilter 1 and PostProcessAnmColorFilter 33.
 */
namespace Msg
{
	public enum PostProcessCommand
	{
		PostProcessNone,
		PostProcessColorFilter,
		PostProcessAnmColorFilter = 33,
		PostProcessBlendColorFilter = 2,
		/// <summary>
		/// Implicit, so it follows PostProcessBlendColorFilter and takes 3, which matches
		/// PostProcessAnmBoxFilter at 35.
		/// </summary>
		PostProcessBoxFilter,
		PostProcessAnmBoxFilter = 35,
		PostProcessSquareBlur = 4,
		PostProcessAnmSquareBlur = 36,
		PostProcessGaussBlur = 5,
		PostProcessAnmGaussBlur = 37,
		PostProcessRadialBlur = 6,
		PostProcessAnmRadialBlur = 38,
		PostProcessBloom = 7,
		PostProcessAnmBloom = 39,
		PostProcessGlare = 8,
		PostProcessAnmGlare = 40,
		PostProcessLensGodray = 9,
		PostProcessAnmLensGodray = 41,
		PostProcessHeatShimmer = 10,
		PostProcessAnmHeatShimmer = 42,
		PostProcessFxaa = 11,
		/// <summary>
		/// Implicit after PostProcessFxaa at 11, so this is 12 and its Anm form is 44.
		/// </summary>
		PostProcessFog,
		PostProcessAnmFog = 44,
		PostProcessZFog = 13,
		PostProcessAnmZFog = 45,
		PostProcessHFog = 14,
		PostProcessAnmHFog = 46,
		PostProcessDepthLinear = 15,
		/// <summary>
		/// Implicit after PostProcessDepthLinear at 15, so this is 16, which matches
		/// PostProcessAnmDepthEdge at 48.
		/// </summary>
		PostProcessDepthEdge,
		PostProcessAnmDepthEdge = 48,
		PostProcessDepthAA = 17,
		PostProcessAnmDepthAA = 49,
		PostProcessHighLuminance = 18,
		/// <summary>
		/// PostProcessAverageLuminance and PostProcessToneMap follow PostProcessHighLuminance as 19
		/// and 20.
		/// </summary>
		PostProcessAverageLuminance,
		PostProcessToneMap,
		PostProcessAnmToneMap = 52,
		PostProcessGradationYColor = 21,
		PostProcessAnmGradationYColor = 53,
		PostProcessDof = 22,
		PostProcessAnmPhysicalDof = 54,
		/// <summary>
		/// Adds 64 to PostProcessDof at 22 to give 86, while PostProcessAnmPhysicalDof adds 32.
		/// </summary>
		PostProcessAnmSeparateDof = 86,
		PostProcessBloomNdr = 23,
		/// <summary>
		/// Members from here on are implicit after PostProcessBloomNdr at 23 and run from 24 to 27,
		/// so inserting a member shifts every one after it.
		/// </summary>
		PostProcessTouchFilter,
		PostProcessFastNoize,
		PostProcessAlphaLuminance,
		PostProcessFill
	}
}
