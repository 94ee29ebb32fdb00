/*
 * Applies post-processing to its camera and captures frames. OnRenderImage chains the materials
 * kept per id in a serialized list, and GetPostEffectMaterial creates an id's material from shader
 * on first request. With the list empty, it blits through a single lazily made material instead.
 * Command-buffer filters attach per id to camera events, each passing the camera target through
 * its material via a temporary texture. Removing one detaches it and destroys its material.
 * TakeCapture copies a frame into one of two alternating render textures and hands it over once
 * the frame ends.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine.Rendering;


[RequireComponent(typeof(Camera))]
public class CameraPostEffect : MonoBehaviour
{
	public static bool LogEnabled;
	public static bool FileSave;

	public Shader shader;
	Material material_;

	private class valueData
	{
		public ulong Key;
		public Material Value;
	}

	[SerializeField]
	List<valueData> PostEffectMaterialList = new List<valueData>();

	public Material GetPostEffectMaterial(ulong id)
	{
		// The lookup runs before creation, so this path adds at most one entry per id.
		valueData data = PostEffectMaterialList.FirstOrDefault(d => d.Key == id);
		if (data != null)
		{
			return data.Value;
		}

		return AddPostEffectMaterial(id);
	}

	private Material AddPostEffectMaterial(ulong id)
	{
		var data = new valueData()
		{
			Key = id,
			Value = new Material(shader)
		};

		PostEffectMaterialList.Add(data);

		return data.Value;
	}

	public void RemovePostEffectMaterial(ulong id)
	{
		valueData data = PostEffectMaterialList.FirstOrDefault(d => d.Key == id);
		if (data != null)
		{
			// The material is destroyed here, so a reference from GetPostEffectMaterial must not
			// be used after its id is removed.
			Destroy(data.Value);
			data.Value = null;

			PostEffectMaterialList.Remove(data);
		}
	}


	private RenderTexture captureTex;
	Material SetMaterial()
	{
		if (material_ == null)
		{
			material_ = new Material(shader);
		}
		return material_;
	}

	/// <summary>
	/// With no list entries, only the component's own material_ is applied. Otherwise
	/// entries run in order, alternating between captureTex and src, and the last entry writes to
	/// dest. Three entries go src to capture, capture to src, src to dest, so src is overwritten on
	/// odd steps.
	/// </summary>
	void OnRenderImage(RenderTexture src, RenderTexture dest)
	{
		SetMaterial();
		if (PostEffectMaterialList.Count < 1)
		{
			Graphics.Blit(src, dest, material_);
		}
		else
		{
			// captureTex is sized from src so the ping-pong blits match, and a width mismatch
			// reallocates it. It is never released when the list empties.
			if (captureTex == null)
			{
				captureTex = new RenderTexture(src.width, src.height, 0);
			}
			else
			{
				if (captureTex.width != src.width)
				{
					captureTex.Release();
					captureTex = new RenderTexture(src.width, src.height, 0);
				}
			}

			// count is the last index: the loop runs every entry but the last, which writes to
			// dest. With two entries, src goes to captureTex, then captureTex goes to dest.
			var count = PostEffectMaterialList.Count - 1;
			RenderTexture srcCurrent = src;
			for (int i = 0; i < count; i++)
			{
				if (i % 2 == 0)
				{
					Graphics.Blit(src, captureTex, PostEffectMaterialList[i].Value);
					srcCurrent = captureTex;
				}
				else
				{
					Graphics.Blit(captureTex, src, PostEffectMaterialList[i].Value);
					srcCurrent = src;
				}
			}
			Graphics.Blit(srcCurrent, dest, PostEffectMaterialList[count].Value);
		}
	}

	RenderTexture[] m_capturedTextures = new RenderTexture[2];

	Material m_blitCopyMat;
	Camera m_camera;

	public void TakeCapture(CameraEvent cameraEvent, bool flip, System.Action<Texture> onComplete)
	{
		if (m_blitCopyMat == null)
		{
			var shader = Shader.Find("Hidden/Drs/BlitCopy");
			if (shader != null)
			{
				m_blitCopyMat = new Material(shader);
			}
			else
			{
				Debug.LogError("not found shader. `Hidden/Drs/BlitCopy`");
			}
		}

		if (m_camera == null)
		{
			m_camera = GetComponent<Camera>();
		}

		// Each slot is allocated at its first use at the camera's scaled size and reused afterward
		// at that size.
		if (m_capturedTextures[m_currentIndex] == null)
		{
			// scaledPixelWidthはHDとSDを考慮した解像度
			m_capturedTextures[m_currentIndex] = new RenderTexture(m_camera.scaledPixelWidth, m_camera.scaledPixelHeight, 0, RenderTextureFormat.ARGB32);
		}

		var commandBuffer = new CommandBuffer();
		commandBuffer.name = "Capture " + m_camera.name;

		// Without the BlitCopy material, the capture falls back to a plain, unflipped copy.
		if (flip && m_blitCopyMat != null)
		{
			// 上下反転する場合
			var tempId = Shader.PropertyToID("_tmpTexture");
			// A width and height of -1 make the temporary texture the camera's pixel size.
			commandBuffer.GetTemporaryRT(tempId, -1, -1);
			commandBuffer.Blit(BuiltinRenderTextureType.CurrentActive, tempId);
			commandBuffer.Blit(tempId, m_capturedTextures[m_currentIndex], m_blitCopyMat, 0);
			commandBuffer.ReleaseTemporaryRT(tempId);
		}
		else
		{
			commandBuffer.Blit(BuiltinRenderTextureType.CurrentActive, m_capturedTextures[m_currentIndex]);
		}

		m_camera.AddCommandBuffer(cameraEvent, commandBuffer);
		// The coroutine removes the buffer after this frame, so each call captures a single frame.
		CameraManager.Instance.StartCoroutine(TakeCapture_Coro(m_camera, m_capturedTextures[m_currentIndex], commandBuffer, cameraEvent, onComplete));

		// Slots alternate 0, 1, 0, so the third capture overwrites the first texture. Callers must
		// copy a result they need for longer than one further capture.
		m_currentIndex = (m_currentIndex + 1) % m_capturedTextures.Length;
	}

	private IEnumerator TakeCapture_Coro(Camera camera, RenderTexture renderTexture, CommandBuffer commandBuffer, CameraEvent cameraEvent, System.Action<Texture> onComplete)
	{
		yield return new WaitForEndOfFrame();
		camera.RemoveCommandBuffer(cameraEvent, commandBuffer);
		if (onComplete != null) onComplete(renderTexture);
	}


	int m_currentIndex = 0;


	private class valueData_CommandBuffer
	{
		public ulong          Key;
		public Material       Value;
		public CameraEvent    CameraEvent;
		public CommandBuffer  CommandBuffer;
	}

	List<valueData_CommandBuffer> PostEffectCommandBufferFilterMaterialList = new List<valueData_CommandBuffer>();

	/// <summary>
	/// The caller owns this material until it is passed to AddCommandBufferFilter; after that,
	/// RemoveCommandBufferFilter destroys it.
	/// </summary>
	public Material CreateCommandBufferMaterial()
	{
		return new Material(shader);
	}

	public void AddCommandBufferFilter(Msg.PostEffectFilter.Types.PostEffectFilterInfo filter, Material material, CameraEvent cameraEvent)
	{
		if (m_camera == null)
		{
			m_camera = GetComponent<Camera>();
		}

		var commandBuffer = new CommandBuffer();
		commandBuffer.name = string.Format("CommandBuffer {0} {1}", m_camera.name, filter.Id);
		var data = new valueData_CommandBuffer()
		{
			Key = filter.Id,
			Value = material,
			CameraEvent = cameraEvent,
			CommandBuffer = commandBuffer
		};

		// With a null material, an empty buffer is still attached and recorded, so removal by id
		// works the same way.
		if (data.Value != null)
		{
			// The property name includes the camera name and filter id, so filters on the same
			// camera use distinct temporary textures.
			var tempId = Shader.PropertyToID(string.Format("_tmpTexture {0} {1}", m_camera.name, filter.Id));
			commandBuffer.GetTemporaryRT(tempId, -1, -1);
			commandBuffer.Blit(BuiltinRenderTextureType.CameraTarget, tempId);
			commandBuffer.Blit(tempId, BuiltinRenderTextureType.CameraTarget, data.Value);
			commandBuffer.ReleaseTemporaryRT(tempId);
		}

		m_camera.AddCommandBuffer(cameraEvent, commandBuffer);

		PostEffectCommandBufferFilterMaterialList.Add(data);
	}

	public void RemoveCommandBufferFilter(ulong id)
	{
		// Ids are not checked for duplicates on add, and only the first matching entry is removed.
		// m_camera is set by the Add that created any entry found here.
		valueData_CommandBuffer data = PostEffectCommandBufferFilterMaterialList.FirstOrDefault(d => d.Key == id);
		if (data != null)
		{
			m_camera.RemoveCommandBuffer(data.CameraEvent, data.CommandBuffer);

			Destroy(data.Value);
			data.Value = null;

			PostEffectCommandBufferFilterMaterialList.Remove(data);
		}
	}
}
