/*
 * Chest reward slot with a label, a highlight image toggled by ShowHighLightImg, and the reward
 * entry stored by SetRewardType.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TreasureSlot : MonoBehaviour
{
	public TextMeshProUGUI Text;
	public Image HighLightImg;
	public TreasureChestData.TreasureChestList rewardData;

	public void ShowHighLightImg(bool enable) { HighLightImg.enabled = enable; }

	public void SetRewardType(TreasureChestData.TreasureChestList newRewardData) { rewardData = newRewardData; }
}
