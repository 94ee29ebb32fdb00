/*
 * Byte-sized enums for FPS severity levels and counter operation modes.
 */
namespace CodeStage.AdvancedFPSCounter
{
	#region Enums

	public enum FPSLevel : byte
	{
		Normal = 0,
		Warning = 1,
		Critical = 2,
	}

	public enum OperationMode : byte
	{
		Disabled = 0,
		Background = 1,
		Normal = 2,
	}

	#endregion
}
