// Stand-in for UnityEngine.GL and UnityEngine.DynamicGI: nothing is rendered or lit, so these do nothing.
namespace UnityEngine
{
	public static class GL
	{
		public static void Flush() { }
	}

	public static class DynamicGI
	{
		public static void UpdateEnvironment() { }
	}
}
