/*
 * Captures the screen once at the end of the first frame into a shared texture, shows it on the
 * Image, and then pushes the pixelate values to the UI material every frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PixelateEffectUISetter : UiShaderValueSetterBase
{
	[Range(0f, 1f)]
	public float PixelateAmount;

	[Range(2f, 256f)]
	public float PixelatePower;

	public static Texture2D lastCaptureData;

	private Sprite screenCapture;

	public override void Awake()
	{
		base.Awake();
		StartCoroutine(CaptureScreen());
	}

	private IEnumerator CaptureScreen()
	{
		yield return new WaitForEndOfFrame();
		// isError means the base Awake found no Image, so there is nothing to show the capture on.
		if (isError)
		{
			yield break;
		}
		int screenWidth = Screen.width;
		int screenHeight = Screen.height;
		// The texture is static and shared by all instances; it is recreated when the screen grows
		// beyond its size, otherwise later captures overwrite it.
		if (lastCaptureData == null || lastCaptureData.width < screenWidth || lastCaptureData.height < screenHeight)
		{
			// For example, an existing 1920x1080 texture is reused for a 1280x720 screen, and only
			// its lower-left 1280x720 region is read and used for the sprite.
			lastCaptureData = new Texture2D(screenWidth, screenHeight, TextureFormat.RGB24, mipChain: false);
		}
		lastCaptureData.ReadPixels(new Rect(0f, 0f, screenWidth, screenHeight), 0, 0);
		lastCaptureData.Apply();
		// Pivot at the centre, 100 pixels per unit.
		screenCapture = Sprite.Create(lastCaptureData, new Rect(0f, 0f, screenWidth, screenHeight), Vector2.one * 0.5f, 100f);
		image.sprite = screenCapture;
		image.enabled = true;
	}

	public void Update()
	{
		if (!isError)
		{
			SetFloatValue("_PixelateAmount", PixelateAmount);
			SetFloatValue("_PixelatePower", PixelatePower);
		}
	}

	/// <summary>
	/// Cancels a capture that is still waiting and frees the sprite; the shared texture is kept for
	/// later instances.
	/// </summary>
	public void StopAndClean()
	{
		StopAllCoroutines();
		if (screenCapture != null)
		{
			Object.DestroyImmediate(screenCapture);
		}
	}

	private void OnDestroy()
	{
		if (screenCapture != null)
		{
			Object.DestroyImmediate(screenCapture);
		}
	}
}
