// Stand-in for UnityEngine.TextCore: a glyph and its rectangle in the font atlas, kept as data.
namespace UnityEngine.TextCore
{
	public struct GlyphRect
	{
		public GlyphRect(int x, int y, int width, int height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public int x { get; }
		public int y { get; }
		public int width { get; }
		public int height { get; }
	}

	public class Glyph
	{
		public GlyphRect glyphRect { get; set; }
	}
}
