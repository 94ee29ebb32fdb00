// Stand-in for UnityEngine.UISystemProfilerApi: markers are dropped.
namespace UnityEngine
{
	public static class UISystemProfilerApi
	{
		public static void AddMarker(string name, Object obj) { }
	}
}
