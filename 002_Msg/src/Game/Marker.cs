namespace Game
{
	/// <summary>
	/// Marks a text where it is written: T for text shown to players, D for debug text. Both give
	/// the text as it is.
	/// </summary>
	public static class Marker
	{
		public static TextMarker T(string text)
		{
			return new TextMarker(text);
		}

		public static TextMarker D(string text)
		{
			return new TextMarker(text);
		}
	}
}
