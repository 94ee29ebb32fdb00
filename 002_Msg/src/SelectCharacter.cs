/*
 * Shows the large character preview behind the SelectBaseCharacter modal, which it opens on
 * activation after resetting lastPickInfo. SetCharacter records the picked id and rarity in
 * lastPickInfo, swaps the background, type and rank images, hides the present icons and arms a
 * 0.1-second timer. Update polls that timer and calls loadCharacterSprite once, which places,
 * loads and sizes the bust image. The modal reads lastPickInfo to restore its selection.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SelectCharacter : Page
{
	public static SelectCharacter Instance;
	#region 自行宣告的參數
	/// <summary>
	/// index and m_id equal -1 when no character is picked.
	/// </summary>
	public class lastPickCharacterInfo{
		public int index = -1;
		public int m_id = -1;
		public CharacterGrothTable.CharacterList data = new CharacterGrothTable.CharacterList();
		public string spriteId;
		public DraIkuseiEnums.CardRarity rarity;
		public int lastTitle;
		public int present;
	}

	public Sprite[] rankSprites;
	public Sprite[] typeSprites;
	/// <summary>
	/// rankN_BackgroundSprites is indexed by inclination type; rank_BackgroundSprites is indexed by
	/// rarity.
	/// </summary>
	public Sprite[] rankN_BackgroundSprites;
	public Sprite[] rank_BackgroundSprites;
	public Image CharacterBg;
	public Image CharacterMainImage;
	public CanvasGroup CharacterMainImageCanvasGroup;
	public Image CharacterTypeBg;
	public Image CharacterRankBg;
	public GameObject LongTapMessage;
	/// <summary>
	/// Set false by SetCharacter and true by Update, so the sprite load runs once per timer.
	/// </summary>
	[System.NonSerializedAttribute]public bool isSetCharacter;
	public Timer<string> timer_ = new Timer<string>();
	public lastPickCharacterInfo lastPickInfo;
	public Image[] Items;
	public SimplePlatformSubUiController SPSC;

	[Header("=====【 Page title 】=====")]
	[Space(10)]
	public GameObject SelectCharaTitle;
	public GameObject SelectPresentTitle;
	#endregion

	#region 繼承方法.
	public override void OnActivatePage(PageOption opt)
	{
		Instance = this;
		lastPickInfo = new lastPickCharacterInfo();

		if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
		{
			MonoSingleton<DRAUserData>.Instance.bugWorldData.SetAudioMuteState(false);
		}

		if (SimpleGuideController.Instance)
		{
			SimpleGuideController.Instance.SkipShowGuideOnce();
		}

		Browser.ShowModal("SelectBaseCharacter");
	}
	#endregion

	#region 自行定義方法.
	public void SetCharacter(int id, DraIkuseiEnums.CardRarity rarity, int index = -1)
	{//顯示角色形象
		// An id of -1 clears the pick and hides all four images, but still stores the given
		// rarity.
		if (id == -1)
		{
			lastPickInfo.index = -1;
			lastPickInfo.m_id = -1;
			lastPickInfo.rarity = rarity;
			CharacterBg.enabled = false;
			CharacterMainImage.enabled = false;
			CharacterTypeBg.enabled = false;
			CharacterRankBg.enabled = false;
			return;
		}

		// The same id and rarity return early, so the image is not reloaded.
		if (lastPickInfo.m_id == id && lastPickInfo.rarity == rarity)
		{
			return;
		}

		DOTween.Kill(CharacterMainImageCanvasGroup.alpha);
		CharacterMainImageCanvasGroup.alpha = 0;
		lastPickInfo.index = index;
		lastPickInfo.m_id = id;
		lastPickInfo.rarity = rarity;
		CharacterGrothTable.CharacterList _data = DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(id);
		lastPickInfo.data = _data;
		lastPickInfo.spriteId = lastPickInfo.data.SpriteId.PadLeft(3, '0');
		// The rarity int indexes rankSprites, rank_BackgroundSprites, BustupFacePositions and
		// BustupFaceIds; the type int indexes typeSprites and rankN_BackgroundSprites.
		int _rankIndex = (int)rarity;
		int _typeIndex = (int)lastPickInfo.data.InclinationType;


		switch (lastPickInfo.rarity)
		{
			case DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N:
				CharacterBg.sprite = rankN_BackgroundSprites[_typeIndex];
				break;
			case DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_R:
			case DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_S:
			case DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_U:
				// Rarity R, S and U take their background by rarity; N takes it by type.
				CharacterBg.sprite = rank_BackgroundSprites[_rankIndex];
				break;
		}
		CharacterTypeBg.sprite = typeSprites[_typeIndex];
		CharacterRankBg.sprite = rankSprites[_rankIndex];
		CharacterBg.enabled = true;
		CharacterMainImage.enabled = true;
		CharacterTypeBg.enabled = true;
		CharacterRankBg.enabled = true;

		foreach (Image it in Items)
		{
			it.enabled = false;
		}

		isSetCharacter = false;
		timer_.SetTimerWithSeconds("changeCharacter", 0.1f, false);//然後讀取圖片
	}

	void Update()
	{
		// The isSetCharacter check keeps the load from repeating on every frame after the timer
		// ends.
		if (timer_.IsEndTime("changeCharacter") && !isSetCharacter)
		{
			isSetCharacter = true;
			loadCharacterSprite();
		}
	}

	void loadCharacterSprite()
	{
		// With no character picked, the timer is re-armed and the load is retried 0.1 seconds
		// later.
		if (lastPickInfo.m_id == -1)//沒有角色的話就不跑用閒置圖
		{
			isSetCharacter = false;
			timer_.SetTimerWithSeconds("changeCharacter", 0.1f, false);
			return;
		}

		// U rarity uses its own sprite and fades alpha to 1 over 0.25 seconds at scale 1.025.
		// Other rarities load through GetBustupSpriteById at 1.025 times 0.6, which is 0.615.
		if (lastPickInfo.rarity == DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_U)
		{
			CharacterMainImage.rectTransform.anchoredPosition = lastPickInfo.data.BustupFacePositions[(int)lastPickInfo.rarity];
			CharacterMainImage.sprite = DataConvertBase<CharacterDataManager>.Instance.GetCharacterSelectRankUBustupSpriteById(lastPickInfo.spriteId);
			DOTween.To(() => CharacterMainImageCanvasGroup.alpha, x => CharacterMainImageCanvasGroup.alpha = x, 1, 0.25f);
			CharacterMainImage.rectTransform.localScale = Vector3.one * 1.025f;
		}

		else
		{
			CharacterMainImage.rectTransform.anchoredPosition = lastPickInfo.data.BustupFacePositions[(int)lastPickInfo.rarity];
			DataConvertBase<CharacterDataManager>.Instance.GetBustupSpriteById(CharacterMainImage, lastPickInfo.data.Tag, lastPickInfo.spriteId, lastPickInfo.data.BustupFaceIds[(int)lastPickInfo.rarity], CharacterDataManager.resizeType.UseNativeSize);
			CharacterMainImage.rectTransform.localScale = Vector3.one * 1.025f * 0.6f;
		}
		CharacterMainImage.SetNativeSize();
		// A native width of 256 is doubled, so 256 by 300 becomes 512 by 600.
		if (CharacterMainImage.rectTransform.sizeDelta.x == 256)
		{
			float ratio = 512 / CharacterMainImage.rectTransform.sizeDelta.x;
			CharacterMainImage.rectTransform.sizeDelta = new Vector2(CharacterMainImage.rectTransform.sizeDelta.x * ratio, CharacterMainImage.rectTransform.sizeDelta.y * ratio);
		}
	}

	public void SetPresent(List<Sprite> newSelectItems)//切換禮物
	{
		// Sprites past the Items length are ignored, a null sprite disables its slot, and slots
		// past the list's count keep their old state.
		for (int i = 0; i < newSelectItems.Count; i++)
		{
			if (i < Items.Length)
			{
				Items[i].sprite = newSelectItems[i];
				Items[i].enabled = newSelectItems[i] == null ? false : true;
			}
		}
	}

	public void SetPageTitle(DraIkuseiEnums.SelectCharacterType selectCharacterType)
	{
		if (selectCharacterType == DraIkuseiEnums.SelectCharacterType.SelectCharacter)
		{
			SelectCharaTitle.SetActive(true);
			SelectPresentTitle.SetActive(false);
		}
		else
		{
			SelectCharaTitle.SetActive(false);
			SelectPresentTitle.SetActive(true);
		}
	}
	#endregion
}
