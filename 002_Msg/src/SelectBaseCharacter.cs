/*
 * Runs the character picker modal that opens on top of the SelectCharacter page. On activation it
 * loads a set of character ids from a save file, wires the tab listeners and gamepad callbacks,
 * and then clicks the tab given in the modal option. Each tab switch rebuilds a pooled list of
 * CharacterPanel rows, one per character of that title, each with four rarity cards whose
 * navigation links form a grid. LastSelectCharacterIndex and LastSelectCharacterRarity are shared
 * by the decide, show-card, effect and cursor methods. They are seeded from
 * SelectCharacter.Instance.lastPickInfo, so SelectCharacter.Instance must be set before this modal
 * activates.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;
using System;

/// <summary>
/// キャラ選択時、下から出てくるビュー全般
/// 
/// </summary>
public class SelectBaseCharacter : Modal
{
    /// <summary>
    /// Assigned in OnActivateWidget each time the modal opens.
    /// </summary>
    public static SelectBaseCharacter Instance;
    #region 自行宣言的參數
    public List<Button> TabButtons = new List<Button>();
    public List<CharacterPanel> AllCharacterButtons = new List<CharacterPanel>();
    public Sprite TabSelected;
    public Sprite TabUnSelected;
    public PoolBehaviour CharacterButton;
    /// <summary>
    /// The highlighted tab. ShowView compares against it to skip rebuilding when the same tab is
    /// pressed again, and the shoulder-button handlers step from its index.
    /// </summary>
    private Button lastSelectTab_;
    public Sprite[] TypeMiniIcons;
    public Sprite[] TypeBackgrounds;
    /// <summary>
    /// TypeNRareBackgrounds is indexed by the character's InclinationType and used only for the
    /// rarity-0 card. TypeRareBackgrounds is indexed by rarity, so slots 1 to 3 are read.
    /// </summary>
    public Sprite[] TypeNRareBackgrounds;
    public Sprite[] TypeRareBackgrounds;
    public Sprite TrainnedIcons;
    public RectTransform CharacterContainerViewprot;
    public RectTransform CharacterContainer;
    public CanvasGroup CanvasGroup;
    public ScrollRect CharactersScrollRect;
    public Button BackButton;
    public Button ShowWakuEffectBtn;
    public float baseHeight = 0.5f;
    public UIPlayable DecideBtnUiPlayable;
    public SimpleGamePadCatcher SGPC;
    /// <summary>
    /// Row index into AllCharacterButtons. ShowView resets it to 0 on every tab change, so it
    /// always refers to a row of the current tab.
    /// </summary>
    public int LastSelectCharacterIndex;
    /// <summary>
    /// Card column within that row (0 to 3). It is also cast to CardRarity when the present page
    /// opens.
    /// </summary>
    public int LastSelectCharacterRarity;
    /// <summary>
    /// Keys are character ids read by CharacterEndIkuseiData; a present key sets HasTrainned on
    /// that character's row.
    /// </summary>
    public Dictionary<int, bool> ikuseiedCharacter = new Dictionary<int, bool>();
    public bool IsFirstSelect = true;
    /// <summary>
    /// Indexed by InclinationType to pick the type-name text key. The same index reads
    /// TypeMiniIcons, TypeBackgrounds and TypeNRareBackgrounds, so all four must cover every
    /// InclinationType value.
    /// </summary>
    private string[] types = new string[] { "", "sports", "intelli", "variety" };
    public SimplePlatformSubUiController SPSC;
    public RectTransform CharacterListMainFrame;
    public RectTransform CharacterListContainer;
    public float plusHeight;
    public int Debug_lastSelectId;
    public bool IsOverSelect;
    /// <summary>
    /// Number of characters built for the current tab.
    /// </summary>
    public int CurrentDataLength;
    public ScrollRect CharacterListScrollRect;
    private bool isDecided = false;

    #endregion
    #region 繼承的方法
    public bool IsNeedSkipCursorSe;

    /// <summary>
    /// The focused card pack. Its Id is captured separately, and SameAsCurrentSelectingCharacter
    /// requires both to match, so a pooled pack that now shows another character no longer counts
    /// as the same.
    /// </summary>
    private CharacterPanel.CharacterPack currentSelectingCharacter_;
    int currentSelectCharacterId_;

    public override void OnActivateWidget(ModalOption Option)
    {
        Instance = this;
        isDecided = false;
        IsNeedSkipCursorSe = true;
        InitializeModal();
        // Must run before the tab click below, because SetUpTabData reads ikuseiedCharacter when
        // it sets HasTrainned.
        CharacterEndIkuseiData();
        this.SPSC.BindNewSelectSe(AudioSystem.NoneSelectSe);
        // Invoking the click reaches ShowView through the listener that InitializeModal just
        // added. LastSelectTab must therefore be a valid index into TabButtons.
        TabButtons[Option.GetIntParam("LastSelectTab")].onClick.Invoke();
        DraLongTap.Instance.OpenDetectSelecteObject();
        // Runs after the tab build because ShowView zeroes LastSelectCharacterIndex and
        // LastSelectCharacterRarity. This call then restores them from lastPickInfo.
        ResetLongTapLastSelectAtOpen();
        AudioSystem.SwitchBgm("V3_BGM_067");

        // Same exit path as OnBackBtnClick, but without the back button animation; Back runs only
        // after the "fl_out" animation ends.
        this.SGPC.Cancel_ButtonDownAction = () => {
            if (isDecided) return;

            this.CanvasGroup.interactable = false;
            this.SGPC.LockGamePadInputAndClearSelect();
            AudioSystem.Common_CancelSe();
            this.SPSC.TopLevelDoPlayWithEndEvent("Main", "fl_out", false, () => {
                Back();
            });
            SelectCharacter.Instance.SPSC.AllTopLevelPlayOut();
        };
        this.SGPC.Left_ButtonDownAction = () => {
            ShowCard();
        };
        this.SGPC.Up_ButtonDownAction = () => {
            ShowWakuwakuEffect();
        };
        // Moves to the previous tab and wraps around. With three tabs, index 0 becomes -1 and then
        // 2.
        this.SGPC.LS_ButtonAction = () => {
            if (this.lastSelectTab_ != null)
            {
                var index = TabButtons.IndexOf(this.lastSelectTab_);
                index--;
                if (index < 0)
                {
                    index = TabButtons.Count - 1;
                }
                ShowView(index);
            }
        };
        // Moves to the next tab and wraps around. With three tabs, index 2 becomes 3 and then 0.
        this.SGPC.RS_ButtonAction = () => {
            if (this.lastSelectTab_ != null)
            {
                var index = TabButtons.IndexOf(this.lastSelectTab_);
                index++;
                if (index >= TabButtons.Count)
                {
                    index = 0;
                }
                ShowView(index);
            }
        };
        // A horizontal stick push past 0.7 bridges BackButton and the tabs. Pushing right while on
        // BackButton focuses the first tab; pushing left while on the first tab focuses
        // BackButton.
        this.SGPC.Axis_ButtonAction = (Vector2 axis) => {
            var isInSelectTab = TabButtons.Contains(this.SGPC.lastSelect);
            if (axis.x > 0.7f)
            {
                if (this.SGPC.lastSelect != null && this.SGPC.lastSelect == BackButton)
                {
                    this.SGPC.BindDefaultButtonAndAutoSelect(TabButtons[0], 0.1f);
                }
            }
            else if (axis.x < -0.7f)
            {
                if (isInSelectTab && lastSelectTab_ == TabButtons[0])
                {
                    this.SGPC.BindDefaultButtonAndAutoSelect(BackButton, 0.1f);
                }
            }
        };

        if (SimpleGuideController.Instance)
        {
            SimpleGuideController.Instance.SkipShowGuideOnce();
        }
    }
    /// <summary>
    /// Splits the file text on '|'. Each piece containing '_' contributes the integer after its
    /// last '_' as an id, so "a_3|b_12" yields 3 and 12. Duplicate ids are skipped, and int.Parse
    /// throws if that trailing part is not an integer.
    /// </summary>
    void CharacterEndIkuseiData()
    {
        string data = SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        if (data.Length > 0)
        {
            string[] datas = data.Split('|');
            foreach (string d in datas)
            {
                if (d.Contains("_"))
                {
                    int characterId = int.Parse(d.Split('_').Last());
                    if (!ikuseiedCharacter.ContainsKey(characterId))
                    {
                        ikuseiedCharacter.Add(characterId, true);
                    }
                }
            }
        }
    }
    void InitializeModal()
    {
        for (int i = 0; i < TabButtons.Count; ++i)
        {
            // Copied so each lambda captures its own index; the shared loop variable would hand
            // every tab the final count.
            var thisIndex = i;
            TabButtons[i].onClick.AddListener(() => ShowView(thisIndex));
        }

        // In touch mode the list frame is enlarged, the long-tap hint is shown and the effect
        // button is disabled.
        if (GameSetting.IsTouchMode)
        {
            CharacterListMainFrame.SetSizeY(680f);
            CharacterListContainer.SetSizeY(640f);
            SelectCharacter.Instance.LongTapMessage.SetActive(true);
            SetWakuEffectBtn(false);
        }
    }

    /// <summary>
    /// Keeps the button's interactable flag and its animation state in step.
    /// </summary>
    public void SetWakuEffectBtn(bool interactable)
    {
        ShowWakuEffectBtn.interactable = interactable;
        var state = interactable ? "fl_wait" : "fl_disable";
        ShowWakuEffectBtn.GetComponent<UIPlayable>().Play(state);
    }

    public void ShowView(int id)
    {
        // Rebuilds only on a real tab change, or when TypeRareBackgrounds is null.
        if (TabButtons[id] != lastSelectTab_ || TypeRareBackgrounds == null)
        {
            if (IsFirstSelect == false)
            {
                AudioSystem.Common_TabMenuSwithcSe();
            }

            if (lastSelectTab_)
            {
                lastSelectTab_.GetComponent<Image>().sprite = TabUnSelected;
            }
            lastSelectTab_ = TabButtons[id];
            lastSelectTab_.GetComponent<Image>().sprite = TabSelected;
            // Input stays locked during the rebuild; SetUpTabData unlocks it after 0.15 seconds.
            SGPC.LockGamePadInput();

            LastSelectCharacterIndex = 0;
            LastSelectCharacterRarity = 0;
            IsNeedSkipCursorSe = true;

            // Scroll inertia is turned off and then restored when a dummy tween from 0 to 1
            // completes. The tween serves only as a timer that lasts decelerationRate seconds.
            this.CharacterListScrollRect.inertia = false;
            float tmp = 0;
            DOTween.To(
                    () => tmp,
                    x => tmp = x,
                    1f,
                    this.CharacterListScrollRect.decelerationRate
                )
                .OnComplete(() => {
                    this.CharacterListScrollRect.inertia = true;
                });

            // Tab index maps to ProductTag by adding one, so tab 0 builds tag 1.
            SetUpTabData((DraIkuseiEnums.ProductTag)(id + 1));
            Debug_lastSelectId = id;
        }
        // Runs even when the tab did not change. In FinalBUGWorldMode, only tab 0 enables the
        // decide and effect buttons.
        if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
        {
            var decideButton = DecideBtnUiPlayable.gameObject.GetComponent<UnityEngine.UI.Button>();
            var wakuButton = ShowWakuEffectBtn.gameObject.GetComponent<UIPlayable>();
            if (id == 0)
            {
                DecideBtnUiPlayable.Play("fl_wait");
                wakuButton.Play("fl_wait");
                ShowWakuEffectBtn.interactable = decideButton.interactable = true;
            }
            else
            {
                DecideBtnUiPlayable.Play("fl_disable");
                wakuButton.Play("fl_disable");
                ShowWakuEffectBtn.interactable = decideButton.interactable = false;
            }
        }
    }


    /// <summary>
    /// Show Base Vew
    /// </summary>
    public void SetUpTabData(DraIkuseiEnums.ProductTag title)
    {
        bool newGame = MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode;

        #region hide and reset 
        // Clearing the marks means no card shows the trained icon in this mode.
        if (newGame) ikuseiedCharacter.Clear();

        // Every pooled panel is hidden, locked and stripped of cursors so the loop below can reuse
        // it.
        if (AllCharacterButtons.Count > 0)
        {
            for (int i = 0; i < AllCharacterButtons.Count; i++)
            {
                AllCharacterButtons[i].SetAllLock();
                AllCharacterButtons[i].gameObject.SetActive(false);
                AllCharacterButtons[i].characterPack.ForEach((x) => { x.Cursor.SetActive(false); });
            }
        }
        #endregion

        #region set character button
        List<List<Button>> buttons = new List<List<Button>>();
        var list = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListByTitle(title);
        // The V1 list is rotated so its first character comes last; [A, B, C] becomes [B, C, A].
        if (title == DraIkuseiEnums.ProductTag.V1)
        {
            var first = list[0];
            list.RemoveAt(0);
            list.Add(first);
        }
        CharacterPanel lastPanel = null, paneltoSelect = null;
        Button lastSelect = null;
        CurrentDataLength = list.Count;
        for (int i = 0; i < list.Count; i++)
        {
            // Find returns the first panel that is not active in the hierarchy. Since the pool was
            // just hidden, rows normally fill AllCharacterButtons in order, so row i sits at index
            // i, which the LastSelectCharacterIndex lookups rely on. A new panel is created only
            // when the pool runs out.
            CharacterPanel panel = AllCharacterButtons.Find(item => !item.gameObject.activeInHierarchy);
            if (panel == null)
            {
                panel = CharacterButton.LoadOrCreate().GetComponent<CharacterPanel>();
                AllCharacterButtons.Add(panel);
            }
            panel.gameObject.SetActive(true);

            // This int indexes types, TypeMiniIcons, TypeBackgrounds and TypeNRareBackgrounds.
            int index = (int)list[i].InclinationType;
            // Padded to three digits, so "7" becomes "007".
            var dotId = list[i].SpriteId.PadLeft(3, '0');
            panel.SetCharacterBaseInfo(new CharacterPanel.UiCharacterBaseInfo
            {
                Index = i,
                m_ID = list[i].m_ID,
                Name = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, list[i].Name),
                TypeName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, types[index]),
                DotTexture = dotId,
                TypeMiniIcon = TypeMiniIcons[index],
                TypeBackground = TypeBackgrounds[index],
                TrainnedIcon = TrainnedIcons,
                HasTrainned = ikuseiedCharacter.ContainsKey(list[i].m_ID),
            });

            #region set character card
            List<Button> buttontoSet = new List<Button>();
            // True when this row holds the previously picked character; the card whose column
            // equals its rarity becomes lastSelect.
            bool lastSelectFlag = SelectCharacter.Instance.lastPickInfo.m_id == list[i].m_ID;
            int lastSelectRarity = (int)SelectCharacter.Instance.lastPickInfo.rarity;
            // j is both the card column and its rarity.
            for (int j = 0; j < 4; j++)
            {
                // Navigation is a struct, so copies are edited and then written back; without the
                // write-back the links are lost. Each card links left and right to its neighbour,
                // and from the second row on it links up and down to the same column of the
                // previous row.
                if (j > 0)
                {
                    int lastIndex = j - 1;
                    Navigation lastCardNavi = panel.characterPack[lastIndex].button.navigation;
                    Navigation thisCardNavi = panel.characterPack[j].button.navigation;
                    lastCardNavi.selectOnRight = panel.characterPack[j].button;
                    thisCardNavi.selectOnLeft = panel.characterPack[lastIndex].button;
                    if (i > 0)
                    {
                        Navigation lastLastCardNavi = lastPanel.characterPack[lastIndex].button.navigation;
                        Navigation lastThisCardNavi = lastPanel.characterPack[j].button.navigation;
                        lastLastCardNavi.selectOnDown = panel.characterPack[lastIndex].button;
                        lastThisCardNavi.selectOnDown = panel.characterPack[j].button;
                        lastCardNavi.selectOnUp = lastPanel.characterPack[lastIndex].button;
                        thisCardNavi.selectOnUp = lastPanel.characterPack[j].button;
                        lastPanel.characterPack[lastIndex].button.navigation = lastLastCardNavi;
                        lastPanel.characterPack[j].button.navigation = lastThisCardNavi;
                    }
                    panel.characterPack[lastIndex].button.navigation = lastCardNavi;
                    panel.characterPack[j].button.navigation = thisCardNavi;
                }
                // Closes the row into a loop: left from card 0 goes to card 3, and right from card
                // 3 goes to card 0.
                if (j == 3)
                {
                    Navigation lastCardNavi = panel.characterPack[0].button.navigation;
                    Navigation thisCardNavi = panel.characterPack[j].button.navigation;
                    lastCardNavi.selectOnLeft = panel.characterPack[j].button;
                    thisCardNavi.selectOnRight = panel.characterPack[0].button;
                    panel.characterPack[0].button.navigation = lastCardNavi;
                    panel.characterPack[j].button.navigation = thisCardNavi;
                }
                if (lastSelectFlag && lastSelectRarity == j)
                {
                    lastSelect = panel.characterPack[j].button;
                    paneltoSelect = panel;
                }
                buttontoSet.Add(panel.characterPack[j].button);
                var rarity = (DraIkuseiEnums.CardRarity)j;
                Sprite RarityBackground = null;
                var spirte = DataConvertBase<CharacterDataManager>.Instance.GetCharacterByRareAndId(rarity, dotId);
                // The rarity-0 card takes its background by inclination type; the other cards take
                // it by rarity.
                if (j == 0)
                {
                    RarityBackground = TypeNRareBackgrounds[index];
                }
                else
                {
                    RarityBackground = TypeRareBackgrounds[j];
                }
                panel.SetChar(j, RarityBackground, spirte);
                // In normal mode a card unlocks when the player owns that rarity, with j cast to
                // RewardType. In FinalBUGWorldMode only the rarity-0 card of id 18 unlocks.
                if (newGame == false)
                {
                    if (GachaCardAndPresentManager.Instance.CheckHaveOwnedCardByRarityAndCharaId((DraVending.RewardType)j, list[i].m_ID))
                    {
                        panel.SetUnlockByRare(rarity);
                    }
                    else
                    {
                        panel.SetLockByRare(rarity);
                    }
                }
                else
                {
                    if (j == 0 && list[i].m_ID == 18)
                    {
                        panel.SetUnlockByRare(rarity);
                    }
                    else
                    {
                        panel.SetLockByRare(rarity);
                    }
                }
            }
            buttons.Add(buttontoSet);
            // Kept so the next row can link its up and down navigation to this one.
            lastPanel = panel;
            #endregion
        }

        // Scrolls the list back to the top.
        CharacterContainer.anchoredPosition = Vector2.zero;
        SGPC.UnlockGamePadInput(0.15f);
        // False only in FinalBUGWorldMode on tabs other than V1. There no card is focused, and the
        // current selection is cleared further down.
        bool buttonToSelect = !(MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode && title != DraIkuseiEnums.ProductTag.V1);
        if (lastSelect != null)
        {
            // Touch mode clicks the card directly, while gamepad mode binds it as the default
            // selection after the same 0.15-second delay as the input unlock.
            if (buttonToSelect)
            {
                if (GameSetting.IsTouchMode)
                {
                    lastSelect.onClick.Invoke();
                }
                else
                {
                    SGPC.BindDefaultButtonAndAutoSelect(lastSelect, 0.15f);
                }
            }
            lastSelect.Select();
            Action delayAction = paneltoSelect.GetComponent<SimpleListItemSelecter>().SetViewPosition;
            var scrollTimer = 0;
            // A dummy tween acts as a 0.15-second timer before the row is scrolled into view.
            DOTween.To(
                    () => scrollTimer,
                    x => scrollTimer = x,
                    1,
                    0.15f
                )
                .OnComplete(() => {
                    delayAction();
                });
        }
        else
        {
            // With no previous pick in this tab, the fallback is card 0 of row
            // LastSelectCharacterIndex, which ShowView has just reset to 0.
            if (buttonToSelect)
            {
                if (GameSetting.IsTouchMode)
                {
                    AllCharacterButtons[LastSelectCharacterIndex].characterPack[0].button.onClick.Invoke();
                }
                else
                {
                    SGPC.BindDefaultButtonAndAutoSelect(AllCharacterButtons[LastSelectCharacterIndex].characterPack[0].button, 0.15f);
                }
            }
            Action delayAction = AllCharacterButtons[LastSelectCharacterIndex].GetComponent<SimpleListItemSelecter>().SetViewPosition;
            var scrollTimer = 0;
            DOTween.To(
                    () => scrollTimer,
                    x => scrollTimer = x,
                    1,
                    0.15f
                )
                .OnComplete(() => {
                    delayAction();
                });
        }

        if (!buttonToSelect)
        {
            SetCurrentSelectingCharacter(null);
        }
        #endregion
    }

    /// <summary>
    /// Hides the modal through its CanvasGroup without closing it.
    /// </summary>
    public void SetUnvisiable()
    {
        CanvasGroup.alpha = 0;
        CanvasGroup.interactable = false;
    }

    /// <summary>
    /// Closes the modal and navigates to "DraMenu", clearing the page history.
    /// </summary>
    public void Back()
    {
        SGPC.LockGamePadInputAndClearSelect();
        Close();
        Browser.GoTo("DraMenu", new PageOption() { Fade = true, ClearHistory = true, });
    }

    public void OnBackBtnClick()
    {
        if (isDecided) return;

        this.CanvasGroup.interactable = false;
        this.SGPC.LockGamePadInputAndClearSelect();
        AudioSystem.Common_CancelSe();
        // The exit starts only after the back button's "fl_ok" animation, and Back waits for the
        // "fl_out" animation to end.
        this.BackButton.GetComponent<UIPlayable>().Play("fl_ok", () => {
            this.SPSC.TopLevelDoPlayWithEndEvent("Main", "fl_out", false, () => {
                Back();
            });
            SelectCharacter.Instance.SPSC.AllTopLevelPlayOut();
        });
    }

    public void DoClose()
    {
        // Hides the long-tap hint that InitializeModal showed in touch mode.
        if (GameSetting.IsTouchMode)
        {
            SelectCharacter.Instance.LongTapMessage.SetActive(false);
        }
        Close();
    }

    public void OnDecideCharacterBtnClick()
    {
        if (isDecided) return;

        SGPC.LockGamePadInput();
        this.CanvasGroup.interactable = false;
        AudioSystem.Common_DecideSe();
        // Once "fl_ok" finishes, the present page opens for the selected row, with the selected
        // column passed as the rarity.
        DecideBtnUiPlayable.Play("fl_ok", () =>
         {
             AllCharacterButtons[LastSelectCharacterIndex].ShowSelectPresentPage((DraIkuseiEnums.CardRarity)LastSelectCharacterRarity);
         });
    }

    public void ShowCard()
    {
        CharacterPanel panel = AllCharacterButtons[LastSelectCharacterIndex];
        // Only an unlocked card triggers the long-tap event.
        if (panel.characterPack[LastSelectCharacterRarity].isUnlock)
        {
            panel.SetLongTapEvent(panel.characterPack[LastSelectCharacterRarity]);
        }
    }


    public void OnShowWakuwakuEffectBtnClick()
    {
        AudioSystem.PlaySe("DRA_SE_009", false);
        this.CanvasGroup.interactable = false;
        SGPC.LockGamePadInput();
        SetLastSelectIconActive(false);
        // Opens the effect modal for the row's Data.m_ID. The cursor stays hidden and input stays
        // locked until the modal's promise resolves.
        Browser.ShowModal(string.Format("IkuseiWakuwakuEffectModal?Id={0}", AllCharacterButtons[LastSelectCharacterIndex].Data.m_ID), null).Then(res =>
        {
            SGPC.UnlockGamePadInput(0.15f);
            AudioSystem.PlaySe("DRA_SE_007", false);
            ResetLongTapLastSelect();
            this.CanvasGroup.interactable = true;
            SetLastSelectIconActive(true);
        });
    }

    void ShowWakuwakuEffect()
    {
        // Uses the Id of the first unlocked pack in the row; if no pack is unlocked, nothing
        // happens.
        foreach (CharacterPanel.CharacterPack x in AllCharacterButtons[LastSelectCharacterIndex].characterPack)
        {
            if (x.isUnlock)
            {
                AudioSystem.PlaySe("DRA_SE_009", false);
                SGPC.LockGamePadInputAndClearSelect(false);
                Browser.ShowModal(string.Format("IkuseiWakuwakuEffectModal?Id={0}", x.Id), null).Then(res =>
                {
                    AudioSystem.PlaySe("DRA_SE_007", false);
                    SGPC.UnlockGamePadInput(0.15f);
                    ResetLongTapLastSelect();
                    ShowGuide();
                });
                break;
            }
        }
    }
    public void ShowGuide()
    {
        if (SimpleGuideController.Instance)
        {
            SimpleGuideController.Instance.ShowGudieByPageOrModalChange("SelectBaseCharacter");
        }
    }
    #endregion
    #region 共用相關
    public void SetLastSelectIconActive(bool active)
    {
        // Both LastSelectCharacterIndex and LastSelectCharacterRarity must point at a built row
        // and card.
        AllCharacterButtons[LastSelectCharacterIndex].characterPack[LastSelectCharacterRarity].Cursor.SetActive(active);
    }

    public bool SameAsCurrentSelectingCharacter(CharacterPanel.CharacterPack character)
    {
        if (currentSelectingCharacter_ == null)
        {
            return false;
        }
        return currentSelectingCharacter_ == character && currentSelectCharacterId_ == character.Id;
    }
    public void SetCurrentSelectingCharacter(CharacterPanel.CharacterPack character)
    {
        currentSelectingCharacter_ = character;
        // A null pack stores -1, so no later comparison can match it.
        currentSelectCharacterId_ = character == null ? -1 : character.Id;
    }

    //返回選角畫面時更新最後選取的角色
    public void ResetLongTapLastSelectAtOpen()
    {
        int index = SelectCharacter.Instance.lastPickInfo.index;
        int rarity = (int)SelectCharacter.Instance.lastPickInfo.rarity;
        // A value of -1 means nothing was picked, and in that case the zeroed selection from
        // ShowView is kept.
        if (index != -1 && rarity != -1)
        {
            LastSelectCharacterIndex = index;
            LastSelectCharacterRarity = rarity;
            ResetLongTapLastSelect();
        }
    }
    public void ResetLongTapLastSelect()
    {
    }
    #endregion
}
