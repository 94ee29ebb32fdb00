/*
 * Drives the battle party screen: it shows one saved party in the TeamMember slots and, for the
 * focused slot, a right panel with portrait, stats, learned skills and equipment. Party data is
 * read from MonoSingleton<DRAUserData>.Instance.BattleData, and ShowTeamPage, RefreshPartyPage and
 * UpdateCharacterInfo re-read it to redraw after reorders, removals and equipment changes.
 * focusingCharacterIndex is shared state that picks both the highlighted slot and the party entry
 * that the right panel, sorting, removal and equipment actions work on. Touch input acts on click,
 * while gamepad input acts on selection and routes buttons through SGPC in two focus layers:
 * member slots, and skill or equipment buttons. Sub-modals lock the gamepad and disable
 * mainCanvasGroup until their promise resolves.
 */
using DG.Tweening;
using RSG;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DraBattlePartyPage : Modal
{
    [Header("パーティー")]
    public TextMeshProUGUI TeamPage;
    public TextMeshProUGUI BattleValue;
    /// <summary>
    /// Slots in display order; slot i shows party[i], and slots past the party size are reset to an
    /// empty state, so the array length is the number of visible slots.
    /// </summary>
    public DraBattlePartyPageMemberInfo[] TeamMember;
    public Sprite TeamMemberBG_None;
    public Sprite TeamMemberBG_Sport;
    public Sprite TeamMemberBG_Int;
    public Sprite TeamMemberBG_Var;

    [Header("キャラメッセージ")]
    public CharacterInfoUI characterInfo;
    public TextMeshProUGUI Mp;
    public TextMeshProUGUI MpRecover;

    public Button BestEquipmentBtn;
    public Button ReleaseAllEquipmentBtn;

    public SkillDialog skillDialog;

    [Serializable]
    public class CharacterInfoUI
    {
        [Header("UI Component")]
        public SkillInfoUI[] skillInfoUI;
        public ScrollRect SkillScrollRect;

        /// <summary>
        /// Height moved from the skill panel to the equipment panel in touch mode; BtnHeight and
        /// TouchModeFontSize are likewise applied only in touch mode.
        /// </summary>
        public float RightPanelTouchModeSizeOffset;
        public float BtnHeight;
        public float TouchModeFontSize;

        /// <summary>
        /// Indexed by the same skill number as skillInfoUI; ShowSkillDescription places the dialog
        /// from its position and SetSelectSkill takes its UIPlayable for the highlight.
        /// </summary>
        public RectTransform[] SkillBtns;
        public RectTransform SkillPanel;
        public RectTransform EquipmentPanel;
        /// <summary>
        /// Five labels in the order weapon, armor, head gear, shoes, accessory, as SetEquipment
        /// writes them; each label's parent holds its Button.
        /// </summary>
        public TextMeshProUGUI[] Equipment;

        /// <summary>
        /// Indexed from zero while the equipment callbacks pass a 1-based index, so callback index
        /// 1 uses element 0.
        /// </summary>
        public List<UIPlayable> EquipmentUiPlayable;

        public GridLayoutGroup EquipmentGridLayoutGroup;

        public Image CharacterImg;
        public Image UnderLine;
        public Image UnderLine2;
        public Image TagImg;
        public Image Rare;
        public Image RareBG;

        public TextMeshProUGUI Name;
        public TextMeshProUGUI CharacterTitle;
        public TextMeshProUGUI Lv;
        public TextMeshProUGUI Type;

        /// <summary>
        /// Ten labels: 0 HP, 1 battle value, 2 CP, 3 CP recovery, then 4 to 9 the six stats from
        /// str to luck, which SetProperty caps.
        /// </summary>
        public TextMeshProUGUI[] parameter;


        [Header("Image ファイル")]
        public Sprite[] NRareBG;
        [Header("Image ファイル")]
        public Sprite[] OtherRareBG;
        [Header("Image ファイル")]
        public Sprite[] RareSprite;

        /// <summary>
        /// Sprite and color sets chosen by inclination type; None is used for an empty slot and for
        /// any inclination other than the three listed.
        /// </summary>
        public DraBattlePartyMemberSelectModal.CharacterStatusPanel.CharacterPanelTypeSprite Sports;
        public DraBattlePartyMemberSelectModal.CharacterStatusPanel.CharacterPanelTypeSprite Intelligence;
        public DraBattlePartyMemberSelectModal.CharacterStatusPanel.CharacterPanelTypeSprite Variety;
        public DraBattlePartyMemberSelectModal.CharacterStatusPanel.CharacterPanelTypeSprite None;

        [Serializable]
        public class SkillInfoUI
        {
            public TextMeshProUGUI SkillName;
            public TextMeshProUGUI SkillValue;
        }

    }
    [Serializable]
    public class SkillDialog
    {
        public GameObject obj;
        public Image background;
        public TextMeshProUGUI tmp;

        /// <summary>
        /// Distance subtracted from the skill button's world y so the dialog sits below the button.
        /// </summary>
        public float SkillDialogOffset;
        /// <summary>
        /// Incremented each time ShowSkillDescription opens the dialog; CheckSkillDialogSwitch
        /// compares it to tell a new open from a tap elsewhere.
        /// </summary>
        public int clickCnt = 0;
    }


    /// <summary>
    /// Index into TeamMember and into the current party list; it may be at or past the party count,
    /// which means an empty slot is focused, so party actions check it before indexing the party.
    /// </summary>
    public int focusingCharacterIndex { get; private set; }

    [Header("その他")]
    public GameObject NoneMemberMsg;

    public SimpleGamePadCatcher SGPC;
    public CanvasGroup mainCanvasGroup;
    public CanvasGroup RightCanvasGroup;

    // 初心者御礼用
    public bool tutorialBattle = false;

    public UIPlayable ContainerLeftUiPlayable;
    public UIPlayable ContainerRightUiPlayable;

    public SimplePlatformSubUiController SPSC;

    /// <summary>
    /// The tutorialBattle flag is read here because GoToDraBattleMenu branches on it; the last
    /// selected party is drawn before slot 0 is bound for default selection with a 0.5 second
    /// delay.
    /// </summary>
    public override void OnActivateWidget(ModalOption Option)
    {
        SettingRightPanelModePattern();
        tutorialBattle = Option.GetBoolParam("tutorialBattle");

        //one time sound,need call bgm respectively when re-open
        AudioSystem.SwitchBgm("V3_BGM_074",true);
        ShowTeamPage(MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty());
        SGPC.BindDefaultButtonAndAutoSelect(TeamMember[0].Self, 0.5f, true);
        skillDialog.obj.SetActive(false);
        // Pad actions are assigned after 0.5 seconds, the same delay given to the first
        // default-button binding.
        StartCoroutine(setPadAction());
        SetMpText();
        // Gamepad input stays locked until the Browser.FadeIn promise resolves; the unlock runs in
        // its Then.
        SGPC.LockGamePadInput();
        Browser.FadeIn(1, null)
            .Then(() =>
            {
                UnityEngine.Debug.Log(" un lock");
                SGPC.UnlockGamePadInput();
            });
    }

    IEnumerator setPadAction()
    {
        yield return new WaitForSeconds(0.5f);
        InitializeSGPCButtonAction();
    }

    /// <summary>
    /// Touch mode only. Sizes change relative to the current sizeDelta, so the skill panel shrinks
    /// by the offset and the equipment panel grows by the same amount: heights 400 and 200 with
    /// offset 50 become 350 and 250. Grid cells and skill buttons then take BtnHeight, and skill
    /// and equipment texts take TouchModeFontSize.
    /// </summary>
    void SettingRightPanelModePattern()
    {
        if (GameSetting.IsTouchMode)
        {
            characterInfo.SkillPanel.SetSizeY(characterInfo.SkillPanel.sizeDelta.y - characterInfo.RightPanelTouchModeSizeOffset);
            characterInfo.EquipmentPanel.SetSizeY(characterInfo.EquipmentPanel.sizeDelta.y + characterInfo.RightPanelTouchModeSizeOffset);

            var oldEquimentGridCellSize = characterInfo.EquipmentGridLayoutGroup.cellSize;
            oldEquimentGridCellSize.y = characterInfo.BtnHeight;
            characterInfo.EquipmentGridLayoutGroup.cellSize = oldEquimentGridCellSize;

            foreach (RectTransform rectTransform in characterInfo.SkillBtns)
            {
                rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x,characterInfo.BtnHeight);
            }
            foreach (CharacterInfoUI.SkillInfoUI skillInfo in characterInfo.skillInfoUI)
            {
                skillInfo.SkillName.fontSize = characterInfo.TouchModeFontSize;
                skillInfo.SkillValue.fontSize = characterInfo.TouchModeFontSize;
            }
            foreach (TextMeshProUGUI text in characterInfo.Equipment)
            {
                text.fontSize = characterInfo.TouchModeFontSize;
            }
        }
    }

    #region SGPC

    /// <summary>
    /// Only the cancel action and, for the skill layer, the starting selection change here. Cancel
    /// in the skill layer reselects the focused member slot and switches back to the member layer,
    /// whose cancel leaves the page through GoToDraBattleMenu.
    /// </summary>
    public void SetSGPCActionFocusLayer(BattlePartyFocusLayer layer)
    {
        if(layer == BattlePartyFocusLayer.SkillAndEquipment)
        {
            SGPCBindToSkillOrEquipment();
            SGPC.Cancel_ButtonDownAction = () =>
            {
                SGPC.BindDefaultButtonAndAutoSelect(TeamMember[focusingCharacterIndex].Self, 0, false);
                SetSGPCActionFocusLayer(BattlePartyFocusLayer.Member);
            };
        }
        else
        {
            SGPC.Cancel_ButtonDownAction = () =>
            {
                GoToDraBattleMenu();
            };
        }
    }

    public enum BattlePartyFocusLayer
    {
        Member,
        SkillAndEquipment
    }

    /// <summary>
    /// Starts in the member layer. Up opens member selection for the focused slot, Left opens the
    /// item modal, LS and RS move to the previous and next party, Start moves the focused member
    /// one slot later with wrap-around, and Back removes the focused member. These stay bound in
    /// both layers; only cancel changes with the layer.
    /// </summary>
    void InitializeSGPCButtonAction()
    {
        SetSGPCActionFocusLayer(BattlePartyFocusLayer.Member);

        SGPC.Up_ButtonDownAction = () =>
        {
            OnChangeMemberBtnClick();
        };
        SGPC.Left_ButtonDownAction = () =>
        {
            OnHavingItemBtnClick();
        };
        SGPC.LS_ButtonAction = () =>
        {
            OnChangePartyBtnClick(-1);
        };
        SGPC.RS_ButtonAction = () =>
        {
            OnChangePartyBtnClick(1);
        };


        SGPC.Option_Start_ButtonDownUpAction = () =>
        {
            OnChangeMemberSortClick(1);
        };
        SGPC.Option_Back_ButtonDownUpAction = () =>
        {
            OnRemoveMemberClick();
        };

    }

    /// <summary>
    /// Both labels share the localized mp word with a suffix in parentheses, giving mp(initial_mp
    /// text) and mp(recovery_mp text).
    /// </summary>
    void SetMpText()
    {
        var mp = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Status, "mp");
        Mp.text = mp + "(" + DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Status, "initial_mp") + ")";
        MpRecover.text = mp + "(" + DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Status, "recovery_mp") + ")";
    }

    #endregion

    /// <summary>
    /// The header is PARTY with the page number appended, e.g. LastTeamPage 2 shows PARTY2. Battle
    /// value and slots come from the list passed in, but UpdateCharacterInfo reads
    /// GetLastSelectParty, so the passed list needs to be the last selected party for both halves
    /// to agree.
    /// </summary>
    void ShowTeamPage(List<DRAUserData.CharacterIkuseiData> party)
    {
        TeamPage.text = "PARTY" + MonoSingleton<DRAUserData>.Instance.BattleData.LastTeamPage.ToString();
        BattleValue.text = MonoSingleton<DRAUserData>.Instance.BattleData.GetBattleValue(party).ToString();
        CheckPartyData(party);
        SetTeamMember(party);
        // focusingCharacterIndex is kept across party changes rather than reset, so the right
        // panel shows whatever now sits in that slot; the panel takes raycasts only when that slot
        // has a character list.
        UpdateCharacterInfo(TeamMember[focusingCharacterIndex]);
        RightCanvasGroup.blocksRaycasts = TeamMember[focusingCharacterIndex].characterList != null;

    }

    /// <summary>
    /// Prefers the first skill button; when skill entry 0 is hidden because no skills are learned,
    /// it falls back to the first equipment button.
    /// </summary>
    void SGPCBindToSkillOrEquipment()
    {
        Button button = characterInfo.skillInfoUI[0].SkillName.gameObject.activeSelf ? characterInfo.skillInfoUI[0].SkillName.transform.parent.GetComponent<Button>() : characterInfo.Equipment[0].transform.parent.GetComponent<Button>();
        SGPC.BindDefaultButtonAndAutoSelect(button, 0, false);
    }

    /// <summary>
    /// In a tutorial battle with an empty party it only plays a sound and stays. Otherwise it saves
    /// party data and disables interaction before branching: a normal exit sets ModalResult true
    /// and closes after SPSC's top-level out animation, then shows the guide for DraBattleMenu,
    /// while a tutorial battle asks a yes/no question first.
    /// </summary>
    public void GoToDraBattleMenu()
    {
        // 初心者御礼バトルでの処理
        if (tutorialBattle && MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty().Count == 0)
        {
            AudioSystem.PlaySe("V3_SE_000", false);
            return;
        }
        AudioSystem.PlaySe("V3_SE_004", false);


        MonoSingleton<DRAUserData>.Instance.BattleData.SavePartyData();

        this.mainCanvasGroup.interactable = false;
        if(!tutorialBattle)
        {
            ModalResult = true;
            System.Action closeAction = () =>
            {
                Close(null);
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraBattleMenu");
            };
            SPSC.AllTopLevelDoNormalOut(closeAction);
            return;
        }

        var option = new YesNoDialogueOption();
        option.yesNoWindowType = YesNoWindowType.Square;
        option.UesSizeMockup = YesNoSzieType.X1000_Y360;
        option.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, "story_battle");
        SGPC.LockGamePadInput();
        // Yes destroys this page and closes the background modal if one is open; No restores
        // interaction, gamepad input and this page's guide.
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = option })
            .Then((res) =>
            {
                if (res)
                {
                    Destroy(gameObject);
                    if (Browser.ExistModal("DraBattleBackgroundModal"))
                    {
                        FindObjectOfType<DraBattleBackgroundModal>().DoClose();
                    }
                    return;
                }

                mainCanvasGroup.interactable = true;
                SGPC.UnlockGamePadInput();
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraBattlePartyPage");
            });
    }

    /// <summary>
    /// The page stays non-interactive with the gamepad locked until the item modal's promise
    /// resolves.
    /// </summary>
    public void OnHavingItemBtnClick()
    {
        AudioSystem.PlaySe("V3_SE_001", false);
        mainCanvasGroup.interactable = false;
        SGPC.LockGamePadInput();
        Browser.ShowModal("DraBattleItemModal")
            .Then(res =>
            {
                mainCanvasGroup.interactable = true;
                SGPC.UnlockGamePadInput();
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraBattlePartyPage");
            });
    }

    /// <summary>
    /// index is a 1-based equipment slot number (see EquipmentUiPlayable). The modal receives this
    /// page and the focused slot's info so it can act on that member. In touch mode the highlight
    /// moves right away instead of waiting for the modal to close.
    /// </summary>
    public void OnEquipmentClick(int index)
    {
        mainCanvasGroup.interactable = false;
        SGPC.LockGamePadInput();
        AudioSystem.PlaySe("DRA_SE_009", false);
        Browser.ShowModal("DraBattleEquipmentModal", new ModalOption { Param = new DraBattlePartyEquipmentModalOption { CharacterIndex = focusingCharacterIndex, EquipmentIndex = index, page = this, info = TeamMember[focusingCharacterIndex] } })
            .Then(res =>
            {
                mainCanvasGroup.interactable = true;
                SGPC.UnlockGamePadInput();
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraBattlePartyPage");
            });
        if (GameSetting.IsTouchMode)
        {
            SetCurrentSelectingRightBtnUiPlayable(characterInfo.EquipmentUiPlayable[index - 1]);
        }
    }
    /// <summary>
    /// With a gamepad the highlight follows selection; touch mode moves it in OnEquipmentClick
    /// instead.
    /// </summary>
    public void OnEquipmentSelect(int index)
    {
        if (!GameSetting.IsTouchMode)
        {
            SetCurrentSelectingRightBtnUiPlayable(characterInfo.EquipmentUiPlayable[index - 1]);
        }
    }

    public void OnChangeMemberBtnClick()
    {
        AudioSystem.PlaySe("V3_SE_001", false);
        mainCanvasGroup.interactable = false;
        StartCoroutine(showMemberSelectModal());
    }

    /// <summary>
    /// The screen fades out before the modal opens, and the modal gets this page and the focused
    /// slot. The page's own CanvasGroup alpha is set to 0 while the coroutine polls until no member
    /// selection modal exists; after that it restores raycast blocking for the focused slot,
    /// scrolls skills to the top and re-enables the page.
    /// </summary>
    IEnumerator showMemberSelectModal()
    {
        SGPC.LockGamePadInput();
        yield return Browser.FadeOut(1, null);
        yield return Browser.ShowModal("DraBattlePartyMemberSelectModal", new ModalOption { Param = new DraBattlePartyMembetSelectModalOption { CharacterIndex = focusingCharacterIndex, page = this, info = TeamMember[focusingCharacterIndex] } });
        GetComponent<CanvasGroup>().alpha = 0;
        yield return new WaitUntil(() => !Browser.ExistModal("DraBattlePartyMemberSelectModal"));
        RightCanvasGroup.blocksRaycasts = TeamMember[focusingCharacterIndex].characterList != null;
        characterInfo.SkillScrollRect.verticalScrollbar.value = 1;
        mainCanvasGroup.interactable = true;
        mainCanvasGroup.alpha = 1;
        SGPC.UnlockGamePadInput();
    }

    public void RefreshPartyPage()
    {
        ShowTeamPage(MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty());
    }

    /// <summary>
    /// movePage is -1 or 1 from LS and RS. Gamepad selection goes to slot 0, while
    /// focusingCharacterIndex keeps its value.
    /// </summary>
    public void OnChangePartyBtnClick(int movePage)
    {
        AudioSystem.PlaySe("DRA_SE_005", false);
        var newListToShow = MonoSingleton<DRAUserData>.Instance.BattleData.GetNextParty(movePage);
        ShowTeamPage(newListToShow);
        SGPC.BindDefaultButtonAndAutoSelect(TeamMember[0].Self, 0, false);
    }

    /// <summary>
    /// The no-member message is shown only when the party has no members.
    /// </summary>
    void CheckPartyData(List<DRAUserData.CharacterIkuseiData> party)
    {
        var isMemberExist = party.Count == 0 ? false : true;

        NoneMemberMsg.SetActive(!isMemberExist);
    }

    /// <summary>
    /// With 3 members and 5 slots, slots 0 to 2 get their CharacterInfo and slots 3 and 4 get
    /// ReSetInfo(null). Afterwards the current right-panel highlight is set back to fl_wait without
    /// clearing the reference.
    /// </summary>
    void SetTeamMember(List<DRAUserData.CharacterIkuseiData> party)
    {
        for (int i = 0; i < TeamMember.Length; i++)
        {
            if (i >= party.Count)
            {
                TeamMember[i].ReSetInfo(null);
                continue;
            }
            var list = party[i].CharacterInfo;
            TeamMember[i].ReSetInfo(list);
        }
        CurrentSelectingRightBtnUiPlayable?.Play("fl_wait");
    }

    /// <summary>
    /// Touch mode selects on click, whereas gamepad selection already happened in OnMemberSelect.
    /// An empty focused slot, with its index at or past the party count, opens member selection
    /// instead; a filled slot under the gamepad moves focus into the skill and equipment layer.
    /// </summary>
    public void OnMemberClick(DraBattlePartyPageMemberInfo info)
    {
        if (GameSetting.IsTouchMode)
        {
            SelectMember(info);
        }
        var havingIndex = focusingCharacterIndex < MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty().Count ? true : false;

        if (!havingIndex)
        {
            OnChangeMemberBtnClick();
            return;
        }
        if (!GameSetting.IsTouchMode)
        {
            AudioSystem.PlaySe("DRA_SE_004", false);
            SetSGPCActionFocusLayer(BattlePartyFocusLayer.SkillAndEquipment);
        }
    }
    public void OnMemberSelect(DraBattlePartyPageMemberInfo info)
    {
        if (!GameSetting.IsTouchMode)
        {
            SelectMember(info);
        }
    }
    /// <summary>
    /// The slot is found by reference; if info is not in TeamMember, focusingCharacterIndex stays
    /// as it was. The highlight is cleared without a sound, the panel redrawn and the skill list
    /// scrolled to the top.
    /// </summary>
    private void SelectMember(DraBattlePartyPageMemberInfo info)
    {
        for (int i = 0; i < TeamMember.Length; i++)
        {
            if (TeamMember[i] != info)
                continue;
            focusingCharacterIndex = i;
            break;
        }
        SetCurrentSelectingRightBtnUiPlayable(null, false);
        UpdateCharacterInfo(info);
        RightCanvasGroup.blocksRaycasts = info.characterList != null;
        characterInfo.SkillScrollRect.verticalScrollbar.value = 1;
    }

    /// <summary>
    /// Every slot is visited: the matching one is picked and drawn, and the rest are unpicked. For
    /// an empty slot the panel is reset to the None type with blank texts, a hidden portrait,
    /// NRareBG[0], no rarity icon and no raycasts.
    /// </summary>
    public void UpdateCharacterInfo(DraBattlePartyPageMemberInfo info)
    {
        for (int i = 0; i < TeamMember.Length; i++)
        {
            if (TeamMember[i] != info)
            {
                TeamMember[i].UnPick();
                continue;
            }
            TeamMember[i].Pick();

            var teams = MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty();
            //無選択状態
            if (i >= teams.Count)
            {
                SetProperty(null);
                SetSkill(new DraCharacterSkill.CharacterSkillPack());
                SetEquipment(new IkuseiEquipmentList.EquipmenetPart());

                characterInfo.CharacterImg.gameObject.SetActive(false);
                characterInfo.Name.text = "";
                characterInfo.Name.SetColor(characterInfo.None.TypeColor);
                characterInfo.CharacterTitle.text = "";
                characterInfo.Lv.text = "";
                characterInfo.Type.text = "";
                characterInfo.UnderLine.sprite = characterInfo.UnderLine2.sprite = characterInfo.None.Line;
                characterInfo.TagImg.sprite = characterInfo.None.Tag;
                characterInfo.RareBG.sprite = characterInfo.NRareBG[0];
                characterInfo.Rare.enabled = false;
                RightCanvasGroup.blocksRaycasts = false;
                characterInfo.SkillScrollRect.verticalScrollbar.value = 1;
                continue;
            }

            var type = characterInfo.None;
            var inclination = teams[i].CharacterInfo.InclinationType;
            switch (inclination)
            {
                case DraIkuseiEnums.InclinationType.Sports:
                    type = characterInfo.Sports;
                    break;
                case DraIkuseiEnums.InclinationType.Intelligence:
                    type = characterInfo.Intelligence;
                    break;
                case DraIkuseiEnums.InclinationType.Variety:
                    type = characterInfo.Variety;
                    break;
            }

            characterInfo.CharacterImg.gameObject.SetActive(true);
            var team = teams[i].CharacterInfo;

            // The face position list is indexed by rarity: x and y become the anchored position
            // and z becomes the x and y scale, with z scale kept. For example (10, -20, 1.2)
            // places the portrait at (10, -20) scaled by 1.2.
            Vector3 was = team.BattleMemberSelectFacePositions[(int)team.CardRarity];
            Vector2 pos = new Vector2(was.x, was.y);
            Vector3 scale = characterInfo.CharacterImg.rectTransform.localScale;
            scale.x = scale.y = was.z;

            characterInfo.CharacterImg.rectTransform.anchoredPosition = pos;
            characterInfo.CharacterImg.rectTransform.localScale = scale;
            // SpriteId is left-padded with zeros to three characters, so "7" becomes "007" and
            // longer ids are unchanged.
            characterInfo.CharacterImg.sprite = DataConvertBase<CharacterDataManager>.Instance.GetCharacterByRareAndId(team.CardRarity, team.SpriteId.PadLeft(3, '0'));
            characterInfo.Name.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, team.Name);
            characterInfo.Name.SetColor(type.TypeColor);
            characterInfo.CharacterTitle.text = DataConvertBase<CommonTextManager>.Instance.GetCharaInfo(team.Name, team.CardRarity);
            characterInfo.UnderLine.sprite = characterInfo.UnderLine2.sprite = type.Line;
            characterInfo.TagImg.sprite = type.Tag;
            var data = teams[i].GetFullProperty();
            // The level template has ${level} replaced by the level from the full property.
            characterInfo.Lv.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "name_plate_lv").Replace("${level}", data.GetLv().ToString());
            characterInfo.Type.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, type.typeKey);
            if (team.CardRarity == DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_N)
            {
                characterInfo.RareBG.sprite = characterInfo.NRareBG[(int)team.InclinationType];
            }
            else
            {
                characterInfo.RareBG.sprite = characterInfo.OtherRareBG[(int)team.CardRarity];
            }

            characterInfo.Rare.sprite = characterInfo.RareSprite[(int)team.CardRarity];
            characterInfo.Rare.enabled = true;
            SetProperty(teams[i]);
            SetSkill(teams[i].LearnedSkills);
            SetEquipment(teams[i].EquipmentInfo);
        }
    }

    /// <summary>
    /// With no character, a default property is shown with battle value 0 and its HP. With a
    /// character, the shown HP comes from GetBattleValueProperty, while CP, CP recovery and stats
    /// come from GetFullProperty(false, 99999).
    /// </summary>
    void SetProperty(DRAUserData.CharacterIkuseiData character)
    {
        CharacterPropertyBase.CharacterBaseProperty property;
        //hp and mp
        int battleValue = 0;
        int bvHp = 0;
        if (character != null)
        {
            property = character.GetFullProperty(false, 99999);
            battleValue = character.GetBattleValue();
            bvHp = character.GetBattleValueProperty().GetHp();
        }
        else
        {
            property = new CharacterPropertyBase.CharacterBaseProperty();
            bvHp = property.GetHp();
        }

        if(character != null)
        {
            // Writes the strength breakdown (without equipment, card log, event log, equipment,
            // and the weapon formula terms) to the debug log.
            DebugMenu.PutTMPLog($"装備がない腕力 : {character.GetFullPropertyWithoutEquipment().m_str }");
            DebugMenu.PutTMPLog($"card log の腕力 : {character.GetCardLogProperty().m_str }");
            DebugMenu.PutTMPLog($"event log の腕力 : {character.GetEventLogProperty().m_str }");
            DebugMenu.PutTMPLog($"装備の腕力 : {character.GetEquipmentProperty(false,character.CharacterWakuwakuEffect.EquipmentPower).m_str }");
            DebugMenu.PutTMPLog($"武器の腕力 : {character.Property.BaseProperty.m_str} * {character.EquipmentInfo.Weapon.property.m_str} * (1 + {character.CharacterWakuwakuEffect.EquipmentPower} / 100)");

        }

        // Stats are capped at 255 for an empty slot, otherwise at the character's MaxProperty: str
        // 300 with MaxProperty 280 shows 280. HP, battle value, CP and CP recovery are not capped.
        int max = 255;
        if (character != null)
            max = character.CharacterWakuwakuEffect.MaxProperty;


        characterInfo.parameter[0].text = bvHp.ToString();
        characterInfo.parameter[1].text = battleValue.ToString();
        characterInfo.parameter[2].text = property.GetCp().ToString();
        characterInfo.parameter[3].text = property.GetCpRecove().ToString();

        //str                                                                                               
        characterInfo.parameter[4].text = Mathf.Min(property.GetStr(), max).ToString();
        //vit
        characterInfo.parameter[5].text = Mathf.Min(property.GetVit(), max).ToString();
        //int
        characterInfo.parameter[6].text = Mathf.Min(property.GetInt(), max).ToString();
        //end
        characterInfo.parameter[7].text = Mathf.Min(property.GetEnd(), max).ToString();
        //agi
        characterInfo.parameter[8].text = Mathf.Min(property.GetAgi(), max).ToString();
        //luc
        characterInfo.parameter[9].text = Mathf.Min(property.GetLck(), max).ToString();
    }
    /// <summary>
    /// Shows learned skills in order, hides unused entries and links visible skill buttons
    /// vertically so up and down move between neighbors. The last visible skill links down to
    /// BestEquipmentBtn, and both equipment buttons link up to it. With no skills it returns before
    /// touching equipment navigation, so earlier links stay.
    /// </summary>
    void SetSkill(DraCharacterSkill.CharacterSkillPack skillPack)
    {
        characterInfo.SkillScrollRect.verticalScrollbar.value = 1;
        Button lastButton = null;
        for (int i = 0; i < characterInfo.skillInfoUI.Length; i++)
        {
            if (i >= skillPack.LeranedSkills.Count)
            {
                characterInfo.skillInfoUI[i].SkillName.gameObject.SetActive(false);
                characterInfo.skillInfoUI[i].SkillValue.gameObject.SetActive(false);
                continue;
            }

            characterInfo.skillInfoUI[i].SkillName.gameObject.SetActive(true);
            characterInfo.skillInfoUI[i].SkillValue.gameObject.SetActive(true);

            var skillName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName,skillPack.LeranedSkills[i].m_skillName);
            characterInfo.skillInfoUI[i].SkillName.text = skillName;
            // The level is the last decimal digit of m_ID, with 0 shown as 10: ID 1203 shows Lv 3
            // and ID 1210 shows Lv 10.
            var skillLv = skillPack.LeranedSkills[i].m_ID % 10;
            if (skillLv == 0)
                skillLv = 10;
            characterInfo.skillInfoUI[i].SkillValue.text = "Lv " + skillLv;

            if (lastButton != null)
            {
                var button = characterInfo.skillInfoUI[i].SkillName.transform.parent.GetComponent<Button>();
                // Navigation is a struct, so edited copies must be assigned back to take effect.
                var nav = button.navigation;
                var lastNav = lastButton.navigation;
                nav.selectOnUp = lastButton;
                lastNav.selectOnDown = button;
                button.navigation = nav;
                lastButton.navigation = lastNav;
            }
            lastButton = characterInfo.skillInfoUI[i].SkillName.transform.parent.GetComponent<Button>();
        }
        if (lastButton == null)
            return;

        var lastSkillNav = lastButton.navigation;
        var bestsNav = BestEquipmentBtn.navigation;
        var releaseNav = ReleaseAllEquipmentBtn.navigation;

        var upSelectTarget = lastButton;
        bestsNav.selectOnUp = upSelectTarget;
        releaseNav.selectOnUp = upSelectTarget;
        lastSkillNav.selectOnDown = BestEquipmentBtn;

        lastButton.navigation = lastSkillNav;
        BestEquipmentBtn.navigation = bestsNav;
        ReleaseAllEquipmentBtn.navigation = releaseNav;


    }


    /// <summary>
    /// Each label is the localized item name looked up by the slot item's languageKey in the
    /// BattleItemName group.
    /// </summary>
    void SetEquipment(IkuseiEquipmentList.EquipmenetPart equipment)
    {
        characterInfo.Equipment[0].text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.BattleItemName, equipment.Weapon.languageKey);
        characterInfo.Equipment[1].text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.BattleItemName, equipment.Armor.languageKey);
        characterInfo.Equipment[2].text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.BattleItemName, equipment.HeadGear.languageKey);
        characterInfo.Equipment[3].text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.BattleItemName, equipment.Shoes.languageKey);
        characterInfo.Equipment[4].text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.BattleItemName, equipment.Accessory.languageKey);
    }

    /// <summary>
    /// Swaps the focused member with the one offset slots away, wrapping at the ends, in the list
    /// returned by GetLastSelectParty; an empty focused slot returns early. With 3 members, focus 2
    /// and offset 1, next is 3, past max 2, so it becomes 0, members 2 and 0 swap and focus moves
    /// to 0. Offset -1 from 0 wraps to 2.
    /// </summary>
    public void OnChangeMemberSortClick(int offset)
    {
        var party = MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty();
        if (focusingCharacterIndex + 1 > party.Count)
            return;
        var nextFocusIndex = focusingCharacterIndex + offset;
        var maxIndex = party.Count - 1;
        nextFocusIndex = nextFocusIndex > maxIndex ? 0 : nextFocusIndex < 0 ? maxIndex : nextFocusIndex;

        var temp = party[focusingCharacterIndex];
        party[focusingCharacterIndex] = party[nextFocusIndex];
        party[nextFocusIndex] = temp;

        focusingCharacterIndex = nextFocusIndex;
        SetTeamMember(party);
        // Touch mode picks the slot the member moved to and plays a sound; a gamepad moves
        // selection there instead.
        if (GameSetting.IsTouchMode)
        {
            TeamMember[nextFocusIndex].Pick();
            AudioSystem.Common_SelectSe();
        }
        else
            SGPC.BindDefaultButtonAndAutoSelect(TeamMember[focusingCharacterIndex].Self, 0, false);
    }
    /// <summary>
    /// An empty focused slot is ignored. The member is removed from the party at
    /// lastSelectPartyIndex, the page redrawn, and the same slot index reselected, which now shows
    /// whatever fills that position, before the gamepad returns to the member layer.
    /// </summary>
    public void OnRemoveMemberClick()
    {
        var party = MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty();
        if (focusingCharacterIndex >= party.Count)
            return;
        var target = party[focusingCharacterIndex];
        MonoSingleton<DRAUserData>.Instance.BattleData.RemoveMemberFromParty(MonoSingleton<DRAUserData>.Instance.BattleData.lastSelectPartyIndex, target);
        AudioSystem.PlaySe("DRA_SE_003", false);
        RefreshPartyPage();
        TeamMember[focusingCharacterIndex].Self.Select();
        SetSGPCActionFocusLayer(BattlePartyFocusLayer.Member);
    }


    /// <summary>
    /// Equipment changes only when the focused slot holds a member, but the sound and animation
    /// always play. In touch mode the highlight is cleared first; after fl_ok finishes, the
    /// callback makes this button the highlight in touch mode or plays fl_wait_on for a gamepad.
    /// </summary>
    public void OnBestEquipmentBtnClick()
    {
        if (TryGetCurrentCharacter(out var characterData))
        {
            SetBestEquipment(characterData);
            UpdateCharacterInfo(TeamMember[focusingCharacterIndex]);
            RefreshPartyPage();
        }
        AudioSystem.PlaySe("DRA_SE_001", false);

        UIPlayable uiPlayable = BestEquipmentBtn.GetComponent<UIPlayable>();
        UnityEngine.Events.UnityAction playSelectedAnimAction = () =>
        {
            if (GameSetting.IsTouchMode)
            {
                SetCurrentSelectingRightBtnUiPlayable(uiPlayable, false);
            }
            else
            {
                uiPlayable.Play("fl_wait_on");
            }
        };
        if (GameSetting.IsTouchMode)
        {
            SetCurrentSelectingRightBtnUiPlayable(null, false);
        }
        uiPlayable.Play("fl_ok", playSelectedAnimAction);
    }

    /// <summary>
    /// Greedy search: for each equipment type from weapon up to but not including JINKI, it tries
    /// every bag item of that type not already in the party and keeps it unless battle value drops,
    /// otherwise restoring the item equipped before that trial; ties keep the new item. With BV
    /// 100, item A giving 120 is kept, then B giving 110 is reverted to A. The full sweep runs
    /// twice, so each slot is tested again after the others changed.
    /// </summary>
    void SetBestEquipment(DRAUserData.CharacterIkuseiData characterIkuseiData)
    {
        var data = characterIkuseiData;
        var targetEquipment = data.EquipmentInfo;

        for (int i = 0; i < 2; i++)
        {
            for(int j = (int)DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON; j < (int)DraIkuseiEnums.EquipmentType.Equipment_TYPE_JINKI; j++)
            {
                // The party and the filtered bag list are read again for each type.
                var partyList = MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty();
                var partyEquipments = partyList.Select(member => member.EquipmentInfo).ToList();

                var list = MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.Where(equip => (int)equip.EquipmentType == j).Where(equip => !MonoSingleton<DRAUserData>.Instance.BattleData.IsEquipmentInParty(partyList,equip)).ToList();
                if (list.Count != 0)
                {
                    for (int k = 0; k < list.Count; k++)
                    {
                        var before = targetEquipment.GetEquipment((DraIkuseiEnums.EquipmentType)j);
                        var nextEquip = list[k];
                        var beforeBv = data.GetBattleValue();
                        targetEquipment.SetEquipment(nextEquip);
                        var nextBv = data.GetBattleValue();
                        if (beforeBv > nextBv)
                            targetEquipment.SetEquipment(before);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gamepad only; touch mode sets this highlight after the click animation.
    /// </summary>
    public void OnBestEquipmentBtnSelect()
    {
        if (!GameSetting.IsTouchMode)
        {
            SetCurrentSelectingRightBtnUiPlayable(BestEquipmentBtn.GetComponent<UIPlayable>());
        }
    }

    /// <summary>
    /// Equipment is released only when the focused slot holds a member, while the page refresh,
    /// sound and animation always run, with the same highlight handling as OnBestEquipmentBtnClick.
    /// </summary>
    public void OnReleaseAllEquipmentBtnClick()
    {
        if (TryGetCurrentCharacter(out var characterData))
        {
            characterData.EquipmentInfo.ReleaseAllEquipment();
        }
        RefreshPartyPage();
        AudioSystem.PlaySe("DRA_SE_001", false);

        UIPlayable uiPlayable = ReleaseAllEquipmentBtn.GetComponent<UIPlayable>();
        UnityEngine.Events.UnityAction playSelectedAnimAction = new UnityEngine.Events.UnityAction(() => 
        {
            if (GameSetting.IsTouchMode)
            {
                SetCurrentSelectingRightBtnUiPlayable(uiPlayable, false);
            }
            else
            {
                uiPlayable.Play("fl_wait_on");
            }
        });
        if (GameSetting.IsTouchMode)
        {
            SetCurrentSelectingRightBtnUiPlayable(null, false);
        }
        uiPlayable.Play("fl_ok", playSelectedAnimAction);
    }
    public void OnReleaseAllEquipmentBtnSelect()
    {
        if (!GameSetting.IsTouchMode)
        {
            SetCurrentSelectingRightBtnUiPlayable(ReleaseAllEquipmentBtn.GetComponent<UIPlayable>());
        }
    }

    /// <summary>
    /// Touch mode acts on click, and OnSkillSelect does the same for gamepad selection.
    /// </summary>
    public void OnSkillClick(int skillCount)
    {
        if (GameSetting.IsTouchMode)
        {
            SetSelectSkill(skillCount);
        }
    }
    public void OnSkillSelect(int skillCount)
    {
        if (!GameSetting.IsTouchMode)
        {
            SetSelectSkill(skillCount);
        }
    }
    /// <summary>
    /// skillCount indexes SkillBtns; the highlight moves even when the character has fewer skills
    /// and no description is shown.
    /// </summary>
    private void SetSelectSkill(int skillCount)
    {
        ShowSkillDescription(skillCount);
        SetCurrentSelectingRightBtnUiPlayable(characterInfo.SkillBtns[skillCount].GetComponent<UIPlayable>());
    } 

    /// <summary>
    /// Only a gamepad closes the dialog on deselection; in touch mode the tap check started in
    /// FixedUpdate closes it.
    /// </summary>
    public void OnSkillDeSelect()
    {
        if (!GameSetting.IsTouchMode)
        {
            CloseSkillDescription();
        }
    }
    public UIPlayable CurrentSelectingRightBtnUiPlayable = null;
    /// <summary>
    /// Returns the previous button to fl_wait and plays fl_wait_on on the new one; null only clears
    /// the highlight. The cursor sound plays by default, and callers that are redrawing pass false.
    /// </summary>
    private void SetCurrentSelectingRightBtnUiPlayable(UIPlayable uiPlayable, bool playSelectSe = true)
    {
        if (playSelectSe)
        {
            AudioSystem.DefaultCursorSelectSe();
        }
        CurrentSelectingRightBtnUiPlayable?.Play("fl_wait");
        uiPlayable?.Play("fl_wait_on");
        CurrentSelectingRightBtnUiPlayable = uiPlayable;
    }

    /// <summary>
    /// Nothing happens for an empty slot or a skill number past the learned list. Otherwise the
    /// localized description is shown below the skill button and clickCnt is increased so the
    /// pending tap check keeps the dialog open.
    /// </summary>
    public void ShowSkillDescription(int skillCount)
    {
        if (!TryGetCurrentCharacter(out var characterData))
        {
            return;
        }
        var skill = characterData.LearnedSkills.LeranedSkills;
        if(skillCount < skill.Count)
        {
            skillDialog.obj.SetActive(true);
            var skillDescription = skill[skillCount].GetSkillDescription();
            var builtMessage = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillInfo, skillDescription);
            skillDialog.tmp.text = builtMessage;
            skillDialog.obj.transform.SetPositonY(characterInfo.SkillBtns[skillCount].GetComponent<RectTransform>().position.y - skillDialog.SkillDialogOffset);
            skillDialog.clickCnt++;
            // A text with two newlines splits into three parts and uses height 245; one newline
            // gives two parts and height 145.2.
            if(builtMessage.Split('\n').Length > 2)
            {
                skillDialog.background.rectTransform.SetSizeY(245);
            }
            else
            {
                skillDialog.background.rectTransform.SetSizeY(145.2f);
            }
        }
    }
    /// <summary>
    /// On failure the out value is a fresh instance instead of null, and the result is false.
    /// </summary>
    public bool TryGetCurrentCharacter(out DRAUserData.CharacterIkuseiData characterData)
    {
        var characters = MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty();
        characterData = new DRAUserData.CharacterIkuseiData();
        if (focusingCharacterIndex >= characters.Count)
            return false;
        characterData = characters[focusingCharacterIndex];
        return true;
    }
    public void SetTextBlack(TextMeshProUGUI text)
    {
        text.SetColor(Color.black);
    }
    public void SetTextWhite(TextMeshProUGUI text)
    {
        text.SetColor(Color.white);
    }

    public void CloseSkillDescription()
    {
        skillDialog.obj.SetActive(false);
    }

    /// <summary>
    /// While the dialog is visible, any touch or held left mouse button starts a close check unless
    /// one is already pending.
    /// </summary>
    private void FixedUpdate()
    {
        if (skillDialog.obj.activeSelf){
            if (Input.touchCount > 0 || Input.GetMouseButton(0)){
                if(!SkillDialogChecking){
                    StartCoroutine(CheckSkillDialogSwitch(skillDialog.clickCnt));
                }
            }
        }
    }

    /// <summary>
    /// Keeps a single check running, since FixedUpdate may run several times per frame and keeps
    /// firing while the press is held.
    /// </summary>
    bool SkillDialogChecking;
    /// <summary>
    /// Waits to the end of the frame; if clickCnt is unchanged, the press did not open a new
    /// description and the dialog hides. Tapping another skill raises the count, so the dialog
    /// stays and shows the new text.
    /// </summary>
    IEnumerator CheckSkillDialogSwitch(int oriClickCount){
        SkillDialogChecking = true;
        yield return new WaitForEndOfFrame();
        if(oriClickCount == skillDialog.clickCnt){
            skillDialog.obj.SetActive(false);
        }
        SkillDialogChecking = false;
    }
}
