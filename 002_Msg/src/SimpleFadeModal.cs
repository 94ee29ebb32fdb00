/*
 * Shows a full-screen colored overlay and animates its opacity with DOTween. The color, easing and
 * direction come from the modal's option parameters. When the animation finishes, the modal closes
 * itself with result 1.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SimpleFadeModal : Modal
{
	public Image FadeScreen;
	public CanvasGroup canvasGroup;

	public override void OnActivateWidget(ModalOption Option)
	{
		// A missing key reads as 0; values other than Black or White leave the image's current
		// color unchanged.
		SimpleFadeColorType intParam = (SimpleFadeColorType)Option.GetIntParam("SimpleFadeColorType", 0);
		switch (intParam)
		{
		case SimpleFadeColorType.Black:
			FadeScreen.color = Color.black;
			break;
		case SimpleFadeColorType.White:
			FadeScreen.color = Color.white;
			break;
		}
		float Duration = Option.GetFloatParam("Duration", 0.5f);
		// The overlay starts transparent so the fade-up variants begin at zero, and Out overrides
		// this to 1. An unrecognized fade type starts no tween here.
		canvasGroup.alpha = 0f;
		switch ((SimpleFadeType)Option.GetIntParam("SimpleFadeType", 0))
		{
		case SimpleFadeType.InOut:
			DOTween.To(() => canvasGroup.alpha, delegate(float x)
			{
				canvasGroup.alpha = x;
			}, 1f, Duration).SetEase(Ease.InOutBack).OnComplete(delegate
			{
				CloseModal();
			});
			break;
		case SimpleFadeType.In:
			DOTween.To(() => canvasGroup.alpha, delegate(float x)
			{
				canvasGroup.alpha = x;
			}, 1f, Duration).SetEase(Ease.InOutQuart).OnComplete(delegate
			{
				CloseModal();
			});
			break;
		case SimpleFadeType.Out:
			canvasGroup.alpha = 1f;
			DOTween.To(() => canvasGroup.alpha, delegate(float x)
			{
				canvasGroup.alpha = x;
			}, 0f, Duration).SetEase(Ease.InOutQuart).OnComplete(delegate
			{
				CloseModal();
			});
			break;
		// Two chained tweens take twice Duration; the 0.5 default closes after 1 second.
		case SimpleFadeType.FadeInOut:
			DOTween.To(() => canvasGroup.alpha, delegate(float x)
			{
				canvasGroup.alpha = x;
			}, 1f, Duration).SetEase(Ease.InOutQuart).OnComplete(delegate
			{
				DOTween.To(() => canvasGroup.alpha, delegate(float x)
				{
					canvasGroup.alpha = x;
				}, 0f, Duration).SetEase(Ease.InOutQuart).OnComplete(delegate
				{
					CloseModal();
				});
			});
			break;
		}
	}

	public void CloseModal()
	{
		ModalResult = 1;
		Close();
	}
}
