namespace Msg.ClientMessage
{
	/// <summary>
	/// Phase of a minigame, as the int GameState of its info message carries it.
	/// </summary>
	public enum GameState
	{
		Play = 1,
	}
}
