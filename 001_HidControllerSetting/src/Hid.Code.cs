public static partial class Hid
{
	/// <summary>
	/// The buttons behind the engine's pad bits (GameManager packs them; the face buttons are
	/// VirtualInputManager's Button1..4: triangle, circle, cross, square).
	/// </summary>
	public static class Code
	{
		public const HidController.PadNameEnum Attack   = HidController.PadNameEnum.ButtonUp;       // Button1
		public const HidController.PadNameEnum l1       = HidController.PadNameEnum.ButtonRight;    // Button2
		public const HidController.PadNameEnum l2       = HidController.PadNameEnum.ButtonDown;     // Button3
		public const HidController.PadNameEnum Dash     = HidController.PadNameEnum.ButtonLeft;     // Button4
		public const HidController.PadNameEnum Jump     = HidController.PadNameEnum.ButtonR;        // ButtonR
		public const HidController.PadNameEnum Fire     = HidController.PadNameEnum.ButtonZl;       // TriggerL
		public const HidController.PadNameEnum l3       = HidController.PadNameEnum.LeftAxisButton;  // StickLClick
		public const HidController.PadNameEnum TouchPad = HidController.PadNameEnum.RightAxisButton; // StickRClick
		public const HidController.PadNameEnum r4       = HidController.PadNameEnum.ButtonStart;    // Start
		public const HidController.PadNameEnum r3       = HidController.PadNameEnum.ButtonSelect;   // Select
	}
}
