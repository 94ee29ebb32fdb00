/*
 * Capture timings; TakeScreenCaptureTiming_Nothing is 0, so it is the default value.
 */
namespace Msg
{
	public enum TakeScreenCaptureTiming
	{
		TakeScreenCaptureTiming_Nothing,
		TakeScreenCaptureTiming_Camera3d,
		TakeScreenCaptureTiming_CameraDisplay,
		TakeScreenCaptureTiming_Integrate,
		TakeScreenCaptureTiming_Display
	}
}
