/*
 * Drives an encounter modal's animator and closing. Activation stores a loading-effect flag from
 * the option. CheckLoadEnd starts the loop animation only when that flag is set, and
 * GoAnimationEnd leaves the loop. CloseModal sets result 1, stops the pixelate effect, then
 * closes.
 */
using UnityEngine;

public class EncounterModal : Modal
{
	public PixelateEffectUISetter pixelateEffectUISetter;
	public bool IsBattleModalLoadingEffect;
	public bool IsLooping;
	[SerializeField]
	private Animator animator_;

	public override void OnActivateWidget(ModalOption Option)
	{
		IsBattleModalLoadingEffect = Option.GetBoolParam("loadingEffect", false);
	}

	public void CloseModal()
	{
		base.ModalResult = 1;
		pixelateEffectUISetter.StopAndClean();
		Close(null);
	}

	public void CheckLoadEnd()
	{
		// Without the loading-effect flag, no loop is triggered and IsLooping stays unchanged.
		if (IsBattleModalLoadingEffect)
		{
			IsLooping = true;
			animator_.SetTrigger("GoLoop");
			Debug.Log("[Encounter Modal Animator] Go Loop");
		}
	}

	public void GoAnimationEnd()
	{
		IsLooping = false;
		animator_.SetTrigger("GoEnd");
		Debug.Log("[Encounter Modal Animator] Go End");
	}
}
