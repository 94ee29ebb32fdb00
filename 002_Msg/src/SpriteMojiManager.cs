/*
 * Draws each glyph of a sprite-text message as its own GameObject, whose mesh is a textured quad
 * or triangle. doRender keeps a pool of these objects in spriteMojiList_ and reuses them by index.
 * Before drawing, it clears every pooled object's IsFrameDraw flag. It sets the flag for each
 * glyph it draws, and afterwards it deactivates every object still unflagged. Materials come from
 * GetCacheMaterial, which instantiates one per font, format and error flag and keeps it in
 * cacheMaterials__.
 */
using App;
using Cysharp.Text;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using TMPro;

using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.TextCore;

using Mesh = UnityEngine.Mesh;


public class SpriteMojiManager : RenderManager<SpriteMojiManager, Msg.SpriteMojiList>
{
	public static bool LogEnabled = false;

	/// <summary>
	/// スプライト文字を貼り付ける先.
	/// </summary>
	public GameObject ObjectPlaces;

	[SerializeField]
	List<GameObject> spriteMojiList_ = new List<GameObject>();

	/// <summary>
	/// Keys are hash byte arrays. The comparer below compares them by content, so a freshly
	/// computed array with the same bytes finds the earlier entry.
	/// </summary>
	[SerializeField]
	private Dictionary<byte[], Material> cacheMaterials__ = new Dictionary<byte[], Material>(new ByteArrayComparer());

	private class ByteArrayComparer : IEqualityComparer<byte[]>
	{
		public bool Equals(byte[] x, byte[] y) => StructuralComparisons.StructuralEqualityComparer.Equals(x, y);
		public int GetHashCode(byte[] obj) => obj == null ? 0 : StructuralComparisons.StructuralEqualityComparer.GetHashCode(obj);
	}

	/// <summary>
	/// Returns one shared material per font asset name, format string and error flag, creating it on
	/// the first request. The format is "size,emphasis,outlineColour"; an unparsable colour falls back to
	/// white.
	/// </summary>
	Material GetCacheMaterial(FontManager.FontData fontData, string format, bool fontErrorFlag)
	{
		// The error flag is part of the key, so errored and clean glyphs of the same font and
		// format get separate materials.
		var hash = StringLib.GenHashLite($"{fontData.fontAsset.name}-{format}-{fontErrorFlag}").Hash;

		if (cacheMaterials__.ContainsKey(hash))
		{
			return cacheMaterials__[hash];
		}

		// Needs at least three comma-separated parts. The first two must parse as integers, or
		// int.Parse throws.
		var tList = format.Split(',');
		var fontSize = int.Parse(tList[0]);
		var emType = int.Parse(tList[1]);
		Color outlineColor;
		if (ColorUtility.TryParseHtmlString(tList[2], out outlineColor) == false)
		{
			outlineColor = Color.white;
		}

		var material = UnityEngine.Object.Instantiate(fontData.fontAsset.material);
		material.SetColor(ShaderUtilities.ID_FaceColor, Color.white);

		// The 0x40 bit is tested before 0x10. So a value such as 0x50 gets the white outline of
		// width 1. 0x10 alone uses the parsed colour and fontData.outlineWidth.
		if ((emType & 0x40) == 0x40)
		{
			material.EnableKeyword(ShaderUtilities.Keyword_Outline);
			material.SetColor(ShaderUtilities.ID_OutlineColor, Color.white);
			material.SetFloat(ShaderUtilities.ID_FaceDilate, fontData.faceDilate);
			material.SetFloat(ShaderUtilities.ID_OutlineWidth, 1f);
		}
		else if ((emType & 0x10) == 0x10)
		{
			material.EnableKeyword(ShaderUtilities.Keyword_Outline);
			material.SetColor(ShaderUtilities.ID_OutlineColor, outlineColor);
			material.SetFloat(ShaderUtilities.ID_FaceDilate, fontData.faceDilate);
			material.SetFloat(ShaderUtilities.ID_OutlineWidth, fontData.outlineWidth);
		}
		else
		{
			material.DisableKeyword(ShaderUtilities.Keyword_Outline);
		}

		// Underlay overrides outline. 0xC0, for example, ends with only a black underlay offset
		// 0.25 along x.
		if ((emType & 0x80) == 0x80)
		{
			material.DisableKeyword(ShaderUtilities.Keyword_Outline);
			material.EnableKeyword(ShaderUtilities.Keyword_Underlay);
			material.SetColor(ShaderUtilities.ID_UnderlayColor, Color.black);
			material.SetFloat(ShaderUtilities.ID_UnderlayOffsetX, 0.25f);
			material.SetFloat(ShaderUtilities.ID_UnderlayOffsetY, 0f);
			material.SetFloat(ShaderUtilities.ID_UnderlayDilate, 0.05f);
			material.SetFloat(ShaderUtilities.ID_UnderlaySoftness, 0f);
		}
		else
		{
			material.DisableKeyword(ShaderUtilities.Keyword_Underlay);
		}

		if (fontErrorFlag)
		{
			material.SetColor(ShaderUtilities.ID_FaceColor, Color.red);
			material.SetColor(ShaderUtilities.ID_OutlineColor, Color.red);
		}

		cacheMaterials__.Add(hash, material);

		return material;
	}

	protected override void doRender(Msg.SpriteMojiList mes)
	{
		// Clears every flag first, so the closing loop hides objects that this message no longer
		// needs.
		foreach (var spriteMojiName in spriteMojiList_)
		{
			var spriteMoji = spriteMojiName.GetComponent<SpriteTextInfo>();

			spriteMoji.IsFrameDraw = false;
		}
		//--
		int pos = 0;

		{
			// pos is both the pool index and the count of glyphs drawn. It advances only for
			// glyphs actually drawn, so skipped entries use no pool slot.
			var listCount = mes.Spritemojis.Count;
			for (int i = 0; i < listCount; i++)
			{
				var spriteMojiInfo = mes.Spritemojis[i];
				// Skips code 32 (a space) and any code whose unsigned value is at or above
				// 0xFFFFCDCD.
				if (spriteMojiInfo.Code == 32 || (uint)spriteMojiInfo.Code >= 0xFFFFCDCD)
				{
					continue;
				}

				if (SerializedMonoSingleton<FontManager>.Instance.GetFontCharacter(FontManager.FontGroup.SpriteText, spriteMojiInfo.FontNo, (uint)spriteMojiInfo.Code,
					out var fontData, out var fontChara, out var fontErrorFlag) == false)
				{
					continue;
				}

				GameObject spriteMojiWork;
				MeshRenderer meshRenderer;

				// The pool grows by exactly one object when pos reaches its end. A new object gets
				// a SpriteTextInfo, a MeshRenderer and a MeshFilter holding a new Mesh.
				if (spriteMojiList_.Count <= pos)
				{
					//	文字の数が足りない.
					spriteMojiWork = new GameObject();

					spriteMojiWork.layer = (int)Layer.UI;
					spriteMojiWork.tag = "Text";
					spriteMojiWork.transform.SetParent(ObjectPlaces.transform);
					spriteMojiWork.transform.position = Vector3.zero;

					spriteMojiWork.AddComponent<SpriteTextInfo>();
					spriteMojiList_.Add(spriteMojiWork);

					meshRenderer = spriteMojiWork.AddComponent<MeshRenderer>();
					spriteMojiWork.AddComponent<MeshFilter>().mesh = new Mesh();

					meshRenderer.material.SetTexture("_MainTex", SerializedMonoSingleton<PkgResourceManager>.Instance.DummyTextTexture);

					// 影を落とさないなら全てのオプションはオフ

					meshRenderer.lightProbeUsage = LightProbeUsage.Off;
					meshRenderer.reflectionProbeUsage = ReflectionProbeUsage.Off;
					meshRenderer.shadowCastingMode = ShadowCastingMode.Off;

					meshRenderer.receiveShadows = false;
					meshRenderer.allowOcclusionWhenDynamic = false;
				}
				else
				{
					// A reused object gets its layer, tag, parent and position applied again, as a
					// new one does.
					spriteMojiWork = spriteMojiList_[pos];

					spriteMojiWork.layer = (int)Layer.UI;
					spriteMojiWork.tag = "Text";
					spriteMojiWork.transform.SetParent(ObjectPlaces.transform);
					spriteMojiWork.transform.position = Vector3.zero;

					meshRenderer = spriteMojiWork.GetComponent<MeshRenderer>();

					spriteMojiWork.GetComponent<MeshFilter>();
				}

				// Each Color entry packs RGBA with red in the top byte. 0xFF000080 gives red 1,
				// green 0, blue 0 and alpha about 0.5.
				var vcolor0 = new Color((spriteMojiInfo.Color[0] >> 24 & 0xff) / 255.0f,
					(spriteMojiInfo.Color[0] >> 16 & 0xff) / 255.0f,
					(spriteMojiInfo.Color[0] >> 8 & 0xff) / 255.0f,
					(spriteMojiInfo.Color[0] & 0xff) / 255.0f);

				var vcolor1 = new Color((spriteMojiInfo.Color[1] >> 24 & 0xff) / 255.0f,
					(spriteMojiInfo.Color[1] >> 16 & 0xff) / 255.0f,
					(spriteMojiInfo.Color[1] >> 8 & 0xff) / 255.0f,
					(spriteMojiInfo.Color[1] & 0xff) / 255.0f);

				// scolor0 decodes the same Color[1] value as vcolor1.
				var scolor0 = new Color((spriteMojiInfo.Color[1] >> 24 & 0xff) / 255.0f,
					(spriteMojiInfo.Color[1] >> 16 & 0xff) / 255.0f,
					(spriteMojiInfo.Color[1] >> 8 & 0xff) / 255.0f,
					(spriteMojiInfo.Color[1] & 0xff) / 255.0f);

				if (fontErrorFlag)
				{
					scolor0 = vcolor0 = vcolor1 = Color.red;
				}

				// The format string is fixed, so only the font asset and the error flag pick the
				// material. Outline and underlay stay off.
				var material = GetCacheMaterial(fontData, $"0,0,#FFFFFFFF", fontErrorFlag);

				// The material is shared by every glyph using the same key, so this atlas
				// assignment applies to all of them.
				material.mainTexture = fontData.fontAsset.atlasTexture;
				meshRenderer.material = material;

				//---
				var glyphRect = fontChara.glyph.glyphRect;
				var mesh = meshRenderer.GetComponent<MeshFilter>().mesh;
				mesh.Clear();

				var texSrc = fontData.fontAsset.atlasTexture;
				// Normalises the glyph rectangle to UV space. A rect at x = 256 and width 64 in a
				// 1024-wide atlas gives u = 0.25 and width 0.0625.
				float texX = (float)glyphRect.x / (float)texSrc.width;
				float texY = (float)glyphRect.y / (float)texSrc.height;
				float texWidth = (float)glyphRect.width / (float)texSrc.width;
				float texHeight = (float)glyphRect.height / (float)texSrc.height;

				var uvs = new Vector2[4];
				uvs[0].x = texX;
				uvs[0].y = texY;
				uvs[1].x = texX + texWidth;
				uvs[1].y = texY;
				uvs[2].x = texX + texWidth;
				uvs[2].y = texY + texHeight;
				uvs[3].x = texX;
				uvs[3].y = texY + texHeight;

				// Eight values form a quad of four x, y pairs. Otherwise the first six form a
				// triangle. Each value is divided by 100 and y is flipped against 1080, so (960,
				// 540) becomes (9.6, 5.4).
				if (spriteMojiInfo.Pos.Count == 8)
				{
					var vert = new Vector3[4];
					vert[0].x = spriteMojiInfo.Pos[0] / 100.0f;
					vert[0].y = (1080.0f - spriteMojiInfo.Pos[1]) / 100.0f;
					vert[1].x = spriteMojiInfo.Pos[2] / 100.0f;
					vert[1].y = (1080.0f - spriteMojiInfo.Pos[3]) / 100.0f;
					vert[2].x = spriteMojiInfo.Pos[4] / 100.0f;
					vert[2].y = (1080.0f - spriteMojiInfo.Pos[5]) / 100.0f;
					vert[3].x = spriteMojiInfo.Pos[6] / 100.0f;
					vert[3].y = (1080.0f - spriteMojiInfo.Pos[7]) / 100.0f;

					float minX, minY, d;
					minX = vert[0].x;
					minY = vert[0].y;
					for (int j = 1; j < 4; j++)
					{
						minX = Mathf.Min(minX, vert[j].x);
						minY = Mathf.Min(minY, vert[j].y);
					}
					d = Mathf.Abs(minX);
					minY = Mathf.Abs(minY);

					var pos2 = new Vector2[4];

					for (int j = 0; j < 4; j++)
					{
						pos2[j] = new Vector2(vert[j].x + d, vert[j].y + minY);
					}

					// Computes two signed areas from the shifted corners. The pivot then lies on
					// the edge from vert[0] to vert[3], at the fraction aabc / (aabc + acda).
					var aabc = ((pos2[2].x - pos2[3].x) * (pos2[0].y - pos2[1].y) - (pos2[2].y - pos2[1].y) * (pos2[0].x - pos2[1].x)) / 2;
					var acda = ((pos2[2].x - pos2[1].x) * (pos2[1].y - pos2[3].y) - (pos2[2].y - pos2[1].y) * (pos2[1].x - pos2[3].x)) / 2;

					minX = vert[0].x + (vert[3].x - vert[0].x) * aabc / (aabc + acda);
					minY = vert[0].y + (vert[3].y - vert[0].y) * aabc / (aabc + acda);

					// Makes the vertices relative to the pivot and puts the pivot into
					// localPosition. The glyph therefore lands where Pos placed it, while rotation
					// or scaling would act around the pivot.
					vert[0].x -= minX;
					vert[0].y -= minY;
					vert[1].x -= minX;
					vert[1].y -= minY;
					vert[2].x -= minX;
					vert[2].y -= minY;
					vert[3].x -= minX;
					vert[3].y -= minY;
					spriteMojiWork.transform.localPosition = new Vector3(minX, minY, 0);
					spriteMojiWork.transform.localRotation = Quaternion.identity;
					spriteMojiWork.transform.localScale = Vector3.one;
					// Mesh vertices 2 and 3 hold vert[3] and vert[2]. The triangles and UVs below
					// index this order.
					mesh.vertices = new Vector3[]
					{
						new Vector3(vert[0].x, vert[0].y, 0),
						new Vector3(vert[1].x, vert[1].y, 0),
						new Vector3(vert[3].x, vert[3].y, 0),
						new Vector3(vert[2].x, vert[2].y, 0),
					};
				}
				else
				{
					// Uses the centroid as pivot. (0,0), (3,0), (0,3) gives pivot (1,1) and
					// vertices (-1,-1), (2,-1), (-1,2).
					var vert = new Vector3[3];
					vert[0].x = spriteMojiInfo.Pos[0] / 100.0f;
					vert[0].y = (1080.0f - spriteMojiInfo.Pos[1]) / 100.0f;
					vert[1].x = spriteMojiInfo.Pos[2] / 100.0f;
					vert[1].y = (1080.0f - spriteMojiInfo.Pos[3]) / 100.0f;
					vert[2].x = spriteMojiInfo.Pos[4] / 100.0f;
					vert[2].y = (1080.0f - spriteMojiInfo.Pos[5]) / 100.0f;
					//重心を求める
					var minX = (vert[0].x + vert[1].x + vert[2].x) / 3;
					var minY = (vert[0].y + vert[1].y + vert[2].y) / 3;
					vert[0].x -= minX;
					vert[0].y -= minY;
					vert[1].x -= minX;
					vert[1].y -= minY;
					vert[2].x -= minX;
					vert[2].y -= minY;

					spriteMojiWork.transform.localPosition = new Vector3(minX, minY, 0);
					spriteMojiWork.transform.localRotation = Quaternion.identity;
					spriteMojiWork.transform.localScale = Vector3.one;
					mesh.vertices = new Vector3[]
					{
						new Vector3(vert[0].x, vert[0].y, 0),
						new Vector3(vert[1].x, vert[1].y, 0),
						new Vector3(vert[2].x, vert[2].y, 0),
					};
				}

				if (spriteMojiInfo.Pos.Count == 8)
				{
					// Flips V. Mesh vertices 0 and 1 take v = texY + texHeight, and vertices 2 and
					// 3 take v = texY.
					mesh.uv = new Vector2[]
							{
								new Vector2(uvs[0].x, uvs[2].y),
								new Vector2(uvs[1].x, uvs[3].y),
								new Vector2(uvs[2].x, uvs[0].y),
								new Vector2(uvs[3].x, uvs[1].y),
							};

					mesh.RecalculateBounds();

					mesh.triangles = new int[]
					{
						1, 2, 0,
						3, 2, 0,
					};

					//色
					mesh.colors = new Color[]
					{
						vcolor0,
						vcolor0,
						vcolor0,
						vcolor0
					};
				}
				else
				{
					// Mode bit 0x80 maps the triangle onto corners 2, 1, 3 of the glyph rectangle
					// instead of 0, 1, 2.
					if ((spriteMojiInfo.Mode & 0x80) == 0x80)
					{
						mesh.uv = new Vector2[]
						{
							new Vector2(uvs[2].x, uvs[2].y),
							new Vector2(uvs[1].x, uvs[1].y),
							new Vector2(uvs[3].x, uvs[3].y),
						};
					}
					else
					{
						mesh.uv = new Vector2[]
						{
							new Vector2(uvs[0].x, uvs[0].y),
							new Vector2(uvs[1].x, uvs[1].y),
							new Vector2(uvs[2].x, uvs[2].y)
						};
					}

					mesh.triangles = new int[]
					{
						0, 1, 2,
					};

					//色
					mesh.colors = new Color[]
					{
						vcolor0,
						vcolor1,
						scolor0
					};
				}

				meshRenderer.sortingOrder = spriteMojiInfo.Header.SortOrderNo;
				// Passing false keeps the mesh readable, so a later render can Clear and refill
				// it.
				mesh.UploadMeshData(false);



				var s = spriteMojiWork.GetComponent<SpriteTextInfo>();
				// Marks the object as drawn, so the closing loop keeps it active.
				s.IsFrameDraw = true;

				spriteMojiWork.SetActive(true);

				pos += 1;
			}
		}

		// Unused objects are deactivated, not destroyed, so the pool keeps its size for later
		// messages.
		foreach (var spriteMojiName in spriteMojiList_)
		{
			var spriteMojiInfo = spriteMojiName.GetComponent<SpriteTextInfo>();

			if (spriteMojiInfo.IsFrameDraw == false)
			{
				spriteMojiInfo.gameObject.SetActive(false);
			}
		}
	}
}
