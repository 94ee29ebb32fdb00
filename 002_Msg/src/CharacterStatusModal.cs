/*
 * Shows a trained character's status screen: name, type art, stats, fragment counts, learned
 * skills and equipped items, where each slot opens a detail window. At the end of training it also
 * drives the choice between keeping the previous save and saving the new result. OnActivateWidget
 * reads the IsGameEnd option, wires either the gamepad actions or the end-of-training buttons,
 * then fills the view through UpdateCharacterInfo, which rewrites slot listeners through
 * setSlotListener so repeated refreshes replace handlers rather than stack them. In touch mode the
 * right-side slot buttons have their sprites swapped by hand from a dictionary recorded at
 * activation, so that dictionary must exist before the first refresh. The end path runs EndIkusei,
 * optionally ShowIkuseiData and AskSaveData, then SaveEndIkuseiData and the BackToTitle coroutine,
 * which switches scenes and navigates away.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using TMPro;

public class CharacterStatusModal : Modal
{

	/// <summary>
	/// Points at the most recently activated instance; it is assigned in OnActivateWidget and never
	/// cleared here.
	/// </summary>
	public static CharacterStatusModal Instance;

	public TextMeshProUGUI CharacterName;
	public TextMeshProUGUI CharacterType;
	/// <summary>
	/// Filled by UpdateCharacterInfo; OnActivateWidget then copies its icon and rarity sprites into
	/// the save-comparison images, so it must be filled first.
	/// </summary>
	public CharacterImagePack CurrentIkuseiCharacter;
	public Image CharacterTypeWindowBase;
	public Image CharacterTypeIcon;

	/// <summary>
	/// Used as a fill bar: UpdateCharacterInfo sets fillAmount to exp divided by 100, so an exp of
	/// 45 shows the bar 0.45 full.
	/// </summary>
	public Image CharacterExp;
	public TextMeshProUGUI CharacterTypeText;
	public TextMeshProUGUI CharacterLv;
	public TextMeshProUGUI CharacterHp;
	public TextMeshProUGUI CharacterCp;
	public TextMeshProUGUI CharacterStr;
	public TextMeshProUGUI CharacterVit;
	public TextMeshProUGUI CharacterInt;
	public TextMeshProUGUI CharacterEnt;
	public TextMeshProUGUI CharacterAgi;
	public TextMeshProUGUI CharacterLck;

	public TextMeshProUGUI SkillSprotsCount;
	public TextMeshProUGUI SkillIntelligenceCount;
	public TextMeshProUGUI SkillVarietyCount;

	public GameObject EndSaveDataContainer;
	public GameObject OriDataFocus;
	public GameObject NewDataFocus;
	public GameObject SaveDataBtn;
	public CanvasGroup OriDataCanvasGroup;
	public CanvasGroup NewDataCanvasGroup;

	public CharacterImagePack OldSaveDataCharacter;
	public CharacterImagePack NewSaveDataCharacter;
	public Button EndSaveDataSelectButton;

	/// <summary>
	/// RarityIcons and the two rarity background arrays are indexed by the CardRarity value, while
	/// the plain type arrays and typeColor are indexed by the InclinationType value; a rarity of 0
	/// picks the type-indexed background instead of the rarity one.
	/// </summary>
	public Sprite[] RarityIcons;
	public Sprite[] IconTypeBackground;
	public Sprite[] IconTypeRarityBackground;
	public Sprite[] IconTypeBackgroundLong;
	public Sprite[] IconTypeRarityBackgroundLong;
	public Sprite[] typeWindowBases;
	public Sprite[] typeIcons;
	public Color[] typeColor;
	/// <summary>
	/// Localization keys indexed by InclinationType, with an empty entry at index 0, so a type of 2
	/// looks up "intelli" in the IkuseiAll group.
	/// </summary>
	private string[] typeNames = { "", "sports", "intelli", "variety" };

	public Sprite[] equipmentIcons;
	public TextMeshProUGUI WeaponSlot;
	public TextMeshProUGUI ArmSlot;
	public GameObject StatusTitle;
	public GameObject EndIkuseiTitle;

	/// <summary>
	/// Each slot carries the Button itself, and its first child holds the item image; both are
	/// found with GetComponent on every refresh.
	/// </summary>
	public List<Image> AccessorySlots;
	public List<Image> JinkiSlots;
	public Sprite[] JinkiSprites;

	/// <summary>
	/// For each skill slot, the Button sits on the parent object of the Name text, which is how
	/// UpdateCharacterInfo and GetAllRightSideBtn find it.
	/// </summary>
	public List<SkillSlot> LearnedSkills = new List<SkillSlot>();
	[System.Serializable]
	public struct SkillSlot
	{
		public TextMeshProUGUI Name;
		public TextMeshProUGUI Lv;
	}
	public Button backButton;
	public GameObject SystemButton;
	public GameObject HelpButton;
	public GameObject GameEndContainer;
	public Button goSkillButton;

	public Button ItemInfoWindow;
	public Image ItemInfoImage;
	public TextMeshProUGUI ItemName;
	public TextMeshProUGUI ItemDescription;

	public bool isGameEnd = false;

	public SimpleAnimplayer SAplayer;
	/// <summary>
	/// Guards PlayClose so the curtain setup and closing animation start only once.
	/// </summary>
	public bool isPlayingEnd = false;

	public SimpleGamePadCatcher SGPC;

	/// <summary>
	/// Remembered when a slot opens the item window, so CloseItemInfo can return gamepad selection
	/// to that slot.
	/// </summary>
	public Button lastSelectButton;

	/// <summary>
	/// Holds the one listener per button that setSlotListener last added, so it can be removed on
	/// the next refresh.
	/// </summary>
	private Dictionary<Button, UnityAction> slotListeners_ = new Dictionary<Button, UnityAction>();

	/// <summary>
	/// CurrentData is the live training data taken at activation; oldData is the earlier saved data
	/// loaded in EndIkusei, or null when there is none or the comparison is skipped.
	/// </summary>
	public DRAUserData.CharacterIkuseiData CurrentData;
	public DRAUserData.CharacterIkuseiData oldData;

	[System.Serializable]
	public struct CharacterImagePack
	{
		/// <summary>
		/// アイコン.
		/// </summary>
		public Image CharacterIcon;
		/// <summary>
		/// アイコン下地絵.
		/// </summary>
		public Image CharacterIconTypeBackground;
		/// <summary>
		/// アイコン星.
		/// </summary>
		public Image CharacterRarity;

		/// <summary>
		/// 移し替え.
		/// </summary>
		/// <param name="characterImagePack"></param>
		public void Setup(CharacterImagePack characterImagePack)
		{
			// Copies a sprite only when both this pack and the source have that image, so a pack
			// missing one part still receives the others.
			if (CharacterIcon != null && characterImagePack.CharacterIcon != null)
				CharacterIcon.sprite = characterImagePack.CharacterIcon.sprite;
			if (CharacterIconTypeBackground != null && characterImagePack.CharacterIconTypeBackground != null)
				CharacterIconTypeBackground.sprite = characterImagePack.CharacterIconTypeBackground.sprite;
			if (CharacterRarity != null && characterImagePack.CharacterRarity != null)
				CharacterRarity.sprite = characterImagePack.CharacterRarity.sprite;
		}

		/// <summary>
		/// 移し替え（スプライト直接版）.
		/// </summary>
		/// <param name="rarity"></param>
		/// <param name="background"></param>
		/// <param name="icon"></param>
		public void Setup(Sprite icon, Sprite background, Sprite rarity)
		{
			// Null sprites are assigned as given; only missing Image references are skipped.
			if (CharacterIcon != null)
				CharacterIcon.sprite = icon;
			if (CharacterIconTypeBackground != null)
				CharacterIconTypeBackground.sprite = background;
			if (CharacterRarity != null)
				CharacterRarity.sprite = rarity;
		}
	}

	public override void OnActivateWidget(ModalOption Option)
	{
		base.OnActivateWidget(Option);
		Instance = this;

		ModalResult = false;

		isGameEnd = Option.GetBoolParam("IsGameEnd");
		if (isGameEnd)
		{
			StatusTitle.SetActive(false);
			EndIkuseiTitle.SetActive(true);
			backButton.gameObject.SetActive(false);
			GameEndContainer.SetActive(true);
			SystemButton.SetActive(false);
			HelpButton.SetActive(false);
			// In end mode the go-to-skill button is the starting selection, and the Up, Cancel and
			// Start handlers of the other branch are not assigned.
			SGPC.BindDefaultButtonAndAutoSelect(goSkillButton, 0.50f);

			if (SimpleGuideController.Instance)
			{
				SimpleGuideController.Instance.SkipShowGuideOnce();
				SimpleGuideController.Instance.HideGuide();
			}

			// The quick end hides the modal and leaves at once, skipping every dialogue.
			if (TalentPlanGame.Instance.useBugWorldQuickEnd)
				BugWorldQuickEnd();
		}
		else
		{
			// 最初に数フレームの入力遅延
			timer_.SetTimerWithSeconds(interLockTimer, 0.75f, false);
			StatusTitle.SetActive(true);
			EndIkuseiTitle.SetActive(false);
			// The first accessory slot is the starting selection, so AccessorySlots needs at least
			// one entry.
			SGPC.BindDefaultButtonAndAutoSelect(AccessorySlots[0].GetComponent<Button>(), 0.50f);

			// Up opens the simple options modal with gamepad input locked until it returns; the
			// map BGM and the guide check are then restored.
			SGPC.Up_ButtonDownAction = () =>
			{
				// ロック期間中は反応しない.
				if (!timer_.IsEndTime(interLockTimer))
					return;
				if (ItemInfoWindow.gameObject.activeSelf)
					return;
				SGPC.LockGamePadInput();
				AudioSystem.PlaySe("DRA_SE_001");
				Browser.ShowModal<bool>("DraOption?SimpleMode=true").Then((res) =>
				{
					SGPC.UnlockGamePadInput();
					DRAGameMaster.Instance.SwitchBgmByMapName();

					//ガイド表示チェック
					if (SimpleGuideController.Instance)
					{
						SimpleGuideController.Instance.ShowGudieByPageOrModalChange(nameof(CharacterStatusModal));
					}
				});
			};

			// Cancel first tries to close an open item window, and CloseItemInfo returning true
			// consumes the press; only otherwise does input lock, selection clear and the close
			// animation start.
			SGPC.Cancel_ButtonDownAction = () =>
			{
				// ロック期間中は反応しない.
				if (!timer_.IsEndTime(interLockTimer))
					return;
				AudioSystem.PlaySe("V3_SE_004");
				if (CloseItemInfo())
					return;
				SGPC.LockGamePadInputAndClearSelect();
				PlayClose();
			};

			// Start fades the screen out and then opens the help modal; input stays locked from
			// here.
			SGPC.Option_Start_ButtonDownUpAction = () =>
			{
				// ロック期間中は反応しない.
				if (!timer_.IsEndTime(interLockTimer))
					return;
				if (ItemInfoWindow.gameObject.activeSelf)
					return;
				SGPC.LockGamePadInput();
				AudioSystem.PlaySe("V3_SE_001");
				Browser.FadeOut(1f).Then(() =>
				{
					Browser.ShowModal("HelpIkusei?LastSelect=-1");
				});
			};
		}
		// Keeps the container hidden in normal mode; in end mode it was already shown above.
		GameEndContainer.SetActive(isGameEnd);

		CurrentData = MonoSingleton<DRAUserData>.Instance.IkuseiData;
		// The sprite dictionary and focus listeners are set up before UpdateCharacterInfo, because
		// its touch-mode step reads buttonSpriteDic_ for every right-side button.
		if (GameSetting.IsTouchMode)
		{
			SetBtnSpriteDic();
			SetRightSideBtnClickEvent();
		}
		UpdateCharacterInfo(CurrentData);

		//顔グラ下地書き換え
		int typeIndex = (int)CurrentData.CharacterInfo.InclinationType;
		int rarityIndex = (int)CurrentData.CharacterInfo.CardRarity;
		Sprite backGround = null;
		if (rarityIndex == 0)
		{
			backGround = IconTypeBackgroundLong[typeIndex];
		}
		else
		{
			backGround = IconTypeRarityBackgroundLong[rarityIndex];
		}

		// Icon and rarity sprites come from CurrentIkuseiCharacter, which UpdateCharacterInfo set
		// just above; the new-data image then starts as a copy of the old one.
		OldSaveDataCharacter.Setup(CurrentIkuseiCharacter.CharacterIcon.sprite,
			backGround,
			CurrentIkuseiCharacter.CharacterRarity.sprite);

		NewSaveDataCharacter.Setup(OldSaveDataCharacter);
	}

	/// <summary>
	/// Makes the modal invisible through its CanvasGroup, runs the end-of-training cleanup with
	/// new-data saving turned off, and goes straight into BackToTitle.
	/// </summary>
	private void BugWorldQuickEnd()
	{
		//CanvasGroup
		GetComponent<CanvasGroup>().alpha = 0;

		//SaveData
		SaveEndIkuseiData(false);


		//BackToTitle
		StartCoroutine(BackToTitle());
	}

	/// <summary>
	/// With withoutEquipment set, the weapon, armor, accessory and jinki slots keep their text,
	/// images and listeners, as ShowIkuseiData needs when previewing old or new data; a null data
	/// returns before any UI change.
	/// </summary>
	public void UpdateCharacterInfo(DRAUserData.CharacterIkuseiData data, bool withoutEquipment = false)
	{
		if (data == null)
		{
			return;
		}

		CharacterGrothTable.CharacterList characterList = data.CharacterInfo;
		// Stats come from data, but the MaxProperty argument always comes from the live
		// IkuseiData, even when data is oldData.
		CharacterPropertyBase.CharacterBaseProperty characterProperty = data.GetFullPropertyWithoutEquipment(true, MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterWakuwakuEffect.MaxProperty);
		int typeIndex = (int)characterList.InclinationType;
		int rarityIndex = (int)characterList.CardRarity;



		CharacterName.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, characterList.Name);
		CharacterType.text = CommonTextManager.Instance.GetCharaInfo(characterList.Name, characterList.CardRarity);
		CharacterLv.color = typeColor[typeIndex];
		CharacterType.color = typeColor[typeIndex];
		CharacterTypeWindowBase.sprite = typeWindowBases[typeIndex];
		CharacterTypeIcon.sprite = typeIcons[typeIndex];


		var backGround = rarityIndex == 0 ? IconTypeBackground[typeIndex] : IconTypeRarityBackground[rarityIndex];


		// SpriteId is left-padded with zeros to three characters, so "7" becomes "007", before the
		// lookup by rarity and id.
		CurrentIkuseiCharacter.Setup(CharacterDataManager.Instance.GetCharacterByRareAndId((DraIkuseiEnums.CardRarity)rarityIndex, characterList.SpriteId.PadLeft(3,'0')), backGround, RarityIcons[rarityIndex]);

		CharacterExp.fillAmount = data.Property.BaseProperty.GetExp() / 100f;


		CharacterTypeText.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, typeNames[typeIndex]);
		CharacterLv.text = string.Format("{0}:{1}", CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Status, "level"), characterProperty.GetLv());
		CharacterHp.text = characterProperty.GetHp().ToString();
		// CP shows current value over recovery, with the recovery padded by spaces to width 3: a
		// cp of 12 and a recovery of 5 give "12/  5".
		CharacterCp.text = string.Format("{0}/{1}", characterProperty.GetCp(), characterProperty.GetCpRecove().ToString().PadLeft(3, ' '));
		CharacterStr.text = characterProperty.GetStr().ToString();
		CharacterVit.text = characterProperty.GetVit().ToString();
		CharacterInt.text = characterProperty.GetInt().ToString();
		CharacterEnt.text = characterProperty.GetEnd().ToString();
		CharacterAgi.text = characterProperty.GetAgi().ToString();
		CharacterLck.text = characterProperty.GetLck().ToString();

		// Fragment counts above 9999 display as 9999.
		SkillSprotsCount.text = string.Format("{0}", UnityEngine.Mathf.Min(DRACoinManager.Instance.GetDataByEnum<FragmentType>(FragmentType.Red), 9999));
		SkillIntelligenceCount.text = string.Format("{0}", UnityEngine.Mathf.Min(DRACoinManager.Instance.GetDataByEnum<FragmentType>(FragmentType.Blue), 9999));
		SkillVarietyCount.text = string.Format("{0}", UnityEngine.Mathf.Min(DRACoinManager.Instance.GetDataByEnum<FragmentType>(FragmentType.Green), 9999));

		List<DraCharacterSkill.SkillNamePack> skill = data.LearnedSkills.LeranedSkills;
		int maxSkillCount = GameMainParameter.Instance.CharacterLearnSkillLimitByRarity[rarityIndex];
		Button lastSelectableButton = null;
		// Every slot is first reset to the no-skill text and an empty level. Slots at or past
		// maxSkillCount become non-interactable, slots with a learned skill get name, level and a
		// detail listener, and the rest stop receiving raycasts. With a cap of 4 and 2 skills,
		// slots 0 and 1 are filled, 2 and 3 are raycast-blind, and 4 onward are disabled.
		for (int i = 0; i < LearnedSkills.Count; i++)
		{
			Button currentBtn = LearnedSkills[i].Name.transform.parent.GetComponent<Button>();

			LearnedSkills[i].Name.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Status, "no_skill");
			LearnedSkills[i].Lv.text = "";
			if (i >= maxSkillCount)
			{
				if (currentBtn != null)
				{
					currentBtn.interactable = false;
				}
			}
			else if (i < skill.Count)
			{
				LearnedSkills[i].Name.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, skill[i].m_skillName);
				// The level is the text after the last underscore of the skill ID with "LV" turned
				// into "Lv", so an ID ending in "_LV3" shows "Lv3".
				LearnedSkills[i].Lv.text = skill[i].m_SkillID.ToString().Split('_').Last().Replace("LV", "Lv");


				if (currentBtn != null)
				{
					// Per-iteration copy of i, so each listener reads its own skill instead of the
					// loop's final value.
					int skillIndex = i;
					setSlotListener(currentBtn, () =>
					{
						lastSelectButton = currentBtn;
						ShowItemInfo(
						new[] { LanguageDataGroup.SkillName, LanguageDataGroup.SkillInfo },
							new[] { skill[skillIndex].m_skillName, skill[skillIndex].m_skillDescription },
							equipmentIcons[2]
						);
					});

					// Chains vertical navigation between filled skill buttons only: the previous
					// one goes down to this one and this one goes up to it, so the gamepad skips
					// empty slots.
					if (lastSelectableButton != null)
					{
						var setlectup = lastSelectableButton.navigation;
						setlectup.selectOnDown = currentBtn;
						lastSelectableButton.navigation = setlectup;

						var setlectDown = currentBtn.navigation;
						setlectDown.selectOnUp = lastSelectableButton;
						currentBtn.navigation = setlectDown;
					}

					lastSelectableButton = currentBtn;
					currentBtn.interactable = true;
				}
			}
			else
			{
				// An unlocked but empty slot needs a CanvasGroup on its button; in touch mode a
				// tap on it plays the select sound.
				currentBtn.GetComponent<CanvasGroup>().blocksRaycasts = false;
				SetTouchModeBtnClickSE(currentBtn);
			}
		}

		if (!withoutEquipment)
		{
			// Looked up once and used both for the listener and for the navigation link below.
			Button weaponBtn = WeaponSlot.transform.parent.GetComponent<Button>();


			// An m_ID of -1 means no weapon: the slot shows no_equip and a tap plays the error
			// sound.
			if (data.EquipmentInfo.Weapon.m_ID != -1)
			{
				WeaponSlot.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiEquip, data.EquipmentInfo.Weapon.languageKey);
				if (weaponBtn != null)
				{
					setSlotListener(weaponBtn, () =>
					{
						lastSelectButton = weaponBtn;
						ShowItemInfo(LanguageDataGroup.IkuseiEquip, data.EquipmentInfo.Weapon.languageKey, equipmentIcons[0]);
					});
				}
				else
				{
					SetTouchModeBtnClickSE(weaponBtn);
				}
			}
			else
			{
				WeaponSlot.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Status, "no_equip");
				setSlotListener(weaponBtn, () =>
				{
					AudioSystem.Common_ErrorSe();
				});
			}

			// Links the weapon slot below the last filled skill button; the armor, accessory and
			// jinki slots get no navigation links here.
			if(weaponBtn != null && lastSelectableButton != null)
			{
				var setlectup = lastSelectableButton.navigation;
				setlectup.selectOnDown = weaponBtn;
				lastSelectableButton.navigation = setlectup;

				var setlectDown = weaponBtn.navigation;
				setlectDown.selectOnUp = lastSelectableButton;
				weaponBtn.navigation = setlectDown;
			}


			if (data.EquipmentInfo.Armor.m_ID != -1)
			{
				ArmSlot.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiEquip, data.EquipmentInfo.Armor.languageKey);
				Button armBtn = ArmSlot.transform.parent.GetComponent<Button>();

				if (armBtn != null)
				{
					setSlotListener(armBtn, () =>
					{
						lastSelectButton = armBtn;
						ShowItemInfo(LanguageDataGroup.IkuseiEquip, data.EquipmentInfo.Armor.languageKey, equipmentIcons[1]);
					});
				}
				else
				{
					SetTouchModeBtnClickSE(armBtn);
				}
			}
			else
			{
				ArmSlot.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Status, "no_equip");
				Button armBtn = ArmSlot.transform.parent.GetComponent<Button>();
				if(armBtn != null)
				{
					setSlotListener(armBtn, () =>
					{
						AudioSystem.Common_ErrorSe();
					});
				}
			}

			// アクセ.
			List<IkuseiCardList.PresentList> presentList = data.CharacterIkuseiPresent.PresentList;
			for (int i = 0; i < AccessorySlots.Count; i++)
			{
				// The item image is hidden first and shown only when the present cache holds a
				// sprite for that m_ID; the listener is registered either way and passes on
				// whatever sp holds.
				Image currentStatusImage = AccessorySlots[i].transform.GetChild(0).GetComponent<Image>();
				currentStatusImage.enabled = false;
				if (i < presentList.Count)
				{
					string languageKey = presentList[i].Languagekey;
					Sprite sp = null;
					DataConvertBase<IkuseiCardDataManager>.Instance.PresentCache.TryGetValue(presentList[i].m_ID, out sp);

					Button button = AccessorySlots[i].GetComponent<Button>();

					if (sp != null)
					{
						currentStatusImage.enabled = true;
						currentStatusImage.sprite = sp;

					}
					setSlotListener(button, () =>
					{
						lastSelectButton = button;
						ShowItemInfo(LanguageDataGroup.IkuseiPresent, languageKey, sp);
					});
				}
				else
				{

					// Slots beyond the present list only play the error sound.
					Button button = AccessorySlots[i].GetComponent<Button>();
					setSlotListener(button, () =>
					{
						AudioSystem.Common_ErrorSe();
					});
				}
			}

			// 深化.
			for (int i = 0; i < JinkiSlots.Count; i++)
			{
				// Declared inside the loop so each listener captures this slot's key and sprite;
				// they stay empty for unfilled slots.
				string languageKey = "";
				Sprite itemSprite = null;
				Button button = JinkiSlots[i].GetComponent<Button>();


				Image currentStatusImage = JinkiSlots[i].transform.GetChild(0).GetComponent<Image>();
				currentStatusImage.enabled = false;
				if (i < data.EquipmentInfo.Jinki.Count)
				{
					currentStatusImage.enabled = true;
					// The sprite index is the language key with "jingi" removed, so "jingi2"
					// selects JinkiSprites[2]; keys must be "jingi" followed by a number within
					// the array.
					currentStatusImage.sprite = JinkiSprites[int.Parse(data.EquipmentInfo.Jinki[i].languageKey.Replace("jingi", ""))];
					languageKey = data.EquipmentInfo.Jinki[i].languageKey;
					itemSprite = currentStatusImage.sprite;
				}
				// Unfilled jinki slots also get this listener, but with an empty key, so
				// ShowItemInfo plays the error sound and opens nothing.
				setSlotListener(button, () =>
				{
					lastSelectButton = button;
					ShowItemInfo(LanguageDataGroup.IkuseiEquip, languageKey, itemSprite);
				});
			}
		}

		// Repaints each right-side button with its normal or disabled sprite according to the
		// interactable state set above.
		if (GameSetting.IsTouchMode)
		{
			SetRightSideBtnImg();
		}





	}



	/*************************************************************************
	 * 	Begin of touch mode button funcs
	 ************************************************************************/
	private List<Button> GetAllRightSideBtn()
	{
		// Order is the skill buttons, weapon, armor, accessories, then jinki; skill, weapon and
		// armor buttons sit on the parent of their text.
		List<Button> btns = new List<Button>();
		for (int i = 0; i < LearnedSkills.Count; i++)
		{
			btns.Add(LearnedSkills[i].Name.transform.parent.GetComponent<Button>());
		}
		btns.Add(WeaponSlot.transform.parent.GetComponent<Button>());
		btns.Add(ArmSlot.transform.parent.GetComponent<Button>());
		for (int i = 0; i < AccessorySlots.Count; i++)
		{
			btns.Add(AccessorySlots[i].GetComponent<Button>());
		}
		for (int i = 0; i < JinkiSlots.Count; i++)
		{
			btns.Add(JinkiSlots[i].GetComponent<Button>());
		}

		return btns;
	}
	private void AllBtnForEachSetting(System.Action<Button> action)
	{ 
		GetAllRightSideBtn().ForEach((x) => action(x));	
	}

	/// <summary>
	/// Keyed by button and filled once by SetBtnSpriteDic; SetRightSideBtnImg and SetFocusingButton
	/// index it directly, so every right-side button must be recorded.
	/// </summary>
	Dictionary<Button, ButtonSprite> buttonSpriteDic_ = new Dictionary<Button, ButtonSprite>();
	struct ButtonSprite
	{
		public Sprite NormalSprite;
		public Sprite FocusSprite;
		public Sprite Disable;
	}
	private void SetBtnSpriteDic()
	{
		// Records each button's current image as its normal sprite plus the highlighted and
		// disabled sprites from spriteState, then turns off the Selectable transition so only this
		// code changes the look.
		AllBtnForEachSetting((x) =>
		{
			buttonSpriteDic_.Add(x, new ButtonSprite()
			{
				NormalSprite = x.GetComponent<Image>().sprite,
				FocusSprite = x.spriteState.highlightedSprite,
				Disable = x.spriteState.disabledSprite
			});
			x.transition = Selectable.Transition.None;
		});
	}
	private void SetRightSideBtnClickEvent()
	{
		// Added with AddListener instead of setSlotListener, so this focus listener stays beside
		// whatever slot listener is later set or replaced, and each tap both focuses the button
		// and runs the slot action.
		AllBtnForEachSetting((x) =>
		{
			x.onClick.AddListener(() =>
			{
				SetFocusingButton(x);
			});
		});
	}
	private void SetRightSideBtnImg()
	{
		AllBtnForEachSetting((x) =>
		{
			x.GetComponent<Image>().sprite = x.interactable ? buttonSpriteDic_[x].NormalSprite : buttonSpriteDic_[x].Disable;
		});
	}
	

	/// <summary>
	/// Button currently drawn with its focus sprite, or null when none is.
	/// </summary>
	Button currentFocusingButton_;
	/// <summary>
	/// Restores the previously focused button to its normal sprite before giving the target its
	/// focus sprite; a null target only clears.
	/// </summary>
	private void SetFocusingButton(Button target)
	{
		if (currentFocusingButton_ != null)
		{
			currentFocusingButton_.GetComponent<Image>().sprite = buttonSpriteDic_[currentFocusingButton_].NormalSprite;
		}

		if (target != null)
		{
			target.GetComponent<Image>().sprite = buttonSpriteDic_[target].FocusSprite;
		}
		currentFocusingButton_ = target;
	}
	/// <summary>
	/// Puts listener on a slot button in place of the one this modal put there before, so
	/// refreshing the slots does not stack listeners.
	/// </summary>
	private void setSlotListener(Button btn, UnityAction listener)
	{
		// A button seen for the first time simply gets the listener added.
		if (slotListeners_.TryGetValue(btn, out UnityAction previousListener))
			btn.onClick.RemoveListener(previousListener);
		slotListeners_[btn] = listener;
		btn.onClick.AddListener(listener);
	}

	/// <summary>
	/// Does nothing outside touch mode; in touch mode it replaces the slot's tracked listener with
	/// the select sound.
	/// </summary>
	private void SetTouchModeBtnClickSE(Button btn)
	{
		if (GameSetting.IsTouchMode)
		{
			setSlotListener(btn, () =>
			{
				AudioSystem.Common_SelectSe();
			});
		}
	}
	public void OnBtnSelect()
	{
		// ボタンセレクト音はtouchMode以外の時だけ
		if (!GameSetting.IsTouchMode)
		{
			AudioSystem.Common_SelectSe();
		}
	}


	/*************************************************************************
	 * 	End of touch mode button funcs
	 ************************************************************************/



	public void ShowItemInfo(
		LanguageDataGroup languageDataGroup,
		string languageKey,
		Sprite itemSprite)
	{
		// An empty key, as passed by unfilled jinki slots, plays the error sound and opens
		// nothing.
		if (languageKey.Length == 0)
		{
			AudioSystem.Common_ErrorSe();
			return;
		}
		AudioSystem.Common_DecideSe();

		// The main view stops receiving raycasts while the window is open; CloseItemInfoWindow
		// turns them back on.
		MainViewCanvasGroup.blocksRaycasts = false;

		SGPC.ClearSelectButton();
		ItemInfoWindow.gameObject.SetActive(true);
		SGPC.BindDefaultButtonAndAutoSelect(ItemInfoWindow, 0.15f);

		ItemInfoImage.sprite = itemSprite;
		ItemName.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(languageDataGroup, languageKey);
		// The description key is the name key with "info_" in front, so key "k" reads "info_k".
		ItemDescription.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(languageDataGroup, "info_" + languageKey);
	}

	//連結用
	public void ShowItemInfo(
		LanguageDataGroup[] languageDataGroup,
		string[] languageKey,
		Sprite itemSprite)
	{
		// Checks only that the key array is non-empty, then reads index 0 for the name and index 1
		// for the description, so both arrays need at least two entries; unlike the single-key
		// overload it plays no error sound.
		if (languageKey.Length == 0)
		{
			return;
		}

		MainViewCanvasGroup.blocksRaycasts = false;

		AudioSystem.Common_DecideSe();

		SGPC.ClearSelectButton();
		ItemInfoWindow.gameObject.SetActive(true);
		SGPC.BindDefaultButtonAndAutoSelect(ItemInfoWindow, 0.15f);

		ItemInfoImage.sprite = itemSprite;
		ItemName.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(languageDataGroup[0], languageKey[0]);
		ItemDescription.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(languageDataGroup[1], languageKey[1]);
	}

	//ボタンセレクト解除用
	public void ResetFocusingButtonToDefaultSprite()
	{
		if (GameSetting.IsTouchMode)
		{
			SetFocusingButton(null);
		}
	}

	/// <summary>
	/// Touch close path: clears the focus sprite, plays the cancel sound, hides the window and
	/// restores main-view raycasts.
	/// </summary>
	public void CloseItemInfoWindow()
	{
		if (GameSetting.IsTouchMode)
		{
			SetFocusingButton(null);
		}
		AudioSystem.Common_CancelSe();
		CloseItemInfo();
		MainViewCanvasGroup.blocksRaycasts = true;
	}

	/// <summary>
	/// Returns whether a window was actually open, which lets the gamepad Cancel handler consume
	/// the press instead of closing the modal.
	/// </summary>
	public bool CloseItemInfo()
	{
		if (ItemInfoWindow.gameObject.activeInHierarchy)
		{
			ItemInfoWindow.gameObject.SetActive(false);
			if (GameSetting.IsTouchMode)
			{
				// Touch mode clears the selection, while gamepad mode reselects the slot that
				// opened the window.
				EventSystem.FindObjectOfType<EventSystem>().SetSelectedGameObject(null);
			}
			else
			{
				SGPC.BindDefaultButtonAndAutoSelect(lastSelectButton, 0.15f);
			}

			return true;
		}
		else
		{
			return false;
		}

	}

	public void CharacterSkill()
	{
		SGPC.LockGamePadInput();
		// Refreshes with the live user data after the skill modal returns, so changes made there
		// show here.
		Browser.ShowModal("CharacterSkillModal").Then((res) =>
		{
            UpdateCharacterInfo(MonoSingleton<DRAUserData>.Instance.IkuseiData);
            SGPC.UnlockGamePadInput();
		});
	}

	public void EndIkusei()
	{
		SGPC.LockGamePadInputAndClearSelect();
		string yesNoMsg = "msg_save_chara";
		// Loads the previously saved training data for the keep-or-replace comparison.
		oldData = MonoSingleton<DRAUserData>.Instance.IkuseiData.DoLoadOldIkuseiData();


		//裏ワールドの場合はデータの選択をスキップする
		if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode || !DRAGameMaster.Instance.isAllowNormalSaveData)
			oldData = null;

		// With nothing to compare, the end sound plays and the plain end message replaces the
		// save-choice prompt.
		if (oldData == null)
		{
			AudioSystem.PlaySe("DRA_SE_025");
			yesNoMsg = "msg_ikusei_end";
		}

		var yesNoDialogueOption = endIkuseiCommonDialogue();
		yesNoDialogueOption.Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, yesNoMsg);
		Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption()
		{
			Param = yesNoDialogueOption
		}).Then((res) => {

			// Same condition as above: run the cleanup with new-data saving turned off and leave.
			if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode || !DRAGameMaster.Instance.isAllowNormalSaveData)
			{
				SaveEndIkuseiData(false);
				StartCoroutine(BackToTitle());
				return;
			}

			// With old data, the comparison container appears and the gamepad is handed to its
			// select button instead of leaving.
			if (oldData != null)
			{
				EndSaveDataContainer.SetActive(true);
				GameEndContainer.SetActive(false);
				SGPC.ClearSelectButton();
				SGPC.ClearLastSelect();
				SGPC.UnlockGamePadInput();
				SGPC.BindDefaultButtonAndAutoSelect(EndSaveDataSelectButton);

			}
			else
			{
				// No old data: save the new result and leave.
				SaveEndIkuseiData();
				StartCoroutine(BackToTitle());
			}
		});
	}
	/// <summary>
	/// Shared layout for the end dialogues in EndIkusei and BackToTitle; callers fill in Message.
	/// </summary>
	public YesNoDialogueOption endIkuseiCommonDialogue()
    {
		return new YesNoDialogueOption()
		{
			yesNoWindowType = YesNoWindowType.Square,
			UesSizeMockup = YesNoSzieType.X800_Y360,
			UseFullScreenButton = true,
		};
	}

	/// <summary>
	/// isNew shows CurrentData, otherwise oldData, always without equipment, so the equipment slots
	/// keep what they showed before.
	/// </summary>
	public void ShowIkuseiData(bool isNew)
	{
		OriDataFocus.SetActive(!isNew);
		NewDataFocus.SetActive(isNew);

		if (GameSetting.IsTouchMode)
		{
			if (!SaveDataBtn.activeSelf)
				SaveDataBtn.SetActive(true);
		}

		if (isNew)
		{
			UpdateCharacterInfo(CurrentData, true);
		}
		else
		{
			UpdateCharacterInfo(oldData, true);
		}
	}

	/// <summary>
	/// In touch mode the first tap only previews, and saving goes through OnSaveIkuseiDataBtnClick;
	/// otherwise a click asks to save at once.
	/// </summary>
	public void OnSaveOriDataBtnClick()
	{
		// タッチモードの場合、ファーカスするだけにする
		if (GameSetting.IsTouchMode)
		{
			SelectDataBtn(false);
		}
		else
		{
			AudioSystem.Common_DecideSe();
			AskSaveData(false);
		}
	}
	/// <summary>
	/// Gamepad or pointer selection previews the data without asking.
	/// </summary>
	public void OnSaveOriDataBtnSelect()
	{
		if (!GameSetting.IsTouchMode)
		{
			SelectDataBtn(false);
		}
	}
	private void SelectDataBtn(bool isNewData)
	{
		AudioSystem.Common_SelectSe();
		ShowIkuseiData(isNewData);
	}
	public void OnSaveNewDataBtnClick()
	{
		if (GameSetting.IsTouchMode)
		{
			SelectDataBtn(true);
		}
		else
		{
			AudioSystem.Common_DecideSe();
			AskSaveData(true);
		}	
	}
	public void OnSaveNewDataBtnSelect()
	{
		if (!GameSetting.IsTouchMode)
		{
			SelectDataBtn(true);
		}
	}

	//「保存する」ボタンを選択した時の処理
	public void OnSaveIkuseiDataBtnClick()
	{
		// Both choices stay locked until AskSaveData's dialogue is answered no, which re-enables
		// them.
		OriDataCanvasGroup.interactable = false;
		NewDataCanvasGroup.interactable = false;

		// The choice follows whichever focus marker ShowIkuseiData last turned on.
		if (OriDataFocus.gameObject.activeSelf)
		{
			AskSaveData(false);
		}
		else if (NewDataFocus.gameObject.activeSelf)
		{
			AskSaveData(true);
		}
	}


	/// <summary>
	/// Yes runs the cleanup, writing new data only when overrideWithNew is set, then returns to the
	/// title with the end message; No unlocks input and the choice groups.
	/// </summary>
	public void AskSaveData(bool overrideWithNew)
	{
		SGPC.LockGamePadInputAndClearSelect();
		YesNoDialogueOption yesNoDialogueOption = new YesNoDialogueOption();
		yesNoDialogueOption.yesNoWindowType = YesNoWindowType.Square;
		yesNoDialogueOption.UesSizeMockup = YesNoSzieType.X800_Y360;
		yesNoDialogueOption.Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_save_chara3");
		Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption()
		{
			Param = yesNoDialogueOption
		}).Then((res) => {
			if (res)
			{
				SaveEndIkuseiData(overrideWithNew);
				StartCoroutine(BackToTitle(true));
			}
			else
			{
				SGPC.UnlockGamePadInput();
				OriDataCanvasGroup.interactable = true;
				NewDataCanvasGroup.interactable = true;
			}
		});
	}
	/// <summary>
	/// The record check, equipment reset and card-effect clearing run before DoSave, so the save
	/// call sees the emptied equipment. DoSave is skipped in final bug-world mode or when
	/// doSaveWithNewData is false, and ClearIkuseiData runs in every case.
	/// </summary>
	private void SaveEndIkuseiData(bool doSaveWithNewData = true)
	{
		MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.CheckIkuseiVellalix(true);
		MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo = new IkuseiEquipmentList.EquipmenetPart();
		MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.ClearAllEffectTime();
		if (!MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
		{
			if (doSaveWithNewData)
			{
				MonoSingleton<DRAUserData>.Instance.IkuseiData.DoSave(false);
			}
		}
		MonoSingleton<DRAUserData>.Instance.ClearIkuseiData();
	}

	/// <summary>
	/// タイトルに戻る
	/// </summary>
	IEnumerator BackToTitle(bool needShowEndIkuseiMessage = false)
	{
		// This means we stop receiving controller input.
		DRAGameMaster.Instance.SGPC.ClearAllEvent();
		OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false, true);

		// Waits for any open YesNoDialogueModal, such as the confirmation that led here, to close
		// before showing the end message, then waits for that one to close too.
		if (needShowEndIkuseiMessage)
		{
			AudioSystem.PlaySe("DRA_SE_025");

			YesNoDialogueOption endMessageParam = endIkuseiCommonDialogue();

			endMessageParam.Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_ikusei_end");
			yield return new WaitUntil(() => !Browser.ExistModal(nameof(YesNoDialogueModal)));
			Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption()
			{
				Param = endMessageParam
			}).Then((res) => {

			});
			yield return new WaitUntil(() => !Browser.ExistModal(nameof(YesNoDialogueModal)));
		}

		// Shows the loading modal only when none is already up.
		if (!LoadingModal.Instance)
		{
			Browser.ShowModal(nameof(LoadingModal));
		}

		//ガイド非表示とページロック
		if (SimpleGuideController.Instance)
		{
			SimpleGuideController.Instance.HideGuide();
			SimpleGuideController.Instance.LockTargetPageOrModal(nameof(CharacterStatusModal));
		}

		//ここでゲームで使えるプールをまとめて解放する
		DRAGameMaster.Instance.ReleaseAllPool();

		//先読みしていたBGMの中止
		AudioSystem.ReleaseTargetPreLoadBGMOrSe("DRA_SE_024");

		//Flush
		GL.Flush();

		// Switches to EmptyScene first, so the main game asset bundles are released only after
		// leaving the scene that used them.
		yield return MonoSingleton<SceneLoadManager>.Instance.LoadTargetScene("EmptyScene");

		//マップアセットバンドル解放
		yield return MonoSingleton<SceneLoadManager>.Instance.ReleaseMainGameAbFile();

		if (SimpleGuideController.Instance)
		{
			SimpleGuideController.Instance.LockTargetPageOrModal("DraMenu");
		}


		//Flush
		GL.Flush();

		//タイトル画面に戻る
		bool needFadeOut = !TalentPlanGame.Instance.useBugWorldQuickEnd;

		//裏ワールドを終えたらステートを戻す
		if (MonoSingleton<DRAUserData>.Instance.bugWorldData.LastState == DRAUserData.BugWorldState.Finished)
		{
			MonoSingleton<DRAUserData>.Instance.bugWorldData.LastState = DRAUserData.BugWorldState.None;
		}

		// The quick end goes to DraTitle without a page fade and fades in by hand afterwards;
		// otherwise DraMenu is shown with a fade. History is cleared either way.
		Browser.GoTo(TalentPlanGame.Instance.useBugWorldQuickEnd ? "DraTitle" : "DraMenu", new PageOption()
		{
			Fade = needFadeOut,
			ClearHistory = true
		}).Then(() => {

			if (!needFadeOut)
			{
				Browser.FadeIn(0.5f);
			}

			//ガイドロック解除
			SimpleGuideController.Instance.UnlockTargetPageOrModal(nameof(CharacterStatusModal));
		});
		// Close runs as soon as GoTo is issued, without waiting for its Then callback.
		Close();
	}

	public void PlayClose()
	{
		if (isPlayingEnd)
			return;

		isPlayingEnd = true;
		// Sets a 0.25 curtain fade time before the curtain check, then plays a random end
		// animation.
		MonoSingleton<AppBrowser>.Instance.SetCurtainFadeTime(0.25f);
		Browser.CheckCurtain("TalentPlanGame");
		SAplayer.PlayRandomAnimOnEnd();
	}

	public void DoClose()
	{
		Close();
	}

	/// <summary>
	/// ヘルプをタップ
	/// </summary>
	public void OnHelpBtnClick()
	{
		// ロック期間中は反応しない.
		if (!timer_.IsEndTime(interLockTimer))
			return;
		// アイテム表示中は反応しない.
		if (ItemInfoWindow.gameObject.activeSelf)
			return;
		HelpButtonUIPlayable.Play("fl_ok");
		AudioSystem.Common_DecideSe();
		SGPC.LockGamePadInput();
		// Container raycasts are off during the fade and back on just before the help modal opens;
		// gamepad input stays locked.
		ContainerCanvasGroup.blocksRaycasts = false;
		Browser.FadeOut(1f).Then(() =>
		{
			ContainerCanvasGroup.blocksRaycasts = true;
			Browser.ShowModal("HelpIkusei?LastSelect=-1");
		});
	}

	public CanvasGroup ContainerCanvasGroup;
	public CanvasGroup MainViewCanvasGroup;

	[Header("Spボタン関連")]
	public UIPlayable HelpButtonUIPlayable;
	public UIPlayable SystemButtonUIPlayable;
	/// <summary>
	/// システムをタップ
	/// </summary>
	public void OnSystemBtnClick()
	{
		// ロック期間中は反応しない.
		if (!timer_.IsEndTime(interLockTimer))
			return;
		// アイテム表示中は反応しない.
		if (ItemInfoWindow.gameObject.activeSelf)
			return;
		SystemButtonUIPlayable.Play("fl_ok");
		AudioSystem.Common_DecideSe();
		SGPC.LockGamePadInput();
		ContainerCanvasGroup.blocksRaycasts = false;
		// Fades out, then fades back in while showing the options modal; on return it fades in
		// again and restores raycasts, gamepad input, the map BGM and the guide check.
		Browser.FadeOut(1f).Then(() =>
		{
			Browser.FadeIn(1f);
			Browser.ShowModal<bool>("DraOption?SimpleMode=true").Then((res) =>
			{
				Browser.FadeIn(1f);
				ContainerCanvasGroup.blocksRaycasts = true;
				SGPC.UnlockGamePadInput();
				DRAGameMaster.Instance.SwitchBgmByMapName();
				//ガイド表示チェック
				if (SimpleGuideController.Instance)
				{
					SimpleGuideController.Instance.ShowGudieByPageOrModalChange(nameof(CharacterStatusModal));
				}
			});
		});
	}

	/// <summary>
	/// Timer keyed by string; interLockTimer names the entry set for 0.75 seconds in
	/// OnActivateWidget and checked by the gamepad handlers and the help and system buttons.
	/// </summary>
	public Timer<string> timer_ = new Timer<string>();
	string interLockTimer = "allowInput";


}
