namespace Msg
{
	public sealed partial class CatchGameInfo : global::Google.ProtocolBuffers.Message, IMessageProcessor
	{
		/// <summary>
		/// Values of State.
		/// </summary>
		public static class STATE
		{
			public const int INVALID = 0;
			public const int PLEASE_WAIT = 1;
		}

		/// <summary>
		/// Passes the message to the catch game's renderer, as BrainDriveInfo does to its own.
		/// </summary>
		public void Process() {
			global::SerializedMonoSingleton<global::CatchGame>.Instance.ResvMessage(this);
		}
	}
}
