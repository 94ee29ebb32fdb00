/*
 * Sets up the battle speed indicator for the current input mode once, on Awake. In touch mode it
 * shows the speed button and hides the console speed image and the L and R buttons; otherwise it
 * does the reverse. The matching PlatformData set then supplies the sprites, image sizes, layout
 * spacing and anchored position.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleModalSpeedImgManager : MonoBehaviour
{
	[System.Serializable]
	public struct PlatformData
	{
		public Vector2 Location;
		public Sprite[] NormalSpeedSprite;
		public Sprite[] HighlightSpeedSprite;
		public Vector2 NormalImgSize;
		public Vector2 HeightlightImgSize;
		public int ImgSpace;
	}

	/// <summary>
	/// Used when not in touch mode; SpData is used in touch mode.
	/// </summary>
	public PlatformData ConsoleData;

	public PlatformData SpData;

	public Image[] NormalSpeedImg;

	public Image[] HighlightSpeedImg;

	public HorizontalLayoutGroup LayoutGroup;

	public RectTransform Transform;

	public Image ConsoleSpeedImg;

	public GameObject SpeedBtn;

	public GameObject LBtn;

	public GameObject RBtn;

	private void Awake()
	{
		SetButtonsActive();
		SetPlatformData();
	}

	private void SetButtonsActive()
	{
		ConsoleSpeedImg.enabled = !GameSetting.IsTouchMode;
		SpeedBtn.SetActive(GameSetting.IsTouchMode);
		LBtn.SetActive(!GameSetting.IsTouchMode);
		RBtn.SetActive(!GameSetting.IsTouchMode);
	}

	private void SetPlatformData()
	{
		PlatformData platformData = ((!GameSetting.IsTouchMode) ? ConsoleData : SpData);
		// The loop length comes from NormalSpeedImg, so HighlightSpeedImg and both sprite arrays
		// in the chosen data need at least that many entries.
		for (int i = 0; i < NormalSpeedImg.Length; i++)
		{
			NormalSpeedImg[i].sprite = platformData.NormalSpeedSprite[i];
			NormalSpeedImg[i].rectTransform.sizeDelta = platformData.NormalImgSize;
			HighlightSpeedImg[i].sprite = platformData.HighlightSpeedSprite[i];
			HighlightSpeedImg[i].rectTransform.sizeDelta = platformData.HeightlightImgSize;
		}
		LayoutGroup.spacing = platformData.ImgSpace;
		Transform.anchoredPosition = platformData.Location;
	}
}
