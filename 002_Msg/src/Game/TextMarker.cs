/*
 * Wraps a string. Format returns a new marker and leaves this one unchanged.
 */
namespace Game
{
	public class TextMarker
	{
		public string Text { get; private set; }

		public TextMarker(string text)
		{
			Text = text;
		}

		public TextMarker Format(params object[] args)
		{
			return new TextMarker(string.Format(Text, args));
		}
	}
}
