/*
 * Runs the training-mode modal that picks a character for one slot of the selected battle party.
 * Activation reads the slot index, page and member info from the option object, fills the upper
 * status panel from the slot's current member, builds the tabbed card list and wires the gamepad
 * actions. Picking a card stores it as a pending swap in SwitchGoalCharacter, which the panel then
 * shows. Back writes that swap into the party, refreshes the page and saves; the back button and a
 * tab change drop the swap first. The remove path takes the member out of the slot instead, and
 * each path closes after the out animation.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 訓練模式 : 編隊畫面 + 修改編隊 Modal
/// </summary>
public class DraBattlePartyMemberSelectModal : Modal
{
    [Header("タブー")]
    public List<Button> TabButtons = new List<Button>();
    /// <summary>
    /// Index i here must belong to TabButtons[i], because RenderCharacterList plays the wait
    /// animation on TabUiPlayable using the button loop's index.
    /// </summary>
    public List<UIPlayable> TabUiPlayable; // 依照 Button List INDEX 排列
    /// <summary>
    /// Tab currently shown; the shoulder-button handlers find their position from it with IndexOf,
    /// and RenderCharacterList compares against it to skip re-rendering the same tab.
    /// </summary>
    private Button lastSelectTab_;

    [Header("キャラクターデータ")]
    public CharacterStatusPanel CharacterPanel;

    [Header("Sprite 資料")]
    public Sprite TabSelected;
    public Sprite TabUnSelected;
    /// <summary>
    /// Indexed by the integer value of CardRarity, in both the list buttons and the status panel.
    /// </summary>
    public Sprite[] CharacterRareSprites;
    /// <summary>
    /// Indexed by InclinationType and used only for rarity 0, where the background depends on the
    /// type rather than the rarity.
    /// </summary>
    public Sprite[] TypeNRareBackgrounds;
    /// <summary>
    /// Indexed by CardRarity for rarities above 0; entry 0 is not read by the background lookups.
    /// </summary>
    public Sprite[] TypeRareBackgrounds;
    public Sprite[] TypeBackgrounds;
    /// <summary>
    /// This array and the five below are indexed by the integer value of InclinationType.
    /// </summary>
    public Sprite[] TypeMiniIcons;
    public Sprite[] TrainnedIcons;
    public Sprite[] TypeNameBGs;
    public Sprite[] NameUnderLines;

    [Header("その他")]
    public PoolBehaviour CharacterButton;
    public UIPlayable RemoveBtnUiPlayable;
    /// <summary>
    /// Pool of list rows; SetUpTabData hides them all and reuses inactive ones before creating new
    /// ones.
    /// </summary>
    public List<DraBattlePartyMemberSelectInfo> AllCharacterButtons = new List<DraBattlePartyMemberSelectInfo>();
    public SimpleGamePadCatcher SGPC;
    public CanvasGroup CanvasGroup;
    public ScrollRect CharacterListScrollRect;


    /// <summary>
    /// Language keys for the type label of each list row; only these three types have entries, so a
    /// list entry of any other type throws KeyNotFoundException on lookup.
    /// </summary>
    private Dictionary<DraIkuseiEnums.InclinationType,string> TypeDic = new Dictionary<DraIkuseiEnums.InclinationType, string>(){
             {DraIkuseiEnums.InclinationType.Sports,"sports"},
             {DraIkuseiEnums.InclinationType.Intelligence,"intelli"},
             {DraIkuseiEnums.InclinationType.Variety,"variety"},
    };
    /// <summary>
    /// Slot position within the last selected party; a value at or past the party count means an
    /// empty slot.
    /// </summary>
    private int CharacterIndex;
    private DraBattlePartyPage DraBattlePartyPage;
    private DraBattlePartyPageMemberInfo MemberInfo;
    /// <summary>
    /// Pending replacement for the slot; non-null means Back will write it into the party.
    /// </summary>
    private DRAUserData.CharacterIkuseiData SwitchGoalCharacter = null;
    private DraIkuseiEnums.CardRarity SelectingCharacterRare;
    /// <summary>
    /// -1 means no card is selected, and the info and effect actions then only play a sound;
    /// SetUpTabData resets it on each tab render.
    /// </summary>
    private int SelectingCharacterID;
    /// <summary>
    /// Card that currently plays its focus animation, so the next selection can return it to
    /// normal.
    /// </summary>
    private DraBattlePartyMemberSelectInfo.CharacterPack LastSelectCharacter = null;
    
    // 是否正在初始化
    [SerializeField] public bool IsInitializing = false;
    public override void OnActivateWidget(ModalOption Option)
    {
        // Starts at -1 and is not set again anywhere in this class.
        ModalResult = -1;
        // While true, RenderCharacterList skips its tab sound, so the first tab renders silently
        // on open.
        IsInitializing = true;
        // The option's Param must be a DraBattlePartyMembetSelectModalOption; any other type makes
        // this cast throw.
        var Para = (DraBattlePartyMembetSelectModalOption)Option.Param;
        CharacterIndex = Para.CharacterIndex;
        DraBattlePartyPage = Para.page;
        MemberInfo = Para.info;
        // The panel needs these arrays before SetUpOriMemberMessage calls SetPanel, which reads
        // them for the background and rarity images.
        CharacterPanel.SetSprites(TypeNRareBackgrounds,TypeRareBackgrounds,CharacterRareSprites);
        CharacterPanel.InitStatusVerticalLayoutGroup();
        SetUpOriMemberMessage();
        SetTabAction();
        RenderCharacterList(0);
        // Gamepad input stays locked from here until the fade-in promise resolves, so no button
        // press reaches the list while it is still appearing.
        SGPC.LockGamePadInput();
        InitializeSGPCAction();
        Browser.FadeIn(1, null).Then(()=>{
            SGPC.UnlockGamePadInput(0f);
        });
        DraLongTap.Instance.OpenDetectSelecteObject();
        IsInitializing = false;
    }

    /// <summary>
    /// 設定 TabButton Action
    /// </summary>
    private void SetTabAction()
    {
        for (int i=0;i<TabButtons.Count;i++)
        {
            int id = i;
            // Copying the loop variable into id gives each listener its own index; capturing i
            // directly would make every listener see the final loop value.
            TabButtons[i].onClick.AddListener(()=> { RenderCharacterList(id); });
        }
    }

    /// <summary>
    /// SGPC 按鈕功能註冊
    /// </summary>
    private void InitializeSGPCAction()
    {
        SGPC.LS_ButtonAction = () =>
        {
            // Left shoulder steps to the previous tab and wraps: with three tabs, index 0 becomes
            // -1 and then 2.
            int currentIndex = TabButtons.IndexOf(lastSelectTab_);
            currentIndex--;
            if (currentIndex < 0) currentIndex = TabButtons.Count - 1;
            RenderCharacterList(currentIndex);
        };
        SGPC.RS_ButtonAction = () =>
        {
            // Right shoulder steps forward and wraps: with three tabs, index 2 becomes 3 and then
            // 0.
            int currentIndex = TabButtons.IndexOf(lastSelectTab_);
            currentIndex++;
            if (currentIndex > TabButtons.Count - 1) currentIndex = 0;
            RenderCharacterList(currentIndex);
        };
        SGPC.Cancel_ButtonDownAction = () =>
        {
            // In touch mode cancel goes through OnBackBtnClick, which clears the pending swap
            // before Back; with a gamepad, Back runs directly and commits any pending swap.
            if (GameSetting.IsTouchMode)
            {
                OnBackBtnClick();
                return;
            }
            AudioSystem.PlaySe("V3_SE_004");
            Back();
        };
        SGPC.Left_ButtonDownAction = () =>
        {
            if (SelectingCharacterID == -1)
                AudioSystem.PlaySe("DRA_SE_000");
            else
                ShowCharacterInfo(SelectingCharacterRare, SelectingCharacterID);
        };
        SGPC.Up_ButtonDownAction = () =>
        {
            if (SelectingCharacterID == -1)
                AudioSystem.PlaySe("DRA_SE_000");
            else
                ShowCharacterWakuwakuEffect(SelectingCharacterID);
        };
    }

    /// <summary>
    /// 設定上方 原成員(詳細介紹)
    /// </summary>
    /// <param name="data"> 暫時的 Character 數值 修改時使用</param>
    public void SetUpOriMemberMessage(DRAUserData.CharacterIkuseiData data = null)
    {
        // The panel source is chosen in priority order: an explicit argument, then the pending
        // swap, then the party member already in the slot.
        DRAUserData.CharacterIkuseiData Character;
        if (data != null)
        {
            Character = data;
        }
        else if (SwitchGoalCharacter != null)
        {
            Character = SwitchGoalCharacter;
        }
        else
        {
            // An empty slot clears the panel and leaves nothing else to do.
            if (CharacterIndex >= DRAUserData.Instance.BattleData.GetLastSelectParty().Count)
            {
                CharacterPanel.SetPanel(null);
                return;
            }
            Character = DRAUserData.Instance.BattleData.GetLastSelectParty()[CharacterIndex];
            // Battle 取出來是部分 Data 所以重新包裝
            DRAUserData.CharacterIkuseiData newTempData = new DRAUserData.CharacterIkuseiData();
            newTempData.SetIkuseiCharacter(Character.CharacterInfo.m_ID, Character.CharacterInfo.CardRarity);
            newTempData.DoLoadAll(false);
            Character = newTempData;
        }
        CharacterPanel.SetPanel(Character);
    }

    /// <summary>
    /// 紀錄選取腳色
    /// </summary>
    /// <param name="rare"></param>
    /// <param name="character_m_ID"></param>
    public void SetSelectingCharacterInfo(DraIkuseiEnums.CardRarity rare, int character_m_ID)
    {
        SelectingCharacterRare = rare;
        SelectingCharacterID = character_m_ID;
    }
    
    /// <summary>
    /// 設置 Last Select 資料
    /// </summary>
    /// <param name="newSelectCharacter"></param>
    public void SetNewSelectCharacterPack(DraBattlePartyMemberSelectInfo.CharacterPack newSelectCharacter)
    {
        // The previous card returns to normal before the new one focuses; on the first selection
        // there is no previous card, so the null check skips that step.
        LastSelectCharacter?.PlayNormal();
        newSelectCharacter.PlayFocus();
        LastSelectCharacter = newSelectCharacter;
    }

    /// <summary>
    /// 訓練模式 IndexN 名人 : 確定
    /// </summary>
    public void OnDecideMemberBtnClick()
    {
        AudioSystem.Common_DecideSe();
        Back();
    }

    /// <summary>
    /// 訓練模式 IndexN 名人 : 解任按鈕
    /// </summary>
    public void OnRemoveMemberClick()
    {
        // The party list is read before the animation starts, so the removal callback uses this
        // reference rather than reading the list again.
        var Member = DRAUserData.Instance.BattleData.GetLastSelectParty();
        // An empty slot has nothing to remove: it plays the error sound, blocks input during the
        // button animation, and re-enables input when it ends.
        if (CharacterIndex >= Member.Count)
        {
            AudioSystem.Common_ErrorSe();
            CanvasGroup.interactable = false;
            RemoveBtnUiPlayable.Play("fl_ok", () =>
            {
                CanvasGroup.interactable = true;
            });
            return;
        }
        AudioSystem.PlaySe("DRA_SE_003");
        // Input stays disabled on the success path because the modal closes after the out
        // animation.
        CanvasGroup.interactable = false;
        RemoveBtnUiPlayable.Play("fl_ok", () =>
        {
            var character = Member[CharacterIndex];
            // Removal happens in the animation callback, so the party page refreshes only after
            // the button animation finishes.
            DRAUserData.Instance.BattleData.RemoveMemberFromParty(DRAUserData.Instance.BattleData.lastSelectPartyIndex, character);
            DraBattlePartyPage.RefreshPartyPage();
            System.Action sectorOutCallBack = () =>
            {
                Close();
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraBattlePartyPage");
            };
            GetComponent<SimplePlatformSubUiController>().
                AllTopLevelDoNormalOut(sectorOutCallBack);
        });
    }

    /// <summary>
    /// 替換角色並重新讀取畫面
    /// </summary>
    public void SwitchTeamMember(DraIkuseiEnums.CardRarity rare, int character_m_ID)
    {
        // The chosen card becomes a fully loaded character and the pending swap; it is written
        // into the party only when Back runs.
        var SwitchCharacter = new DRAUserData.CharacterIkuseiData();
        SwitchCharacter.SetIkuseiCharacter(character_m_ID, rare);
        SwitchCharacter.DoLoadAll(false);
        SwitchGoalCharacter = SwitchCharacter;
        SetUpOriMemberMessage();
        // With a gamepad the choice commits and closes at once; in touch mode the modal stays open
        // until the decide or back button.
        if (!GameSetting.IsTouchMode)
        {
            Back();
        }
    }

    /// <summary>
    /// 檢查選取角色與當前角色是否一樣
    /// </summary>
    /// <param name="rare"></param>
    /// <param name="character_m_ID"></param>
    /// <returns></returns>
    public bool SameAsCurrentSelectCharacter(DraIkuseiEnums.CardRarity rare, int character_m_ID)
    {
        // With no pending swap, no card counts as the current choice, not even the slot's existing
        // member.
        if (SwitchGoalCharacter == null) return false;
        return SwitchGoalCharacter.CharacterInfo.CardRarity == rare && 
               SwitchGoalCharacter.CharacterInfo.m_ID == character_m_ID;
    }


    /// <summary>
    /// 取得物件的 Down 事件顯示角色詳細資訊
    /// </summary>
    /// <param name="rare"></param>
    /// <param name="character_m_ID"></param>
    public void ShowCharacterInfo(DraIkuseiEnums.CardRarity rare, int character_m_ID)
    {
        // Key built from the lower-cased rarity name and the ID, joined by an underscore; for ID 5
        // the key is the rarity name followed by "_5".
        string character_unique_key = string.Format("{0}_{1}", rare.ToString().ToLower(), character_m_ID);
        var characterData = new DRAUserData.CharacterIkuseiData();
        characterData.SetIkuseiCharacter(character_m_ID,rare);
        characterData.DoLoadAll(false);
        string text = SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat");
        // This is a substring test on the whole saved text, unlike SetUpTabData, which splits the
        // text on '|' and matches whole entries.
        if (text.Contains(character_unique_key))
        {
            AudioSystem.PlaySe("V3_SE_001");
            // Passing the data directly shows it in the panel without touching the pending swap.
            SetUpOriMemberMessage(characterData);
        }
        else
        {
            AudioSystem.PlaySe("V3_SE_000");
        }
    }

     /// <summary>
     /// 顯示選取角色的心得文
     /// </summary>
    public void OnShowWakuwakuEffectBtnClick()
    {
        if (SelectingCharacterID == -1)
            AudioSystem.PlaySe("DRA_SE_000");
        else
            ShowCharacterWakuwakuEffect(SelectingCharacterID);
    }
    
    /// <summary>
    /// Show CharacterWakuWakuEffect
    /// </summary>
    private void ShowCharacterWakuwakuEffect(int character_m_ID)
    {
        AudioSystem.PlaySe("DRA_SE_009");
        // Input stays locked while the effect modal is open; its close callback restores input
        // after 0.15 seconds and shows this modal's guide again.
        SGPC.LockGamePadInputAndClearSelect();
        Browser.ShowModal($"IkuseiWakuwakuEffectModal?Id={character_m_ID}").
            Then((object res) =>
            {
                AudioSystem.PlaySe("DRA_SE_007");
                SGPC.UnlockGamePadInput(0.15f);
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraBattlePartyMemberSelectModal");
            });
    }

    /// <summary>
    /// 依據 Tab 切頁資料
    /// </summary>
    /// <param name="id"></param>
    public void RenderCharacterList(int id)
    {
        // 如果 Tab 一樣 而且已讀好資料
        if (TabButtons[id] == lastSelectTab_ && TypeRareBackgrounds != null)
        {
            return;
        }
        // A new tab drops the pending swap, and the panel shows the slot's member again until a
        // card of the new tab is picked.
        SwitchGoalCharacter = null;
        // With the swap cleared, the panel falls back to the slot's party member.
        SetUpOriMemberMessage();

        if (!IsInitializing)
        {
            AudioSystem.PlaySe("DRA_SE_005");
        }
        lastSelectTab_ = TabButtons[id];

        for (int i = 0; i < TabButtons.Count; i++)
        {
            var wait = (TabButtons[i] == TabButtons[id]) ? "fl_wait_on" : "fl_wait";
            TabUiPlayable[i].Play(wait);
        }
        // Tabs map to ProductTag values offset by one: tab 0 loads tag 1, tab 1 loads tag 2.
        SetUpTabData((DraIkuseiEnums.ProductTag)(id + 1));
        // Inertia stays off for twice the deceleration rate in seconds, for example 0.27 s at a
        // rate of 0.135, while the list is rebuilt; the tween only measures that delay and then
        // turns inertia back on.
        CharacterListScrollRect.inertia = false;
        float tmp = 0;
        DOTween.To(() => tmp, x => tmp = x, 1, CharacterListScrollRect.decelerationRate * 2f).OnComplete(() =>
        {
            CharacterListScrollRect.inertia = true;
        });
    }

    /// <summary>
    /// 根據名人複合資料表 設定資料
    /// </summary>
    /// <param name="title"></param>
    public void SetUpTabData(DraIkuseiEnums.ProductTag title)
    {
        // Clearing the selection means info and effect actions only play a sound until a card in
        // the new list is selected.
        SelectingCharacterID = -1;
        if (AllCharacterButtons.Count > 0)
        {
            // Every pooled row is locked and hidden first, so the Find below can reuse any row as
            // a free slot.
            for (int i = 0; i < AllCharacterButtons.Count; i++)
            {
                AllCharacterButtons[i].SetAllLock();
                AllCharacterButtons[i].gameObject.SetActive(false);
            }
        }
        List<List<Button>> characterSelectButtons = new List<List<Button>>();
        // Saved text split on '|'; an entry matches a card when it equals that card's rarity_ID
        // key.
        List<string> endCharaData = SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat").Split('|').ToList();
        List<CharacterGrothTable.CharacterList> Data =CharacterDataManager.Instance.GetCharacterListByTitle(title);
        // If the list holds the entry with m_ID 17, that entry is moved to the end, so its row is
        // built and navigated last.
        if (Data.Select(s => s.m_ID).Contains(17))
        {
            var getID17 = Data.Find(u => u.m_ID == 17);
            Data.Remove(getID17);
            Data.Add(getID17);
        }

        var battlePartyList = DRAUserData.Instance.BattleData.GetLastSelectParty();
        for (int i = 0; i < Data.Count; i++)
        {
            // Reuses the first hidden pooled row, or creates one when every pooled row is in use.
            DraBattlePartyMemberSelectInfo characterButton = AllCharacterButtons.Find(item => !item.gameObject.activeInHierarchy);
            if (!characterButton)
            {
                characterButton = CharacterButton.LoadOrCreate().GetComponent<DraBattlePartyMemberSelectInfo>();
                AllCharacterButtons.Add(characterButton);
            }
            // The type's integer value picks the per-type sprites for this row.
            int index = (int)Data[i].InclinationType;
            // Sprite IDs are padded to three digits with zeros, so "7" becomes "007", before the
            // sprite lookup.
            string characterDotThumb = Data[i].SpriteId.PadLeft(3, '0');
            characterButton.SetCharacterBaseInfo(new DraBattlePartyMemberSelectInfo.UiCharacterBaseInfo()
                {
                    m_ID = Data[i].m_ID,
                    Name = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName,Data[i].Name),
                    TypeName = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll,TypeDic[Data[i].InclinationType]),
                    TypeNameBG = TypeNameBGs[index],
                    UnderLine = NameUnderLines[index],
                    DotTexture = characterDotThumb,
                    TypeMiniIcon = TypeMiniIcons[index],
                    TypeBackground = TypeBackgrounds[index],
                    TrainnedIcon = TrainnedIcons[index],
                    HasTrainned = true
                }
            );
            // 連鎖取代需要的
            List<Button> characterChainSwitchButton = new List<Button>();
            // Becomes true once any of the row's four rarities is found in the saved keys; the row
            // is shown and navigable only then.
            bool IKuseiTeamCount = false;
            // Each row has four cards, one per rarity from 0 to 3, and column j holds rarity j.
            for (int j = 0; j < 4; j++)
            {
                characterChainSwitchButton.Add(characterButton.characterPack[j].button);
                var rank = (DraIkuseiEnums.CardRarity)j;
                Sprite bgSprite = null;
                Sprite characterSprite = CharacterDataManager.Instance.GetCharacterByRareAndId(
                    rank, characterDotThumb);

                // Rarity 0 takes its background from the type array; higher rarities take it from
                // the rarity array.
                bgSprite = j == 0 ? TypeNRareBackgrounds[index] : TypeRareBackgrounds[j];

                bool HasBattlePartyCharacter = false;
                // The card is marked as in the party only when the first party member with the
                // same sprite ID also has this rarity.
                if (battlePartyList.Select(x => x.CharacterInfo.SpriteId).Contains(Data[i].SpriteId))
                {
                    if (battlePartyList.Where(x => x.CharacterInfo.SpriteId == Data[i].SpriteId).First().CharacterInfo.CardRarity == rank)
                    {
                        HasBattlePartyCharacter = true;
                    }
                }
                characterButton.SetChar(j, bgSprite, characterSprite,HasBattlePartyCharacter,Data[i].m_ID);
                    
                string character_unique_key = string.Format("{0}_{1}", rank.ToString().ToLower(), Data[i].m_ID);
                if (endCharaData.Contains(character_unique_key))
                {
                    IKuseiTeamCount = true;
                    characterButton.SetUnlockByRare(rank);
                }
                else
                {
                    characterButton.SetLockByRare(rank);
                }
            }
            characterButton.gameObject.SetActive(IKuseiTeamCount);
            // Only visible rows join the navigation grid, so hidden rows never receive gamepad
            // focus.
            if (IKuseiTeamCount) characterSelectButtons.Add(characterChainSwitchButton);
        }
        // 連鎖 : 可以跳過 disable 的按鈕
        SetCharacterButtonNavigation(characterSelectButtons);
    }

    /// <summary>
    /// 為角色列表建立連鎖 : 預設以第一個可互動角色為焦點
    /// </summary>
    /// <param name="characterSelectButtons"></param>
    private void SetCharacterButtonNavigation(List<List<Button>> characterSelectButtons)
    {
        // The first interactable button in row order gets default focus; in touch mode it is also
        // clicked and its list scrolled to it.
        bool setFocus = false;
		for (int rowIndex = 0; rowIndex < characterSelectButtons.Count; rowIndex++)
        {
            for (int columnIndex = 0; columnIndex < characterSelectButtons[rowIndex].Count; columnIndex++)
            {
                Button currentSelectable = characterSelectButtons[rowIndex][columnIndex];
                if (!currentSelectable.interactable)
                    continue;

                if (!setFocus)
                {
                    setFocus = true;
                    SGPC.BindDefaultButtonAndAutoSelect(currentSelectable, 0, true);
                    if (GameSetting.IsTouchMode)
                    {
                        currentSelectable.onClick.Invoke();
                        // Reaches two parents up to the list item that owns this button, to set
                        // the scroll position for the initial focus.
                        currentSelectable.transform.parent.parent.GetComponent<SimpleListItemSelecter>().SetViewPosition(); // 初始化滾動
                    }
                }

                // Navigation is a struct, so changes take effect only when the copy is assigned
                // back to the button.
                Navigation currentSelectableNavigation = currentSelectable.navigation;

                // 設置上方按鈕的 SelectOnDown 和當前按鈕的 SelectOnUp
                if (rowIndex > 0 && currentSelectableNavigation.selectOnUp == null)
                {
                    Selectable aboveSelectable = characterSelectButtons[rowIndex - 1][columnIndex];

                    // 如果上方按鈕不可互動，尋找下一個可互動的按鈕
                    if (!aboveSelectable.interactable)
                    {
                        for (int above_column_index = 0; above_column_index < characterSelectButtons[rowIndex - 1].Count; above_column_index++)
                        {
                            if (characterSelectButtons[rowIndex - 1][above_column_index].interactable)
                            {
                                aboveSelectable = characterSelectButtons[rowIndex - 1][above_column_index];
                                break;
                            }
                        }
                    }

                    currentSelectableNavigation.selectOnUp = aboveSelectable;
                }

                // 設置下方按鈕的 SelectOnUp 和當前按鈕的 SelectOnDown
                if (rowIndex + 1 < characterSelectButtons.Count)
                {
                    // The down link also sets the neighbour's up link back to this button, so
                    // moving down and then up returns to the start.
                    Selectable belowSelectable = characterSelectButtons[rowIndex + 1][columnIndex];

                    if (!belowSelectable.interactable)
                    {
                        for (int below_column_index = 0; below_column_index < characterSelectButtons[rowIndex + 1].Count; below_column_index++)
                        {
                            if (characterSelectButtons[rowIndex + 1][below_column_index].interactable)
                            {
                                belowSelectable = characterSelectButtons[rowIndex + 1][below_column_index];
                                break;
                            }
                        }
                    }

                    Navigation belowSelectableNavigation = belowSelectable.navigation;


                    currentSelectableNavigation.selectOnDown = belowSelectable;
                    belowSelectableNavigation.selectOnUp = currentSelectable;
                    belowSelectable.navigation = belowSelectableNavigation;
                }

                // 設置右方按鈕的 SelectOnLeft 和當前按鈕的 SelectOnRight
                int right_column_index = columnIndex + 1;
                if (right_column_index >= characterSelectButtons[rowIndex].Count)
                {
                    right_column_index = 0;
                }
                while (true)
                {
                    // When the current button is the row's only interactable one, the search wraps
                    // back to it and it becomes its own right and left neighbour.
                    if (characterSelectButtons[rowIndex][right_column_index].interactable)
                    {
                        Selectable rightSelectable = characterSelectButtons[rowIndex][right_column_index];
                        Navigation rightSelectableNavigation = rightSelectable.navigation;

                        currentSelectableNavigation.selectOnRight = rightSelectable;
                        // The right neighbour's left link points back here, so left and right
                        // moves stay symmetric within the row.
                        rightSelectableNavigation.selectOnLeft = currentSelectable;
                        rightSelectable.navigation = rightSelectableNavigation;

                        break; // 找到可用按鈕後跳出 while 循環
                    }
                    if (right_column_index >= characterSelectButtons[rowIndex].Count || right_column_index == columnIndex)
                    {
                        break;
                    }
                    right_column_index++;
                    if (right_column_index >= characterSelectButtons[rowIndex].Count)
                    {
                        right_column_index = 0;
                    }
                }

                currentSelectable.navigation = currentSelectableNavigation;
            }
        }
    }

    /// <summary>
    /// 返回
    /// </summary>
    public void Back()
    {
        // A pending swap is written into the slot, the party page is refreshed, and the party data
        // is saved before the out animation.
        if (SwitchGoalCharacter != null)
        {
            DRAUserData.Instance.BattleData.ChangeMemberToParty(DRAUserData.Instance.BattleData.lastSelectPartyIndex, SwitchGoalCharacter, CharacterIndex);
            DraBattlePartyPage.RefreshPartyPage();
            DRAUserData.Instance.BattleData.SavePartyData();
        }

        System.Action sectorOutCallBack = () =>
        {
            Close();
            SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraBattlePartyPage");
        };
        // Raycasts and interaction are disabled so no further click reaches the modal during the
        // out animation; Close runs when it finishes.
        CanvasGroup.blocksRaycasts = CanvasGroup.interactable = false;
        GetComponent<SimplePlatformSubUiController>().
            AllTopLevelDoNormalOut(sectorOutCallBack);
    }

    /// <summary>
    /// Back 按鈕
    /// </summary>
    public void OnBackBtnClick()
    {
        // Dropping the pending swap first means Back closes without changing the party.
        SwitchGoalCharacter = null;
        Back();
    }
    
    
    [System.Serializable]
    public class CharacterStatusPanel
    {
        public TMPro.TextMeshProUGUI Name;
        public TMPro.TextMeshProUGUI Lv;
        public TMPro.TextMeshProUGUI Type;
        public TMPro.TextMeshProUGUI BattleValue;
        public TMPro.TextMeshProUGUI HpValue;
        public TMPro.TextMeshProUGUI StrValue;
        public TMPro.TextMeshProUGUI VitValue;
        public TMPro.TextMeshProUGUI IntValue;
        public TMPro.TextMeshProUGUI EndValue;
        public TMPro.TextMeshProUGUI AgiValue;
        public TMPro.TextMeshProUGUI LckValue;

        public Image Thumbnail;
        public Image Background;
        public Image Rare;
        public Image RareBG;
        public Image UnderLine;
        public Image TypeTag;
        public Image TypeIcon;
        public VerticalLayoutGroup StatusVerticalLayoutGroup;

        // 用來取得資料的 Sprites
        private Sprite[] TypeNRareBackgrounds;
        private Sprite[] TypeRareBackgrounds;
        private Sprite[] CharacterRareSprites;
        
		/// <summary>
		/// Each type's line, tag, icon, colour and language key for the status panel; None is used
		/// for the empty panel and for any other type.
		/// </summary>
		public CharacterPanelTypeSprite Sports;
		public CharacterPanelTypeSprite Intelligence;
		public CharacterPanelTypeSprite Variety;
		public CharacterPanelTypeSprite None;

        [System.Serializable]
        public class CharacterPanelTypeSprite
        {
            public Sprite Line;
            public Sprite Tag;
            public Sprite TypeIcon;
            public Color TypeColor;
            public string typeKey;
        }
        

        public void SetSprites(Sprite[] typeNRBG, Sprite[] typeRBG, Sprite[] CharaRSprite)
        {
            TypeNRareBackgrounds = typeNRBG;
            TypeRareBackgrounds = typeRBG;
            CharacterRareSprites = CharaRSprite;
        }

        public void SetPanel(DRAUserData.CharacterIkuseiData characterInfo)
        {
            if (characterInfo == null)
            {
                // An empty slot hides the images by setting alpha to 0, blanks every text, and
                // shows the None tag and line with the type icon off.
                Rare.sprite = Background.sprite = Thumbnail.sprite = null;
                Thumbnail.SetAlpha(0f);
                Background.SetAlpha(0f);
                RareBG.SetAlpha(0f);
                Rare.SetAlpha(0f);
                Lv.text = "LV ";
                Name.text = Lv.text = Type.text = BattleValue.text =
                HpValue.text = StrValue.text = VitValue.text = IntValue.text =
                EndValue.text = AgiValue.text = LckValue.text = "";
                TypeTag.sprite = None.Tag;
                TypeIcon.enabled = false;
                UnderLine.sprite = None.Line;
                return;
            }
            var character = CharacterDataManager.Instance.GetCharacterById(characterInfo.CharacterInfo.m_ID);
            //以編輯好的表存取頭像位置
            var facePositions = character.BattleMemberSelectFacePositions[(int)characterInfo.CharacterInfo.CardRarity];
            var anchoredPosition = new Vector2 (facePositions.x , facePositions.y);
            Thumbnail.rectTransform.anchoredPosition = anchoredPosition;
            var scale = Thumbnail.rectTransform.localScale;
            scale.x = scale.y = facePositions.z;
            Thumbnail.rectTransform.localScale = scale;
            Thumbnail.sprite = CharacterDataManager.Instance.GetCharacterByRareAndId(
                characterInfo.CharacterInfo.CardRarity,
                characterInfo.CharacterInfo.SpriteId.PadLeft(3,'0'));
            Thumbnail.SetAlpha(1f);

            // Level and the six stats shown below all come from this one property object.
            var fullProperty = characterInfo.GetFullProperty(false, -1);

            // Type
            CharacterPanelTypeSprite sprites;
            switch (characterInfo.CharacterInfo.InclinationType)
            {
                case DraIkuseiEnums.InclinationType.Sports:
                    sprites = Sports;
                    break;
                case DraIkuseiEnums.InclinationType.Intelligence:
                    sprites = Intelligence;
                    break;
                case DraIkuseiEnums.InclinationType.Variety:
                    sprites = Variety;
                    break;
                default:
                    sprites = None;
                    break;
            }

            Name.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterNameShort,characterInfo.CharacterInfo.Name);
            Name.SetColor(sprites.TypeColor);
            Lv.text = "LV" + fullProperty.GetLv().ToString();
            Lv.SetColor(sprites.TypeColor);
            Type.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll,sprites.typeKey);
            TypeTag.sprite = sprites.Tag;
            TypeIcon.sprite = sprites.TypeIcon;
            if (!TypeIcon.enabled)
            {
                TypeIcon.enabled = true;
            }
            UnderLine.sprite = sprites.Line;
            BattleValue.text = characterInfo.GetBattleValue().ToString();
            HpValue.text = fullProperty.GetHp().ToString();
            StrValue.text = fullProperty.GetStr().ToString();
            VitValue.text = fullProperty.GetVit().ToString();
            IntValue.text = fullProperty.GetInt().ToString();
            EndValue.text = fullProperty.GetEnd().ToString();
            AgiValue.text = fullProperty.GetAgi().ToString();
            LckValue.text = fullProperty.GetLck().ToString();

            int rare = (int)characterInfo.CharacterInfo.CardRarity;
            int type = (int)characterInfo.CharacterInfo.InclinationType;
            Sprite bgSprite = null;
            // Matches the list rows: rarity 0 uses the type-indexed background, and higher
            // rarities use the rarity-indexed one.
            bgSprite = rare == 0 ? TypeNRareBackgrounds[type] : TypeRareBackgrounds[rare];
            Background.sprite = bgSprite;
            Background.SetAlpha(1f);
            Rare.sprite = CharacterRareSprites[rare];
            Rare.SetAlpha(1f);
            RareBG.SetAlpha(1f);
        }

        public void InitStatusVerticalLayoutGroup()
        {
            // Only touch mode changes the layout, giving 24 top padding and 5 spacing; otherwise
            // the values set in the scene stay.
            if (GameSetting.IsTouchMode) 
            {
                StatusVerticalLayoutGroup.padding.top=24;
                StatusVerticalLayoutGroup.spacing=5;
            }
        }
    }
}

/// <summary>
/// 訓練模式 : Modal 共用資料
/// </summary>
public class DraBattlePartyMembetSelectModalOption
{
    /// <summary>
    /// Passed as the modal option's Param and read once in OnActivateWidget; page must be set,
    /// because refresh on swap or removal calls it.
    /// </summary>
    public int CharacterIndex;
    public DraBattlePartyPage page;
    public DraBattlePartyPageMemberInfo info;
}
