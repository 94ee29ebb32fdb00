/*
 * Shows the wave banner: it picks paired sprites by the "Wave" option, capped at the last sprite,
 * starts the animation, sets the result to Yes and plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleWaveModal : Modal
{
	public Sprite[] WaveSprites;

	public Sprite[] Wave_efSprites;

	public Image Wave;

	public Image Wave_ef;

	public GameObject MainAnimationObject;

	public override void OnActivateWidget(ModalOption Option)
	{
		int num = Mathf.Min(Option.GetIntParam("Wave", 0), WaveSprites.Length - 1);
		Wave.sprite = WaveSprites[num];
		Wave_ef.sprite = Wave_efSprites[num];
		MainAnimationObject.SetActive(true);
		base.ModalResult = UIModalResult.Yes;
		AudioSystem.PlaySe("DRA_SE_177", false);
	}

	public void DoClose()
	{
		Close(null);
	}
}
