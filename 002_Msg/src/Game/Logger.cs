/*
 * Sends error messages to Unity's console through Debug.LogError.
 */
namespace Game
{
	public static class Logger
	{
		public static void Error(string message)
		{
			UnityEngine.Debug.LogError(message);
		}
	}
}
