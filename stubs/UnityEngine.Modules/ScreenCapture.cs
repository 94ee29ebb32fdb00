// Stand-in for UnityEngine.ScreenCapture and UnityEngine.Graphics: nothing is drawn, so a capture is only logged and a blit does nothing.
namespace UnityEngine
{
	public static class ScreenCapture
	{
		public static void CaptureScreenshot(string filename) { Debug.Log("CaptureScreenshot " + filename + " (nothing drawn)"); }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}
}
