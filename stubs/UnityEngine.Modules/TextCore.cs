// Stand-in for UnityEngine.TextCore: a glyph and its rectangle in the font atlas, kept as data.
namespace UnityEngine.TextCore
{
	public struct GlyphRect
	{
		public GlyphRect(int x, int y, int width, int height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public int x { get; set; }
		public int y { get; set; }
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Glyph
	{
		public uint index { get; set; }
		public GlyphRect glyphRect { get; set; }
	}
}
