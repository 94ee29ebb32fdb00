// Stand-in for UnityEngine.UI.Image: sprite, fill and type kept as data.
namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }

		[SerializeField] Sprite m_Sprite;
		Sprite m_OverrideSprite;
		[SerializeField] Type m_Type = Type.Simple;
		[SerializeField] float m_FillAmount = 1f;
		[SerializeField] float m_PixelsPerUnitMultiplier = 1f;

		protected Image() { }

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public Sprite overrideSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; } set { m_OverrideSprite = value; } }
		public Type type { get { return m_Type; } set { m_Type = value; } }
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
		public float alphaHitTestMinimumThreshold { get; set; }
		public override Texture mainTexture { get { return overrideSprite != null ? overrideSprite.texture : base.mainTexture; } }
		public float pixelsPerUnitMultiplier { get { return m_PixelsPerUnitMultiplier; } set { m_PixelsPerUnitMultiplier = Mathf.Max(0.01f, value); } }

		public override void SetNativeSize()
		{
			Sprite s = overrideSprite;
			if (s == null) return;
			rectTransform.anchorMax = rectTransform.anchorMin;
			// Here the size is the sprite's raw rect size. Unity divides that size by the image's
			// pixels per unit and rounds it.
			rectTransform.sizeDelta = s.rect.size;
		}
	}
}
