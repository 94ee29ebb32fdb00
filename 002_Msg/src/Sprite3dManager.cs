/*
 * Turns each frame's Sprite3dList message into Unity quads. doRender sorts the sprites by sort
 * order and reuses or creates one GameObject per sprite id in spriteCache_. It then picks a
 * shader, rebuilds the quad mesh only when the vertex hash changes, and sets blend, colour,
 * stencil and transform data. Cached ids that are not drawn this frame stay in unusedSprites_ and
 * are destroyed at the end. stencilId_ and stencelPriority_ are reset every frame and carried from
 * sprite to sprite through stencil, so the sorted order decides which mask bases pair with which
 * mask texture.
 */
using System;
using System.Collections.Generic;
using Cysharp.Text;
using Msg;
using UnityEngine;
using UnityEngine.Rendering;
using static Msg.GameFlashStruct.Types;
using static Msg.Sprite3dList.Types;

public class Sprite3dManager : RenderManager<Sprite3dManager, Msg.Sprite3dList>
{
	/// <summary>
	/// One cached sprite: its object and components plus the VertexHash of the mesh last built,
	/// which lets doRender skip rebuilding an unchanged quad.
	/// </summary>
	private class CacheObject
	{
		public ulong Id
		{
			get;
			set;
		}

		public GameObject GameObject
		{
			get;
			set;
		}

		public MeshFilter MeshFilter
		{
			get;
			set;
		}

		public MeshRenderer MeshRenderer
		{
			get;
			set;
		}

		public uint VertexHash
		{
			get;
			set;
		}
	}

	public new static bool LogEnabled;

	public static bool UseDummyTexture;

	public GameObject ObjectPlaces;

	public GameObject ObjectPlaces_MiniGame;

	/// <summary>
	/// Materials keyed by a hash of status, additive colour and texture paths; filled by
	/// GetCacheMaterial.
	/// </summary>
	private Dictionary<byte[], Material> cacheMaterials_ = new Dictionary<byte[], Material>();

	/// <summary>
	/// GetCacheMaterial removes a key from this list whenever that key is looked up again.
	/// </summary>
	private List<byte[]> removeMaterialList_ = new List<byte[]>();

	/// <summary>
	/// Per-sprite objects keyed by sprite id; kept between frames and pruned at the end of
	/// doRender.
	/// </summary>
	private Dictionary<ulong, CacheObject> spriteCache_ = new Dictionary<ulong, CacheObject>();

	/// <summary>
	/// Rebuilt each frame from spriteCache_'s keys; ids still here after the draw loop are
	/// destroyed.
	/// </summary>
	private List<ulong> unusedSprites_ = new List<ulong>();

	/// <summary>
	/// Last stencil id handed out this frame; each mask-texture sprite increments it.
	/// </summary>
	private int stencilId_;

	/// <summary>
	/// PriorityNo of the latest mask-texture sprite; starts each frame at int.MinValue, so before
	/// any mask texture sets it a mask base matches only if its own PriorityNo is int.MinValue.
	/// </summary>
	private int stencelPriority_;

	/// <summary>
	/// Maps the message's blend function to Unity's BlendOp; an unmapped value throws, unlike
	/// ConvertBlendParam.
	/// </summary>
	private BlendOp ConverdBlendFunc(SpDrawStateBlendFunc param)
	{
		switch (param)
		{
		case SpDrawStateBlendFunc.SpDrawStateBlendFuncAdd:
			return BlendOp.Add;
		case SpDrawStateBlendFunc.SpDrawStateBlendFuncMin:
			return BlendOp.Min;
		case SpDrawStateBlendFunc.SpDrawStateBlendFuncMax:
			return BlendOp.Max;
		case SpDrawStateBlendFunc.SpDrawStateBlendFuncReverseSub:
			return BlendOp.ReverseSubtract;
		case SpDrawStateBlendFunc.SpDrawStateBlendFuncSub:
			return BlendOp.Subtract;
		default:
			throw new Exception($"Unknown SpDrawStateBlendFunc: {param}");
		}
	}

	/// <summary>
	/// Maps a blend factor to Unity's BlendMode; unknown values fall back to BlendMode.Zero instead
	/// of throwing.
	/// </summary>
	private BlendMode ConvertBlendParam(SpDrawStateBlend param)
	{
		switch (param)
		{
		case SpDrawStateBlend.SpDrawStateBlendOne:
			return BlendMode.One;
		case SpDrawStateBlend.SpDrawStateBlendZero:
			return BlendMode.Zero;
		case SpDrawStateBlend.SpDrawStateBlendSrcColor:
			return BlendMode.SrcColor;
		case SpDrawStateBlend.SpDrawStateBlendInvSrcColor:
			return BlendMode.OneMinusSrcColor;
		case SpDrawStateBlend.SpDrawStateBlendSrcAlpha:
			return BlendMode.SrcAlpha;
		case SpDrawStateBlend.SpDrawStateBlendInvSrcAlpha:
			return BlendMode.OneMinusSrcAlpha;
		case SpDrawStateBlend.SpDrawStateBlendDestColor:
			return BlendMode.DstColor;
		case SpDrawStateBlend.SpDrawStateBlendInvDestColor:
			return BlendMode.OneMinusDstColor;
		case SpDrawStateBlend.SpDrawStateBlendDestAlpha:
			return BlendMode.DstAlpha;
		case SpDrawStateBlend.SpDrawStateBlendInvDestAlpha:
			return BlendMode.OneMinusDstAlpha;
		case SpDrawStateBlend.SpDrawStateBlendSrcAlphaSaturate:
			return BlendMode.SrcAlphaSaturate;
		default:
			return BlendMode.Zero;
		}
	}

	/// <summary>
	/// Returns a material for spr, creating and caching one on a miss. The key hashes status as 8
	/// hex digits, the additive colour as RGB hex with alpha dropped, and both texture paths. A
	/// per-sprite shader from ShaderManager wins; without one, the mask-base flag is checked before
	/// the mask-texture flag to pick general shader 1 or 2, else 0.
	/// </summary>
	private Material GetCacheMaterial(Msg.Sprite3dList.Types.Sprite3dInfo spr)
	{
		// ColorAdd is packed RGBA, one byte each from the high end: 0xFF800040 gives r=1, g≈0.502,
		// b=0, a≈0.251.
		Color colorAdd = new Color((float)((spr.ColorAdd >> 24) & 0xFF) / 255f, (float)((spr.ColorAdd >> 16) & 0xFF) / 255f, (float)((spr.ColorAdd >> 8) & 0xFF) / 255f, (float)(spr.ColorAdd & 0xFF) / 255f);
		ShaderParam shader = spr.Shader;
		byte[] array = StringLib.GenHashLite(ZString.Format("{0:X8}-{1}-{2}/{3}", (int)spr.Status, ColorUtility.ToHtmlStringRGB(colorAdd), spr.SrdPath, spr.FilePath)).Hash;
		Material material;
		if (cacheMaterials_.ContainsKey(array))
		{
			removeMaterialList_.Remove(array);
			material = cacheMaterials_[array];
		}
		else
		{
			Shader shader2 = SerializedMonoSingleton<ShaderManager>.Instance.GetShader(spr);
			if (shader2 != null)
			{
				material = new Material(shader2);
				// Mask shaders also need the mask texture bound to _sampMask.
				if (shader.IsMaskShader)
				{
					Texture2D texture = SerializedMonoSingleton<PkgResourceManager>.Instance.GetTexture(shader.MaskTextureSrdPath, shader.MaskTextureFilePath);
					material.SetTexture("_sampMask", texture);
				}
			}
			else if ((spr.Status & GameFlashParameterStatus.GameFlashParameterStatusMaskBase) != 0)
			{
				material = new Material(SerializedMonoSingleton<ShaderManager>.Instance.GetGeneralShader(1));
			}
			else if ((spr.Status & GameFlashParameterStatus.GameFlashParameterStatusMaskTexture) != 0)
			{
				material = new Material(SerializedMonoSingleton<ShaderManager>.Instance.GetGeneralShader(2));
			}
			else
			{
				material = new Material(SerializedMonoSingleton<ShaderManager>.Instance.GetGeneralShader(0));
			}
			cacheMaterials_.Add(array, material);
		}
		return material;
	}

	protected override void doRender(Sprite3dList mes)
	{
		if (mes.Sprite3ds.Count > 0)
		{
			// Sort ascending by SortOrderNo so stencil ids are handed out in draw order; a mask
			// texture has to be processed before the mask bases that test against it.
			mes.Sprite3ds.Sort((Msg.Sprite3dList.Types.Sprite3dInfo a, Msg.Sprite3dList.Types.Sprite3dInfo b) => a.Header.SortOrderNo.CompareTo(b.Header.SortOrderNo));
		}
		stencilId_ = 0;
		stencelPriority_ = int.MinValue;
		// Every cached id starts as unused; each drawn sprite removes its own id.
		unusedSprites_.Clear();
		foreach (KeyValuePair<ulong, CacheObject> item in spriteCache_)
		{
			unusedSprites_.Add(item.Key);
		}
		for (int i = 0; i < mes.Sprite3ds.Count; i++)
		{
			Msg.Sprite3dList.Types.Sprite3dInfo sprite3dInfo = mes.Sprite3ds[i];
			// Skipped entries keep their id in unusedSprites_, so any cached object for them is
			// destroyed at the end of the frame.
			if (sprite3dInfo.FilePath == "Polygon" || (sprite3dInfo.SrdPath == "t_tohyo_frame.srd" && sprite3dInfo.FilePath == "t_tohyo_frame_000.png"))
			{
				continue;
			}
			Texture2D texture = SerializedMonoSingleton<PkgResourceManager>.Instance.GetTexture(sprite3dInfo.SrdPath, sprite3dInfo.FilePath);
			// A missing texture skips the sprite unless UseDummyTexture substitutes the dummy
			// texture.
			if (!texture)
			{
				if (!UseDummyTexture)
				{
					continue;
				}
				texture = SerializedMonoSingleton<PkgResourceManager>.Instance.DummySpriteTexture;
			}
			GameObject gameObject = null;
			MeshRenderer meshRenderer = null;
			MeshFilter meshFilter = null;
			// 3 is the default general shader; -1 means use the sprite's own shader from
			// ShaderManager.
			int generalShaderNo = 3;
			CacheObject value;
			if (spriteCache_.TryGetValue(sprite3dInfo.Id, out value))
			{
				gameObject = value.GameObject;
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.GetComponent<Sprite3dInfo>();
				meshRenderer = value.MeshRenderer;
				meshFilter = value.MeshFilter;
			}
			else
			{
				// New objects are parented to ObjectPlaces and cached with VertexHash 0, so their
				// mesh is built on the first frame whenever the incoming hash is non-zero.
				gameObject = new GameObject();
				gameObject.tag = "Model";
				gameObject.transform.SetParent(ObjectPlaces.transform);
				gameObject.SetLayer(28, true);
				gameObject.tag = "Model";
				gameObject.SetLayer(11, true);
				gameObject.AddComponent<Sprite3dInfo>();
				meshRenderer = gameObject.AddComponent<MeshRenderer>();
				meshFilter = gameObject.AddComponent<MeshFilter>();
				value = new CacheObject
				{
					Id = sprite3dInfo.Id,
					GameObject = gameObject,
					MeshFilter = meshFilter,
					MeshRenderer = meshRenderer,
					VertexHash = 0u
				};
				spriteCache_.Add(sprite3dInfo.Id, value);
			}
			unusedSprites_.Remove(sprite3dInfo.Id);
			// Shader choice by path: t_scrum sprites and the mask or character-image t_tohyo
			// sprites use their own shader (-1), t_sub_kuro_focus.srd uses general 4, other
			// t_tohyo sprites use 5, and all others keep 3.
			if (sprite3dInfo.SrdPath.Contains("t_scrum"))
			{
				generalShaderNo = -1;
			}
			else if (sprite3dInfo.SrdPath == "t_sub_kuro_focus.srd")
			{
				generalShaderNo = 4;
			}
			else if (sprite3dInfo.SrdPath.Contains("t_tohyo"))
			{
				if ((sprite3dInfo.Status & GameFlashParameterStatus.GameFlashParameterStatusMaskBase) != 0)
				{
					generalShaderNo = -1;
				}
				else if ((sprite3dInfo.Status & GameFlashParameterStatus.GameFlashParameterStatusMaskTexture) != 0)
				{
					generalShaderNo = -1;
				}
				else if (sprite3dInfo.FilePath.Contains("t_tohyo_chara_img"))
				{
					generalShaderNo = -1;
				}
				else
				{
					generalShaderNo = 5;
				}
			}
			Shader shader = null;
			if (generalShaderNo > -1)
			{
				shader = SerializedMonoSingleton<ShaderManager>.Instance.GetGeneralShader(generalShaderNo);
			}
			else
			{
				shader = SerializedMonoSingleton<ShaderManager>.Instance.GetShader(sprite3dInfo);
				// With no per-sprite shader, fall back to general 3; generalShaderNo is reset too,
				// so the stencil block below is skipped.
				if (shader == null)
				{
					generalShaderNo = 3;
					shader = SerializedMonoSingleton<ShaderManager>.Instance.GetGeneralShader(generalShaderNo);
				}
			}
			// The material is replaced only when the shader name changes, so one Material is kept
			// across frames and re-parameterised below.
			if (meshRenderer.sharedMaterial?.shader?.name != shader.name)
			{
				meshRenderer.sharedMaterial = new Material(shader);
			}
			Material sharedMaterial = meshRenderer.sharedMaterial;
			sharedMaterial.SetTexture("_samp", texture);
			if (value.VertexHash != sprite3dInfo.VertexHash)
			{
				Vector3[] array = new Vector3[4];
				Vector2[] array2 = new Vector2[4];
				// 3D sprites pack 5 floats per corner (x, y, z, u, v), 20 in all; 2D sprites pack
				// 4 per corner (x, y, u, v), 16 in all, with z left at 0.
				if (sprite3dInfo.Is_3dVertex)
				{
					for (int j = 0; j < 4; j++)
					{
						array[j].x = sprite3dInfo.Pos[j * 5];
						array[j].y = sprite3dInfo.Pos[j * 5 + 1];
						array[j].z = sprite3dInfo.Pos[j * 5 + 2];
						array2[j].x = sprite3dInfo.Pos[j * 5 + 3];
						array2[j].y = sprite3dInfo.Pos[j * 5 + 4];
					}
				}
				else
				{
					for (int k = 0; k < 4; k++)
					{
						if (sprite3dInfo.SrdPath == "t_sub_kuro_focus.srd")
						{
							array[k].x = sprite3dInfo.Pos[k * 4] / 100f;
							array[k].y = (1080f - sprite3dInfo.Pos[k * 4 + 1]) / 100f;
						}
						else
						{
							// Scaling by -0.01 and then /100 maps x = 960 to -0.096.
							array[k].x = sprite3dInfo.Pos[k * 4] * (-0.01f) / 100f;
							array[k].y = sprite3dInfo.Pos[k * 4 + 1] * (-0.01f) / 100f;
						}
						array2[k].x = sprite3dInfo.Pos[k * 4 + 2];
						array2[k].y = sprite3dInfo.Pos[k * 4 + 3];
					}
				}
				meshFilter.mesh.Clear();
				// t_sub_kuro_focus.srd gets a fixed unit quad centred on the origin; its placement
				// comes from the matrix applied further down.
				if (sprite3dInfo.SrdPath == "t_sub_kuro_focus.srd")
				{
					meshFilter.mesh.vertices = new Vector3[4]
					{
						new Vector3(-0.5f, -0.5f, 0f),
						new Vector3(0.5f, -0.5f, 0f),
						new Vector3(-0.5f, 0.5f, 0f),
						new Vector3(0.5f, 0.5f, 0f)
					};
				}
				else
				{
					meshFilter.mesh.vertices = new Vector3[4]
					{
						new Vector3(array[0].x, array[0].y, array[0].z),
						new Vector3(array[1].x, array[1].y, array[1].z),
						new Vector3(array[2].x, array[2].y, array[2].z),
						new Vector3(array[3].x, array[3].y, array[3].z)
					};
				}
				// Each corner keeps its own u but takes the v of its partner (0 with 2, 1 with 3),
				// mirroring the texture between those pairs.
				meshFilter.mesh.uv = new Vector2[4]
				{
					new Vector2(array2[0].x, array2[2].y),
					new Vector2(array2[1].x, array2[3].y),
					new Vector2(array2[2].x, array2[0].y),
					new Vector2(array2[3].x, array2[1].y)
				};
				// Two triangles, 3-0-1 and 3-2-0, cover the quad.
				meshFilter.mesh.triangles = new int[6] { 3, 0, 1, 3, 2, 0 };
				meshFilter.mesh.RecalculateBounds();
				meshFilter.mesh.RecalculateNormals();
				// Vertex colours are optional; when present, four packed RGBA values are read, one
				// per corner.
				if (sprite3dInfo.Vcolor.Count > 0)
				{
					Color[] array3 = new Color[4];
					for (int l = 0; l < 4; l++)
					{
						uint num = (uint)sprite3dInfo.Vcolor[l];
						array3[l] = new Color((float)((num >> 24) & 0xFF) / 255f, (float)((num >> 16) & 0xFF) / 255f, (float)((num >> 8) & 0xFF) / 255f, (float)(num & 0xFF) / 255f);
					}
					meshFilter.mesh.colors = array3;
				}
				// Stored only after a full rebuild so the next frame with the same hash skips it.
				value.VertexHash = sprite3dInfo.VertexHash;
			}
			meshRenderer.sortingOrder = sprite3dInfo.Header.SortOrderNo;
			meshRenderer.rendererPriority = sprite3dInfo.Header.SortOrderNo;
			Color color = new Color((float)((sprite3dInfo.ColorAdd >> 24) & 0xFF) / 255f, (float)((sprite3dInfo.ColorAdd >> 16) & 0xFF) / 255f, (float)((sprite3dInfo.ColorAdd >> 8) & 0xFF) / 255f, (float)(sprite3dInfo.ColorAdd & 0xFF) / 255f);
			sharedMaterial.color = color;
			Material material = sharedMaterial;
			// Blend factors and ops reach the material as the integer values of BlendMode and
			// BlendOp.
			material.SetInt("_BlendSrcColor", (int)ConvertBlendParam(sprite3dInfo.Shader.BlendParamSrcColor));
			material.SetInt("_BlendDstColor", (int)ConvertBlendParam(sprite3dInfo.Shader.BlendParamDestColor));
			material.SetInt("_BlendSrcAlpha", (int)ConvertBlendParam(sprite3dInfo.Shader.BlendParamSrcAlpha));
			material.SetInt("_BlendDstAlpha", (int)ConvertBlendParam(sprite3dInfo.Shader.BlendParamDestAlpha));
			material.SetInt("_BlendOpColor", (int)ConverdBlendFunc(sprite3dInfo.Shader.BlendFuncColor));
			material.SetInt("_BlendOpAlpha", (int)ConverdBlendFunc(sprite3dInfo.Shader.BlendFuncAlpha));
			// Only sprites on their own shader get stencil, sprite colour, alpha and render queue
			// 3000. _ColorMask is chosen by checking the mask-texture flag first, then a mask base
			// with a mask shader, then a missing alpha-enable flag.
			if (generalShaderNo == -1)
			{
				stencil(sprite3dInfo, material);
				material.SetColor("_sp_color", color);
				material.SetFloat("_sp_alpha", sprite3dInfo.Shader.SpAlpha);
				material.renderQueue = 3000;
				if ((sprite3dInfo.Status & GameFlashParameterStatus.GameFlashParameterStatusMaskTexture) != 0)
				{
					material.SetFloat("_ColorMask", 1f);
				}
				else if ((sprite3dInfo.Status & GameFlashParameterStatus.GameFlashParameterStatusMaskBase) != 0 && sprite3dInfo.Shader.IsMaskShader)
				{
					material.SetFloat("_ColorMask", 14f);
				}
				else if ((sprite3dInfo.Status & GameFlashParameterStatus.GameFlashParameterStatusAlphaEnable) == 0)
				{
					material.SetFloat("_ColorMask", 14f);
				}
			}
			// Without a matrix, position stays as zeroed on reuse, while rotation and scale keep
			// their previous values.
			if (sprite3dInfo.Matrix_3d.Count <= 0)
			{
				continue;
			}
			// Each Matrix_3d entry supplies one column of the matrix.
			Matrix4x4 m = new Matrix4x4(new Vector4(sprite3dInfo.Matrix_3d[0].Val[0], sprite3dInfo.Matrix_3d[0].Val[1], sprite3dInfo.Matrix_3d[0].Val[2], sprite3dInfo.Matrix_3d[0].Val[3]), new Vector4(sprite3dInfo.Matrix_3d[1].Val[0], sprite3dInfo.Matrix_3d[1].Val[1], sprite3dInfo.Matrix_3d[1].Val[2], sprite3dInfo.Matrix_3d[1].Val[3]), new Vector4(sprite3dInfo.Matrix_3d[2].Val[0], sprite3dInfo.Matrix_3d[2].Val[1], sprite3dInfo.Matrix_3d[2].Val[2], sprite3dInfo.Matrix_3d[2].Val[3]), new Vector4(sprite3dInfo.Matrix_3d[3].Val[0], sprite3dInfo.Matrix_3d[3].Val[1], sprite3dInfo.Matrix_3d[3].Val[2], sprite3dInfo.Matrix_3d[3].Val[3]));
			// t_sub_kuro_focus.srd is placed from the matrix alone: translation for position,
			// column 2 as forward and column 1 as up for rotation.
			if (sprite3dInfo.SrdPath == "t_sub_kuro_focus.srd")
			{
				gameObject.transform.localPosition = m.GetTranslation();
				gameObject.transform.localScale = Vector3.one;
				gameObject.transform.localRotation = Quaternion.LookRotation(m.GetColumn(2), m.GetColumn(1));
				continue;
			}
			// Other sprites start from an identity transform, which FloatData overrides when
			// present.
			gameObject.transform.localPosition = Vector3.zero;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localRotation = Quaternion.identity;
			if (sprite3dInfo.FloatData.Count <= 0)
			{
				continue;
			}
			// FloatData layout: 3-5 Euler rotation, 6-8 scale (x negated, times 100), 9-11 parent
			// position, 12-14 parent rotation, 15-17 parent scale.
			gameObject.transform.localPosition = m.GetTranslation();
			gameObject.transform.localScale = new Vector3(sprite3dInfo.FloatData[6] * -1f, sprite3dInfo.FloatData[7], sprite3dInfo.FloatData[8]) * 100f;
			// Billboards face the first 3D camera, then add the FloatData rotation with 180 added
			// to Y.
			if (sprite3dInfo.IsBillbord)
			{
				gameObject.transform.LookAt(SerializedMonoSingleton<CameraManager>.Instance.Camera3D[0].transform);
				gameObject.transform.eulerAngles += new Vector3(sprite3dInfo.FloatData[3], sprite3dInfo.FloatData[4] + 180f, sprite3dInfo.FloatData[5]);
			}
			else
			{
				gameObject.transform.localRotation = Quaternion.Euler(sprite3dInfo.FloatData[3], sprite3dInfo.FloatData[4], sprite3dInfo.FloatData[5]);
			}
			// Parent data applies only when FloatData has more than 9 values and the path lacks
			// t_tohyo.
			if (sprite3dInfo.FloatData.Count <= 9 || sprite3dInfo.SrdPath.Contains("t_tohyo"))
			{
				continue;
			}
			// The parent is ObjectPlaces for objects created here and is shared, so each sprite
			// reaching this point overwrites the same parent transform.
			gameObject.transform.parent.localPosition = new Vector3(sprite3dInfo.FloatData[9], sprite3dInfo.FloatData[10], sprite3dInfo.FloatData[11] - 1f);
			if (sprite3dInfo.IsBillbord)
			{
				gameObject.transform.LookAt(SerializedMonoSingleton<CameraManager>.Instance.Camera3D[0].transform);
				gameObject.transform.eulerAngles += new Vector3(sprite3dInfo.FloatData[12], sprite3dInfo.FloatData[13] + 180f, sprite3dInfo.FloatData[14]);
			}
			else
			{
				gameObject.transform.parent.localRotation = Quaternion.Euler(sprite3dInfo.FloatData[12], sprite3dInfo.FloatData[13], sprite3dInfo.FloatData[14]);
			}
			gameObject.transform.parent.localScale = new Vector3(sprite3dInfo.FloatData[15], sprite3dInfo.FloatData[16], sprite3dInfo.FloatData[17]);
			material.SetInt("_ZTestMode", 4);
		}
		// Free the material, mesh and object of every cached id not drawn this frame, then drop
		// the id from the cache.
		foreach (ulong unusedSprite in unusedSprites_)
		{
			if (spriteCache_.TryGetValue(unusedSprite, out var value2))
			{
				UnityEngine.Object.Destroy(value2.MeshRenderer.sharedMaterial);
				UnityEngine.Object.Destroy(value2.MeshFilter.sharedMesh);
				UnityEngine.Object.Destroy(value2.GameObject);
			}
			spriteCache_.Remove(unusedSprite);
		}
	}

	/// <summary>
	/// A mask-texture sprite takes a new stencil id and records its PriorityNo; a later mask base
	/// with that PriorityNo reuses the id with another comparison. The mask-base flag is tested
	/// first, and sprites with neither flag leave stencil properties unchanged.
	/// </summary>
	private void stencil(Msg.Sprite3dList.Types.Sprite3dInfo spr, Material mat)
	{
		if ((spr.Status & GameFlashParameterStatus.GameFlashParameterStatusMaskBase) != 0)
		{
			if (stencelPriority_ == spr.Header.PriorityNo)
			{
				mat.SetInt("_StenciId", stencilId_);
				mat.SetInt("_StencilComp", 3);
			}
		}
		else if ((spr.Status & GameFlashParameterStatus.GameFlashParameterStatusMaskTexture) != 0)
		{
			stencelPriority_ = spr.Header.PriorityNo;
			mat.SetInt("_StenciId", ++stencilId_);
			mat.SetInt("_StencilComp", 8);
			mat.SetInt("_StencilOp", 2);
		}
	}
}
