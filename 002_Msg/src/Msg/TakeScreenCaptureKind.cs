/*
 * Three screen capture kinds, numbered 0 to 2 in declared order.
 */
namespace Msg
{
	public enum TakeScreenCaptureKind
	{
		TakeScreenCaptureKind_Capture,
		TakeScreenCaptureKind_CaptureBg,
		TakeScreenCaptureKind_Snap
	}
}
