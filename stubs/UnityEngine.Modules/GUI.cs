// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIStyle): styles kept as data, nothing drawn.
namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor { get; set; } = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public bool stretchHeight { get; set; }
	}

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) { }
	}

	public static class GUILayout
	{
		// nothing is typed into a field that is not drawn: the text comes back as it was, cut to maxLength
		public static string TextArea(string text, int maxLength, params GUILayoutOption[] options)
		{
			return text != null && maxLength >= 0 && text.Length > maxLength ? text.Substring(0, maxLength) : text;
		}
	}
}
