public static class HidDefine
{
	public static class Key
	{
		// Cross: VirtualInputManager's cancel (B, Button3).
		public const HidController.PadNameEnum Escape = HidController.PadNameEnum.ButtonDown;
	}
}
