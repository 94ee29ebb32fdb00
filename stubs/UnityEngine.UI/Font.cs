// Stand-in for UnityEngine.Font and FontStyle of Unity's text module.
namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public sealed class Font : Object
	{
	}
}
