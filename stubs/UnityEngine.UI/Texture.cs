// Stand-in for UnityEngine.Texture, Texture2D, RenderTexture and ImageConversion: sizes kept as data, no pixels, nothing drawn.
using System;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, RGB565 = 4, Default = 7 }

	public class Texture : Object
	{
		[SerializeField] protected int m_Width = 1, m_Height = 1;
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
	}

	public class Texture2D : Texture
	{
		internal Texture2D() { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			m_Width = width;
			m_Height = height;
		}

		public void SetPixels(Color[] colors) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		/// <summary>
		/// This is always Color.clear, whatever was set, because no pixels are kept; Unity returns
		/// the stored texel.
		/// </summary>
		public Color GetPixel(int x, int y) { return Color.clear; }
		public void Apply() { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		internal void Resize(int width, int height) { m_Width = width; m_Height = height; }
	}

	public class RenderTexture : Texture
	{
		internal RenderTexture() { }
		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			m_Width = width;
			m_Height = height;
		}

		public static RenderTexture active { get; set; }
		public int antiAliasing { get; set; } = 1;
		public void Release() { }
	}

	public static class ImageConversion
	{
		// takes the size from a PNG header; the pixels are not decoded
		public static bool LoadImage(this Texture2D tex, byte[] data)
		{
			if (data == null || data.Length == 0) return false;
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
				tex.Resize((data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19], (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23]);
			// Any non-empty array counts as loaded, even one that is not a PNG, whereas Unity's
			// LoadImage returns false for data it cannot decode.
			return true;
		}
	}
}
