/*
 * Pixelates the camera image by blitting it through a material built from the assigned shader. It
 * can run all the time, or stay idle until DoPlayCurveAnimation is called, after which Update
 * drives both values from curves for MaxCurveTime seconds.
 */
using UnityEngine;

public class PixelateEffect : MonoBehaviour
{
	public static PixelateEffect Instance;

	public Shader shader;

	private Material material;

	[Range(0f, 1f)]
	public float PixelateAmount;

	[Range(2f, 256f)]
	public float PixelatePower;

	[Header("Curveのアニメションを利用する")]
	[Tooltip("これTrueするとアニメションのコントロールを無効化にする")]
	public bool useAnimationCurve;

	[Header("Curveアニメション総時間")]
	public float MaxCurveTime;

	private float curveStartPlayTime;

	private bool playCurveAnimation;

	public AnimationCurve PixelateAmountAnimCurve;

	public AnimationCurve PixelatePowerAnimCurve;

	private bool enableRender;

	public bool enableRenderaa;

	public void Awake()
	{
		Instance = this;
		if (shader == null)
		{
			// Without a shader there is nothing to render, so the component removes itself;
			// Instance still points at it.
			Object.Destroy(this);
			return;
		}
		material = new Material(shader);
		if (GameSetting.UseSceneAssetbundle)
		{
			// Re-resolves the shader by name when scenes come from asset bundles.
			material.shader = Shader.Find(shader.name);
		}
		if (useAnimationCurve)
		{
			Animator component = GetComponent<Animator>();
			if (component != null)
			{
				component.enabled = false;
			}
			// Curve mode starts switched off, and the Animator is disabled so it does not also
			// write the values.
			enableRender = false;
			base.enabled = false;
		}
		else
		{
			enableRender = true;
		}
	}

	public void DoPlayCurveAnimation()
	{
		playCurveAnimation = true;
		enableRender = true;
		curveStartPlayTime = Time.time;
		base.enabled = true;
	}

	public void Update()
	{
		// A one-shot trigger that can be ticked in the inspector; it resets itself.
		if (enableRenderaa)
		{
			enableRenderaa = false;
			DoPlayCurveAnimation();
		}
		if (playCurveAnimation)
		{
			float time = Time.time - curveStartPlayTime;
			// For example, started at 10s with MaxCurveTime 2: at 11.5s both curves are read at
			// 1.5; from 12s on the values keep their last read and the component turns off.
			if (time < MaxCurveTime)
			{
				PixelateAmount = PixelateAmountAnimCurve.Evaluate(time);
				PixelatePower = PixelatePowerAnimCurve.Evaluate(time);
				return;
			}
			playCurveAnimation = false;
			base.enabled = false;
		}
	}

	private void OnRenderImage(RenderTexture src, RenderTexture dest)
	{
		if (enableRender)
		{
			material.SetFloat("_PixelateAmount", PixelateAmount);
			material.SetFloat("_PixelatePower", PixelatePower);
			Graphics.Blit(src, dest, material);
		}
	}
}
