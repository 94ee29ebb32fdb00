/*
 * Shows a message whose text pulses, and fades the whole modal out when DoClose is called. The
 * static Instance gives other code a way to reach the active modal.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class SimpleMessageModal : Modal
{
	public static SimpleMessageModal Instance;

	public CanvasGroup canvasGroup;

	public TextMeshProUGUI textUi;

	public override void OnActivateWidget(ModalOption Option)
	{
		Instance = this;
		textUi.text = Option.GetStringParam("Message", "");
		textUi.alpha = 0f;
		// Targeting textUi lets DOTween.Kill(textUi) stop this endless yoyo pulse. Independent
		// update keeps it running while Time.timeScale is zero.
		DOTween.To(() => textUi.alpha, delegate(float x)
		{
			textUi.alpha = x;
		}, 1f, 0.5f).SetTarget(textUi).SetLoops(-1, LoopType.Yoyo).SetUpdate(isIndependentUpdate: true);
	}

	public void DoClose()
	{
		DOTween.Kill(textUi);
		DOTween.To(() => textUi.alpha, delegate(float x)
		{
			textUi.alpha = x;
		}, 0f, 0.9f).SetUpdate(isIndependentUpdate: true);
		DOTween.To(() => canvasGroup.alpha, delegate(float x)
		{
			canvasGroup.alpha = x;
		}, 0f, 1f).OnComplete(delegate
		{
			Close();
		}).SetUpdate(isIndependentUpdate: true);
	}
}
