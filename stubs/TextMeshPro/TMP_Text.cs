// Stand-in for TMPro.TMP_Text, TextMeshProUGUI and TextMeshPro: the text and its font settings kept as data, nothing laid out or drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
	public enum HorizontalAlignmentOptions { Left = 1, Center = 2, Right = 4 }

	public abstract class TMP_Text : MaskableGraphic
	{
		[SerializeField] protected string m_text = "";
		[SerializeField] protected TMP_FontAsset m_fontAsset;
		[SerializeField] protected float m_fontSize = 36f;
		[SerializeField] protected float m_fontSizeMin;
		[SerializeField] protected float m_fontSizeMax = 72f;
		[SerializeField] protected HorizontalAlignmentOptions m_HorizontalAlignment = HorizontalAlignmentOptions.Left;
		[SerializeField] protected Color32 m_faceColor = Color.white;
		[SerializeField] protected Color32 m_outlineColor = Color.black;
		protected float m_outlineWidth;

		public virtual string text { get { return m_text; } set { m_text = value ?? ""; } }
		public void SetText(string sourceText) { text = sourceText; }

		public TMP_FontAsset font { get { return m_fontAsset; } set { m_fontAsset = value; } }
		public float fontSize { get { return m_fontSize; } set { m_fontSize = value; } }
		public float fontSizeMin { get { return m_fontSizeMin; } set { m_fontSizeMin = value; } }
		public float fontSizeMax { get { return m_fontSizeMax; } set { m_fontSizeMax = value; } }
		public HorizontalAlignmentOptions horizontalAlignment { get { return m_HorizontalAlignment; } set { m_HorizontalAlignment = value; } }

		public float alpha
		{
			get { return color.a; }
			set { Color c = color; c.a = value; color = c; }
		}

		/// <summary>
		/// In this stub these three values are only stored. In TextMeshPro, faceColor, outlineColor
		/// and outlineWidth are read from and written to the text's material.
		/// </summary>
		public Color32 faceColor { get { return m_faceColor; } set { m_faceColor = value; } }
		public Color32 outlineColor { get { return m_outlineColor; } set { m_outlineColor = value; } }
		public float outlineWidth { get { return m_outlineWidth; } set { m_outlineWidth = value; } }
	}

	public class TextMeshProUGUI : TMP_Text
	{
	}

	public class TextMeshPro : TMP_Text
	{
	}
}
