// Stand-in for UnityEngine.Sprite: a rectangle of a texture with a pivot, kept as data.
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		[SerializeField] Texture2D m_Texture;
		[SerializeField] Rect m_Rect = new Rect(0f, 0f, 1f, 1f);
		[SerializeField] Vector2 m_Pivot;
		[SerializeField] float m_PixelsPerUnit = 100f;

		Sprite() { }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			// the pivot is given normalised; Unity keeps it in pixels
			return new Sprite { m_Texture = texture, m_Rect = rect, m_Pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), m_PixelsPerUnit = pixelsPerUnit };
		}

		public Texture2D texture { get { return m_Texture ?? (m_Texture = new Texture2D((int)m_Rect.width, (int)m_Rect.height)); } }
		public Rect rect { get { return m_Rect; } }
		public Bounds bounds { get { return new Bounds((m_Rect.size / 2f - m_Pivot) / m_PixelsPerUnit, m_Rect.size / m_PixelsPerUnit); } }
	}
}
