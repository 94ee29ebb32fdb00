/*
 * Reward modal that shows medal and trophy counts from a TrophyAndCoinRewardModalOption and
 * credits them to DRACoinManager as soon as it activates, not when the player confirms. The
 * option's showTrophy flag picks the sound and whether the trophy group is visible. showGET shows
 * the GET label and hides medal rows whose count is zero. OKButtonClick plays the ok animation,
 * then the outgoing transition, and closes inside that transition's callback.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class TrophyAndCoinRewardModal : Modal
{
	public TextMeshProUGUI MonomiMedalCount;
	public TextMeshProUGUI MonokumaMedalCount;
	public TextMeshProUGUI GoldMonokumaMedalCount;

	public TextMeshProUGUI BronzeTrophyCount;
	public TextMeshProUGUI SilverTrophyCount;
	public TextMeshProUGUI GoldTrophyCount;
	public TextMeshProUGUI PlatinumTrophyCount;

	public GameObject TrophyGroup;

	private TrophyAndCoinRewardModalOption optionData;

	public GameObject GETTextObject;

	public UIPlayable OkBtnUiPlayable;

	public SimpleGamePadCatcher SGPC;

	public override void OnActivateWidget(ModalOption Option)
	{
		// Option.Param must hold a TrophyAndCoinRewardModalOption; any other type makes this cast
		// throw.
		TrophyAndCoinRewardModalOption TrophyAndCoinRewardModalOption = (TrophyAndCoinRewardModalOption)Option.Param;

		if (TrophyAndCoinRewardModalOption.showTrophy)
		{
			AudioSystem.PlaySe("DRA_SE_014");

			BronzeTrophyCount.text = ("X" + TrophyAndCoinRewardModalOption.BronzeTrophyCount);
			SilverTrophyCount.text = ("X" + TrophyAndCoinRewardModalOption.SilverTrophyCount);
			GoldTrophyCount.text = ("X" + TrophyAndCoinRewardModalOption.GoldTrophyCount);
			PlatinumTrophyCount.text = ("X" + TrophyAndCoinRewardModalOption.PlatinumTrophyCount);
		}
		else
		{
			AudioSystem.PlaySe("V3_SE_168");

			TrophyGroup.SetActive(false);
		}



		// Medal counts are written whether or not trophies are shown.
		MonomiMedalCount.text = ("X" + TrophyAndCoinRewardModalOption.MonomiMedalCount);
		MonokumaMedalCount.text = ("X" + TrophyAndCoinRewardModalOption.MonokumaMedalCount);
		GoldMonokumaMedalCount.text = ("X" + TrophyAndCoinRewardModalOption.GoldMonokumaMedalCount);

		if (TrophyAndCoinRewardModalOption.showGET)
		{
			GETTextObject.SetActive(true);

			// Each medal label's parent is its whole row, so a zero count hides the row; e.g.
			// MonomiMedalCount 0 hides the Monomi row.
			if (TrophyAndCoinRewardModalOption.MonomiMedalCount == 0)
			{
				MonomiMedalCount.gameObject.transform.parent.gameObject.SetActive(false);
			}
			if (TrophyAndCoinRewardModalOption.MonokumaMedalCount == 0)
			{
				MonokumaMedalCount.gameObject.transform.parent.gameObject.SetActive(false);
			}
			if (TrophyAndCoinRewardModalOption.GoldMonokumaMedalCount == 0)
			{
				GoldMonokumaMedalCount.gameObject.transform.parent.gameObject.SetActive(false);
			}
		}
		else
		{
			GETTextObject.SetActive(false);
		}

		optionData = TrophyAndCoinRewardModalOption;

		DRACoinManager.Instance.AddDataByEnum(CoinType.Monomi, optionData.MonomiMedalCount);
		DRACoinManager.Instance.AddDataByEnum(CoinType.Monokuma, optionData.MonokumaMedalCount);
		DRACoinManager.Instance.AddDataByEnum(CoinType.GoldMonokuma, optionData.GoldMonokumaMedalCount);

		// Trophy counts are credited even when showTrophy hid the trophy group.
		DRACoinManager.Instance.AddDataByEnum(TrophyType.Bronze, optionData.BronzeTrophyCount);
		DRACoinManager.Instance.AddDataByEnum(TrophyType.Sliver, optionData.SilverTrophyCount);
		DRACoinManager.Instance.AddDataByEnum(TrophyType.Gold, optionData.GoldTrophyCount);
		DRACoinManager.Instance.AddDataByEnum(TrophyType.Platinum, optionData.PlatinumTrophyCount);
	}

	public void OKButtonClick()
	{
		SGPC.LockGamePadInputAndClearSelect(false);
		// ModalResult is set before the animation starts, so it is already in place when Close
		// runs.
		ModalResult = true;
		// This action is handed to the fl_ok playback; inside it, Close waits for the top-level
		// out transition's callback.
		UnityAction action = delegate
		{
			GetComponent<SimplePlatformSubUiController>().AllTopLevelDoNormalOut(delegate
			{
				Close();
				return;
			}, false);
		};
		AudioSystem.PlaySe("DRA_SE_001");
		OkBtnUiPlayable.Play("fl_ok", action);

	}
}
