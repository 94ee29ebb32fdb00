// Stand-in for TMPro.TMP_FontAsset and TMP_Character: a font asset's character table, fallbacks, atlas and material, blank unless filled.
// Missing art: a blank font, one given no characters, holds a blank glyph for every character asked of it.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.TextCore;

namespace TMPro
{
	public class TMP_FontAsset : ScriptableObject
	{
		public class CharacterTable : Dictionary<uint, TMP_Character>
		{
			public new bool TryGetValue(uint key, out TMP_Character value)
			{
				if (Count > 0) return base.TryGetValue(key, out value);
				value = new TMP_Character { glyph = new Glyph() };
				return true;
			}
		}

		readonly CharacterTable m_CharacterLookupDictionary = new CharacterTable();
		Texture2D m_AtlasTexture;
		Material m_Material;

		public List<TMP_FontAsset> fallbackFontAssetTable = new List<TMP_FontAsset>();

		public CharacterTable characterLookupTable { get { return m_CharacterLookupDictionary; } }
		public Texture2D atlasTexture { get { return m_AtlasTexture ?? (m_AtlasTexture = new Texture2D(1, 1) { name = name + " Atlas" }); } }

		/// <summary>The font's material, drawing from its atlas; a blank distance-field one unless set.</summary>
		public Material material
		{
			get
			{
				if (m_Material == null) m_Material = new Material(Shader.Find("TextMeshPro/Distance Field")) { name = name + " Material", mainTexture = atlasTexture };
				return m_Material;
			}
			set { m_Material = value; }
		}
	}

	public class TMP_Character
	{
		public Glyph glyph { get; set; }
	}
}
