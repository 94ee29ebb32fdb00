/*
 * Draws screen-space triangles from each SpriteBurstList, one pooled GameObject per triangle, all
 * using breakMaterial with the current 3D and 2D screen captures. doRender clears IsFrameDraw on
 * every pooled object and fills objects in order, creating more when the pool runs short. It marks
 * each filled object and finally hides the rest. Pooled objects are never destroyed, so the pool
 * stays at its largest size.
 */
using System.Collections.Generic;
using UnityEngine.Rendering;
using Msg;
using UnityEngine;
using static Msg.SpriteBurstList.Types;

public class SpriteBurstManager : RenderManager<SpriteBurstManager, SpriteBurstList>
{
	/// <summary>
	/// Pool of triangle objects; doRender walks it by one index across all lists in the message.
	/// </summary>
	private List<SpriteInfo> breakSpriteList_ = new List<SpriteInfo>();

	public Material breakMaterial;

	public GameObject breakRootObject;

	protected override void doRender(SpriteBurstList mes)
	{
		foreach (SpriteInfo breakSprite in breakSpriteList_)
		{
			breakSprite.IsFrameDraw = false;
		}
		// num counts triangles across the whole message; num2 indexes Color within the current
		// list and restarts at 0 per list.
		int num = 0;
		int num2 = 0;
		int count = mes.Sprites.Count;
		for (int i = 0; i < count; i++)
		{
			SpriteBurstListInfo spriteBurstListInfo = mes.Sprites[i];
			num2 = 0;
			int count2 = spriteBurstListInfo.Posuv.Count;
			// Each pass consumes 12 Posuv floats (three x,y positions, then three u,v) and 3 Color
			// entries, so Posuv needs a multiple of 12 values and Color three per triangle.
			for (int j = 0; j < count2;)
			{
				SpriteInfo spriteInfo;
				GameObject gameObject;
				MeshRenderer meshRenderer;
				MeshFilter meshFilter;
				if (breakSpriteList_.Count <= num)
				{
					gameObject = new GameObject();
					gameObject.layer = 8;
					gameObject.tag = "Sprite";
					gameObject.transform.SetParent(breakRootObject.transform);
					gameObject.transform.position = Vector3.zero;
					gameObject.transform.localScale = Vector3.one;
					spriteInfo = gameObject.AddComponent<SpriteInfo>();
					breakSpriteList_.Add(spriteInfo);
					meshRenderer = gameObject.AddComponent<MeshRenderer>();
					meshFilter = gameObject.AddComponent<MeshFilter>();
					meshFilter.mesh = new Mesh();
					spriteInfo.MeshRenderer = meshRenderer;
					spriteInfo.MeshFilter = meshFilter;
					meshRenderer.lightProbeUsage = LightProbeUsage.Off;
					meshRenderer.reflectionProbeUsage = ReflectionProbeUsage.Off;
					meshRenderer.shadowCastingMode = ShadowCastingMode.Off;
					meshRenderer.receiveShadows = false;
					meshRenderer.allowOcclusionWhenDynamic = false;
				}
				else
				{
					spriteInfo = breakSpriteList_[num];
					gameObject = spriteInfo.gameObject;
					meshRenderer = spriteInfo.MeshRenderer;
					meshFilter = spriteInfo.MeshFilter;
				}
				// Textures are set on the shared breakMaterial for every triangle, so all
				// triangles see the same captures.
				meshRenderer.material = breakMaterial;
				breakMaterial.SetTexture("_samp0", SerializedMonoSingleton<CameraCaptureManager>.Instance.ScreenCaptureTexture3D());
				breakMaterial.SetTexture("_samp1", SerializedMonoSingleton<CameraCaptureManager>.Instance.ScreenCaptureTexture2D());
				Mesh mesh = meshFilter.mesh;
				// Colours are packed RGBA, high byte first.
				Color color = new Color((float)((spriteBurstListInfo.Color[num2] >> 24) & 0xFF) / 255f, (float)((spriteBurstListInfo.Color[num2] >> 16) & 0xFF) / 255f, (float)((spriteBurstListInfo.Color[num2] >> 8) & 0xFF) / 255f, (float)(spriteBurstListInfo.Color[num2] & 0xFF) / 255f);
				num2++;
				Color color2 = new Color((float)((spriteBurstListInfo.Color[num2] >> 24) & 0xFF) / 255f, (float)((spriteBurstListInfo.Color[num2] >> 16) & 0xFF) / 255f, (float)((spriteBurstListInfo.Color[num2] >> 8) & 0xFF) / 255f, (float)(spriteBurstListInfo.Color[num2] & 0xFF) / 255f);
				num2++;
				Color color3 = new Color((float)((spriteBurstListInfo.Color[num2] >> 24) & 0xFF) / 255f, (float)((spriteBurstListInfo.Color[num2] >> 16) & 0xFF) / 255f, (float)((spriteBurstListInfo.Color[num2] >> 8) & 0xFF) / 255f, (float)(spriteBurstListInfo.Color[num2] & 0xFF) / 255f);
				num2++;
				Vector3[] array = new Vector3[3];
				// Pixels become units: x/100, and y is flipped against a 1080 height, so (300, 0)
				// becomes (3, 10.8).
				array[0].x = spriteBurstListInfo.Posuv[j++] / 100f;
				array[0].y = (1080f - spriteBurstListInfo.Posuv[j++]) / 100f;
				array[1].x = spriteBurstListInfo.Posuv[j++] / 100f;
				array[1].y = (1080f - spriteBurstListInfo.Posuv[j++]) / 100f;
				array[2].x = spriteBurstListInfo.Posuv[j++] / 100f;
				array[2].y = (1080f - spriteBurstListInfo.Posuv[j++]) / 100f;
				// The centroid becomes the object's position and is subtracted from the vertices:
				// (0,0), (300,0), (0,300) give centroid (1, 9.8) and local vertices (-1, 1), (2,
				// 1), (-1, -2).
				float num3 = (array[0].x + array[1].x + array[2].x) / 3f;
				float num4 = (array[0].y + array[1].y + array[2].y) / 3f;
				array[0].x -= num3;
				array[0].y -= num4;
				array[1].x -= num3;
				array[1].y -= num4;
				array[2].x -= num3;
				array[2].y -= num4;
				gameObject.transform.localPosition = new Vector3(num3, num4, 0f);
				gameObject.transform.localRotation = Quaternion.identity;
				gameObject.transform.localScale = Vector3.one;
				mesh.vertices = new Vector3[3]
				{
					new Vector3(array[0].x, array[0].y, array[0].z),
					new Vector3(array[1].x, array[1].y, array[1].z),
					new Vector3(array[2].x, array[2].y, array[2].z)
				};
				Vector2[] array2 = new Vector2[3];
				array2[0].x = spriteBurstListInfo.Posuv[j++];
				// v is flipped as 1 - v.
				array2[0].y = 1f - spriteBurstListInfo.Posuv[j++];
				array2[1].x = spriteBurstListInfo.Posuv[j++];
				array2[1].y = 1f - spriteBurstListInfo.Posuv[j++];
				array2[2].x = spriteBurstListInfo.Posuv[j++];
				array2[2].y = 1f - spriteBurstListInfo.Posuv[j++];
				mesh.uv = new Vector2[3]
				{
					new Vector2(array2[0].x, array2[0].y),
					new Vector2(array2[1].x, array2[1].y),
					new Vector2(array2[2].x, array2[2].y)
				};
				mesh.triangles = new int[3] { 0, 1, 2 };
				mesh.colors = new Color[3] { color, color2, color3 };
				meshRenderer.sortingOrder = spriteBurstListInfo.Header.SortOrderNo;
				// Passing false keeps the mesh readable so it can be rewritten next frame.
				mesh.UploadMeshData(false);
				spriteInfo.IsFrameDraw = true;
				gameObject.SetActiveEx(true);
				num++;
			}
		}
		// Pool entries not filled this frame are hidden, not destroyed.
		foreach (SpriteInfo breakSprite2 in breakSpriteList_)
		{
			if (!breakSprite2.IsFrameDraw)
			{
				breakSprite2.gameObject.SetActiveEx(false);
			}
		}
	}
}
