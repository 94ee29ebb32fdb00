namespace Msg
{
	public sealed partial class CatchGameInfo : global::Google.ProtocolBuffers.Message
	{
		/// <summary>
		/// Values of State.
		/// </summary>
		public static class STATE
		{
			public const int INVALID = 0;
			public const int PLEASE_WAIT = 1;
		}
	}
}
