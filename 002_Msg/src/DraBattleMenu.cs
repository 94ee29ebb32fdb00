/*
 * Runs the battle level-select menu. On activation it loads battle data, unlocks tabs up to the
 * tab of the highest reached level, reopens the group saved by the last visit, and binds gamepad
 * actions. Choosing a tab lists its level groups (LoadTabInfo), and choosing a group lists its
 * levels (LoadLevelInfo). ClickInfoBtn parses each button's BtnID to decide which of these comes
 * next, or whether to start GoToBattle. That coroutine shows a confirm modal and then a battle
 * modal, waits for both, and restores input and focus. It then plays unlock animations that read
 * the shared list fields and lastSelectedInfoObj.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DG.Tweening;
using static DraIkuseiEnums;
using RSG;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DraBattleMenu : Modal
{
    /// <summary>
    /// Set in OnActivateWidget, so it points at the most recently activated menu.
    /// </summary>
    public static DraBattleMenu Instance;

    [Header("パーティー")]
    public RawImage[] TeamMember;
    public TextMeshProUGUI TeamPage;
    public TextMeshProUGUI BattleValue;
    public Image[] TeamMemberBG;
    public List<CanvasGroup> PartyArrowCanvasGroup;
    /// <summary>
    /// Slot backgrounds: the None sprite is for empty slots, and the other three are picked by the
    /// member's InclinationType.
    /// </summary>
    public Sprite TeamMemberBG_None;
    public Sprite TeamMemberBG_Sport;
    public Sprite TeamMemberBG_Int;
    public Sprite TeamMemberBG_Var;

    [Header("タブー")] 
    public Button[] Tabs;

    public UIPlayable[] TabUiPlayable;
    public GameObject[] TabFocus;
    public TextMeshProUGUI[] TabTexts;
    [SerializeField]
    private BattleMenuTabComponents TabComponents;
    /// <summary>
    /// Applied only in touch mode by SettingTabFormat; TabPositions and TabFonts must have at least
    /// as many entries as TabObjects.
    /// </summary>
    [Serializable] public struct  BattleMenuTabComponents
    {
        public Vector2 TouchModeCellSize;
        public Vector2[] TabPositions;
        public RectTransform[] TabObjects;
        public TextMeshProUGUI[] TabFonts;
        public float FontSize;
    }
    
    /// <summary>
    /// Chooses what the Cancel button does in SetCanCelButtonAction: close the menu, return to the
    /// tabs, or return to the group list.
    /// </summary>
    private enum MenuActionLayer
    {
        Tab,
        ViewLevelGroup,
        ViewLevel
    }

    /// <summary>
    /// The tab button that gets focus again when Cancel leaves the group list.
    /// </summary>
    private Button LastSelectTab;
    
    [Header("リストアイテム")]
    
    public PoolBehaviour TabInfoObjPool;
    public PoolBehaviour LevelInfoObjPool;
    public PoolBehaviour TougiInfoObjPool;
    public RectTransform ListContent;
    public Scrollbar ViewScrollbar;

    [Header("その他")] public SimpleGamePadCatcher SGPC;
    public Scrollbar ListScrollbar;
    
    private int LastSelectTabId = 0;
    /// <summary>
    /// Written to disk by SaveMenuRecord and read back by SetDefaultMenuInfo; it defaults to 1 when
    /// no record text is read.
    /// </summary>
    private int Last_focus_hierarchy_group_id = 0; //-1為沒有目錄的階層, 這個變數是為了讓返回關卡目錄時可以stay在該關卡上
    /// <summary>
    /// The level buttons currently listed, in creation order; battleWinAnimation uses it to find
    /// the entry before lastSelectedInfoObj.
    /// </summary>
    private List<DraBattleMenuInfoObj> infoObjList;
    /// <summary>
    /// Group buttons of the current tab. LoadLevelInfo hides them instead of destroying them, so
    /// openOriTabInfoList can show them again with their lock state intact.
    /// </summary>
    public List<DraBattleMenuInfoObj> oriTabInfoObjList;

    /// <summary>
    /// Read after a battle to reselect its button and play its animations, so it must already refer
    /// to a listed button before GoToBattle finishes; this class only reads it.
    /// </summary>
    public DraBattleMenuInfoObj lastSelectedInfoObj;

    public CanvasGroup CanvasGroup;

    public int currentSelectParts;

    /// <summary>
    /// Order matters: battle data must load before RenderTab and SetDefaultMenuInfo read
    /// HighestBattleLevel. SetDefaultMenuInfo, through ClickTab, sets the Cancel action before the
    /// remaining gamepad actions are bound. Any exception is logged and rethrown, so activation
    /// still fails.
    /// </summary>
    public override void OnActivateWidget(ModalOption Option)
    {
        try
        {
            ModalResult = false;
            Instance = this;
            MonoSingleton<DRAUserData>.Instance.BattleData.LoadAllData();
            RenderTab();
            SetDefaultMenuInfo();
            SettingBgm();
            InitializeSGPCButtonAction();
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
            throw;
        }
    }

    /// <summary>
    /// Called again after every sub-page or battle returns, because those switch the music.
    /// </summary>
    private void SettingBgm()
    {
        AudioSystem.SwitchBgm("V3_BGM_074", true);
    }

    /// <summary>
    /// Binds every gamepad action except Cancel. The shoulder buttons page through parties, Left
    /// opens the create page, Up opens the party page, and Start locks input and fades out before
    /// showing help. GoToBattle replaces the shoulder actions and calls this again to restore them.
    /// </summary>
    private void InitializeSGPCButtonAction()
    {
        SGPC.LS_ButtonAction = () =>
        {
            ChangeTeam(-1);
        };
        
        SGPC.RS_ButtonAction = () =>
        {
            ChangeTeam( 1);
        };
        
        SGPC.Left_ButtonDownAction = () =>
        {
            OnClickCreate();
        };
        
        SGPC.Up_ButtonDownAction = () =>
        {
            OnClickGroupUpTeam();
        };
        
        SGPC.Option_Start_ButtonDownUpAction = () =>
        {
            SGPC.LockGamePadInput();
            AudioSystem.PlaySe("V3_SE_001");
            Browser.FadeOut(1f, null).Then(() =>
            {
                Browser.ShowModal("HelpBattle?LastSelect=-1");
            });
        };
    }

    /// <summary>
    /// In touch mode, Cancel always closes the menu. Otherwise, Cancel from a group list refocuses
    /// the last tab and switches to the Tab layer, so the next Cancel closes the menu. Cancel from
    /// a level list calls ClickTab with the remembered group, which rebuilds the group list and
    /// refocuses that group.
    /// </summary>
    private void SetCanCelButtonAction(MenuActionLayer menuLayer)
    {
        if (GameSetting.IsTouchMode)
        {
            SGPC.Cancel_ButtonDownAction = () =>
            {
                GoToDraMenu();
            };
            
            return;
        }
        
        switch (menuLayer)
        {
            case MenuActionLayer.ViewLevelGroup:
                SGPC.Cancel_ButtonDownAction = () =>
                {
                    SGPC.BindDefaultButtonAndAutoSelect(LastSelectTab);
                    SetCanCelButtonAction(MenuActionLayer.Tab);
                    AudioSystem.PlaySe("V3_SE_004");
                };
                break;
            
            case MenuActionLayer.ViewLevel:
                SGPC.Cancel_ButtonDownAction = () =>
                {
                    ClickTab(LastSelectTabId,Last_focus_hierarchy_group_id); //回到在ViewLevelGroup, 這個變數是為了讓返回關卡目錄時可以stay在該關卡上
                    AudioSystem.PlaySe("V3_SE_004");
                };
                break;
            
            default:
                SGPC.Cancel_ButtonDownAction = () =>
                {
                    GoToDraMenu();
                };
                break;
        }
    }

    public void RenderTab()
    {
        // Maps the highest reached level to its group, then that group to its tab ID, which caps
        // the unlocked tabs.
        int highestHierarchy_Group_ID = DataConvertBase<MissionDataManager>.Instance.GetBattleNameList(MonoSingleton<DRAUserData>.Instance.BattleData.HighestBattleLevel).hierarchy_Group_Id;
        int highestCountiue_Tab_Id = DataConvertBase<MissionDataManager>.Instance.GetLevelGroupNameData(highestHierarchy_Group_ID).tab_Id;

        for (int i = 0; i < Tabs.Length; i++)
        {
            int tabID = i + 1;
            bool Condition = false;
            // Tab 5 unlocks once tab 3 is reached. Other tabs unlock when their ID is at most the
            // reached tab. Example: reached tab 2 means tabs 1 and 2 are enabled and tabs 3, 4 and
            // 5 are stopped.
            if(tabID == 5)
            {
                Condition = (highestCountiue_Tab_Id >= 3);
            }
            else
            {
                Condition = (tabID <= highestCountiue_Tab_Id);
            }
            

            if (!Condition)
            {
                TabUiPlayable[i].Play("fl_stop");
            }
            else
            {
                TabUiPlayable[i].Play("fl_wait");
            }

            // Writes enabled only when it differs from the computed condition.
            if (Tabs[i].enabled != Condition)
            {
                Tabs[i].enabled = Condition;
            }
        }

        SettingTabFormat();
    }

    private void SettingTabFormat()
    {
        // Touch mode overrides each tab's size, position and font size with the serialized values;
        // gamepad mode keeps the scene layout.
        if (GameSetting.IsTouchMode)
        {
            for (int i = 0; i < TabComponents.TabObjects.Length; i++)
            {
                RectTransform oriPosition = TabComponents.TabObjects[i];
                oriPosition.sizeDelta = TabComponents.TouchModeCellSize;
                oriPosition.anchoredPosition = TabComponents.TabPositions[i];
                TabComponents.TabFonts[i].fontSize = TabComponents.FontSize;
            }
        }
    }
    
    public void SetDefaultMenuInfo()
    {
        // The header shows the last selected party before the list is built.
        ShowTeam(MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty());
        string saveText = SimpleSaveTextFile.ReadTextFromMemory(Path.Combine("UserDataFile", "BattleMenuRecord.data"),SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes.Byte);
        // With no record text, tab 1 opens with no focus target (-1), so its first unlocked group
        // is selected.
        if (saveText == "")
        {
            ClickTab(1);
            Last_focus_hierarchy_group_id = 1;
            return;
        }
        
        // The record has the form written by SaveMenuRecord; the integer after the last colon is
        // the group ID. Its tab is then looked up and opened with that group focused.
        saveText = DraEncoder.Decrypt(saveText);
        Last_focus_hierarchy_group_id = int.Parse(saveText.Split(':').Last());
        int groupId = DataConvertBase<MissionDataManager>.Instance.GetLevelGroupNameData(Last_focus_hierarchy_group_id).tab_Id;
        ClickTab(groupId,Last_focus_hierarchy_group_id);
    }

    /// <summary>
    /// Stores the text "hierarchy_group_id:N", for example "hierarchy_group_id:7" for group 7,
    /// encrypted, under UserDataFile in persistent data. Called before leaving the menu or opening
    /// a sub-page.
    /// </summary>
    private void SaveMenuRecord()
    {
        string saveText = $"hierarchy_group_id:{Last_focus_hierarchy_group_id}";
        string path = Path.Combine("UserDataFile", "BattleMenuRecord.data");
        saveText = DraEncoder.Encrypt(saveText);
        SimpleSaveTextFile.StockTextInMemory(path,saveText,SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes.Byte);
    }

    /// <summary>
    /// Saves the record, then locks input and clears the selection. An open confirm modal is closed
    /// by invoking its cancel button's onClick. After the top-level out animation completes, the
    /// screen fades, the background modal closes if present, and the menu closes.
    /// </summary>
    public void GoToDraMenu()
    {
        AudioSystem.PlaySe("V3_SE_004");
        SaveMenuRecord();
        SGPC.LockGamePadInputAndClearSelect(true);

        if (Browser.ExistModal("DraBattleConfirmModal"))
        {
            FindObjectOfType<DraBattleConfirmModal>().BattleCancelBtn.onClick.Invoke();
        }
        
        Action _OnCompleteAction = () =>
        {
            Browser.FadeOut(1f, null).Then(() =>
            {
                if (Browser.ExistModal("DraBattleBackgroundModal"))
                {
                    FindObjectOfType<DraBattleBackgroundModal>().DoClose();
                }
                
                Close();
            });
        };
        
        GetComponent<SimplePlatformSubUiController>().AllTopLevelDoNormalOut(_OnCompleteAction,false);
    }
    
    /// <summary>
    /// Public entry for tab buttons; -1 means no group to focus, so the first unlocked entry is
    /// selected.
    /// </summary>
    public void ClickTab(int tabID)
    {
        ClickTab(tabID,-1);
    }

    /// <summary>
    /// tabID is 1-based and indexes Tabs and TabUiPlayable at tabID - 1. Tab 5 goes straight to the
    /// level list of group 21, with no group list in between; other tabs show their group list. The
    /// list scroll then resets to the top.
    /// </summary>
    private void ClickTab(int tabID,int focus_hierarchy_group_id)
    {
        int needUpdateTab = tabID - 1;
        TabUiPlayable[needUpdateTab].Play("fl_wait_on_none");

        if(GameSetting.IsTouchMode)
        {
            DeselectUnfocusedTabs(needUpdateTab);
        }

        LastSelectTab = Tabs[tabID - 1];
        
        LastSelectTabId = tabID;//紀錄點選的tab
        if (tabID == 5)
        {
            LoadLevelInfo(21,focus_hierarchy_group_id);
        }
        else
        {
            LoadTabInfo(tabID,focus_hierarchy_group_id);
        }

        ListContent.SetAnchoredPositionY(0);
    }


    /// <summary>
    /// Takes a 0-based index. Replays the idle animation on every enabled tab except the focused
    /// one; disabled tabs are left in their stopped look.
    /// </summary>
    private void DeselectUnfocusedTabs(int focusingTabIndex)
    {
        for (int tabIndex = 0; tabIndex < Tabs.Length; tabIndex++)
        {
            if (Tabs[tabIndex].enabled && focusingTabIndex != tabIndex)
            {
                TabUiPlayable[tabIndex].Play("fl_wait");
            }
        }
    }
    
    /// <summary>
    /// Gamepad focus highlight, ignored in touch mode. Unlike DeselectUnfocusedTabs, tabIndex here
    /// is 1-based: tab i + 1 plays the focused animation and the other enabled tabs play idle.
    /// </summary>
    public void FocusTab(int tabIndex)
    {
        if (GameSetting.IsTouchMode)
        {
            return;
        }
        
        AudioSystem.PlaySe("DRA_SE_004");
        
        for (int i = 0; i < Tabs.Length; i++)
        {
            bool Condition = false;
            if (tabIndex == i + 1)
            {
                Condition = true;
            }
            if (Tabs[i].enabled)
            {
                TabUiPlayable[i].Play(Condition ? "fl_wait_on" : "fl_wait");
            }
        }
    }
    
    public void UnFocusTab(int tabIndex)
    {
        
    }

    private void OpenFocusTab(int tabIndex)
    {
        
    }

    /// <summary>
    /// Rebuilds the group list for a tab. It sets the group-list Cancel layer and empties all three
    /// pools, so no old group or level button survives.
    /// </summary>
    private void LoadTabInfo(int tabIndex,int focus_hierarchy_group_id = -1)
    {
        SetCanCelButtonAction(MenuActionLayer.ViewLevelGroup);
        TabInfoObjPool.DestroyAll();
        TougiInfoObjPool.DestroyAll();
        LevelInfoObjPool.DestroyAll();
        
        var tabLevelList =  DataConvertBase<MissionDataManager>.Instance.GetLevelTab(tabIndex);
        // Keeps only the groups whose tab_Id matches the tab entry returned by GetLevelTab.
        List<MissionTable.LevelGroupNameList> infoTable =  DataConvertBase<MissionDataManager>.Instance.GetLevelGroupNameList().Where(i => (i.tab_Id == tabLevelList.tab_Id)).ToList();
        List<DraBattleMenuInfoObj> btnTabList = new List<DraBattleMenuInfoObj>();
        for (int i = 0; i < infoTable.Count; i++)
        {
            int highest_hierarchy_groups = DataConvertBase<MissionDataManager>.Instance.GetBattleNameList(MonoSingleton<DRAUserData>.Instance.BattleData.HighestBattleLevel).hierarchy_Group_Id;
            
            GameObject infoObj = TabInfoObjPool.LoadOrCreate();
            DraBattleMenuTabInfoObj tabInfoObj = infoObj.GetComponent<DraBattleMenuTabInfoObj>();

            // Links buttons into a vertical chain: the new button's Up goes to the previous
            // button, and the previous button's Down goes to the new one.
            if (btnTabList.Count != 0)
            {
                Button oriBtn = infoObj.GetComponent<Button>();
                Navigation oriNavigation = oriBtn.navigation;
                Button lastBtn = btnTabList.Last().GetComponent<Button>();
                Navigation lastNavigation = lastBtn.navigation;
                oriNavigation.selectOnUp = lastBtn;
                lastNavigation.selectOnDown = oriBtn;
                oriBtn.navigation = oriNavigation;
                lastBtn.navigation = lastNavigation;
            }

            string towerName =
                DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll,
                    infoTable[i].hierarchy_Group_Name);
            tabInfoObj.TowerName.text = towerName;
            
            
            // clear means the group lies below the group of the highest level. completed requires
            // every mission record of the group's ten levels to hold no false: for group 2 the
            // loop checks levels 20 down to 11.
            bool clear = (infoTable[i].hierarchy_Group_Id < highest_hierarchy_groups);
            bool completed = true;
            for (int j = (infoTable[i].hierarchy_Group_Id * 10); j > ((infoTable[i].hierarchy_Group_Id - 1) * 10); j--)
            {
                if (MonoSingleton<DRAUserData>.Instance.BattleData.GetBattleMissionRecord(j).Contains(false))
                {
                    completed = false;
                    break;
                }
            }

            // Groups above the highest reached group are locked. Outside tab 5 they also lose the
            // clear and completed marks; groups of tab 5 keep whatever the checks computed.
            if (infoTable[i].hierarchy_Group_Id > highest_hierarchy_groups && infoTable[i].tab_Id != 5)
            {
                clear = false;
                completed = false;
                tabInfoObj.IsLock = true;
            }else if (infoTable[i].hierarchy_Group_Id > highest_hierarchy_groups)
            {
                tabInfoObj.IsLock = true;
            }
            else
            {
                tabInfoObj.IsLock = false;
            }
            
            tabInfoObj.ClearImg.SetActive(clear);
            tabInfoObj.MissionCompleteImg.SetActive(completed);
            // ClickInfoBtn reads this "hierarchy_group_id N" form to open the group's level list.
            tabInfoObj.BtnID = $"hierarchy_group_id {infoTable[i].hierarchy_Group_Id}";
            btnTabList.Add(tabInfoObj);

            if (infoTable[i].hierarchy_Group_Id == focus_hierarchy_group_id)
            {
                SGPC.BindDefaultButtonAndAutoSelect(tabInfoObj.GetComponent<Button>());
            }

        }

        // With no focus target, the first unlocked group is selected, so at least one group in the
        // list must be unlocked for First to find a match.
        if (focus_hierarchy_group_id == -1)
        {
            var firstTabInstance = btnTabList.Where(x => !x.IsLock).First().GetComponent<Button>();
            SGPC.BindDefaultButtonAndAutoSelect(firstTabInstance);
        }
        
        // The scrollbar size is reset to full 0.1 seconds later through Invoke by method name.
        Invoke(nameof(SetScrollbarSize),0.1f);
        
    
        // The level list reference is cleared because the screen now shows groups.
        oriTabInfoObjList = btnTabList;
        infoObjList?.Clear();
    }

    private void SetScrollbarSize()
    {
        ListScrollbar.size = 1;
    }
    
    /// <summary>
    /// Group 21 has no group list to return to, so it keeps the group-list Cancel layer, which goes
    /// back to the tabs. Other groups use the level layer and become the remembered focus group.
    /// </summary>
    private void LoadLevelInfo(int hierarchy_group_id,int focusHierarchy_id = -1)
    {
        if (hierarchy_group_id == 21)
        {
            SetCanCelButtonAction(MenuActionLayer.ViewLevelGroup);
        }
        else
        {
            SetCanCelButtonAction(MenuActionLayer.ViewLevel);
            Last_focus_hierarchy_group_id = hierarchy_group_id;
        }
        
        LevelInfoObjPool.DestroyAll();
        
        // Group buttons are hidden rather than destroyed, so oriTabInfoObjList stays valid for
        // openOriTabInfoList and battleWinAnimation.
        for (int i = 0; i < oriTabInfoObjList.Count; i++)
        {
            oriTabInfoObjList[i].gameObject.SetActive(false);
        }

        TougiInfoObjPool.DestroyAll();

        List<MissionTable.BattleNameList> infoTable =
            DataConvertBase<MissionDataManager>.Instance.GetBattleNameDictionary().Where(
                i => (i.hierarchy_Group_Id == hierarchy_group_id)).ToList();
        List<DraBattleMenuInfoObj> btnList = new List<DraBattleMenuInfoObj>();
        
        for (int i = 0; i < infoTable.Count; i++)
        {
            GameObject infoObj;
            DraBattleMenuInfoObj infoObjScript;
            // Groups below 21 use the level prefab and SetLevelInfo; group 21 and above use the
            // other pool and SetTougiInfo.
            if (hierarchy_group_id < 21)
            {
                infoObj = LevelInfoObjPool.LoadOrCreate();
                infoObjScript = infoObj.GetComponent<DraBattleMenuLevelInfoObj>();
                SetLevelInfo((DraBattleMenuLevelInfoObj)infoObjScript,infoTable[i]);
            }
            else
            {
                infoObj = TougiInfoObjPool.LoadOrCreate();
                infoObjScript = infoObj.GetComponent<DraBattleMenuTougiInfoObj>();
                SetTougiInfo((DraBattleMenuTougiInfoObj)infoObjScript,infoTable[i]);
            }
            
            // ClickInfoBtn reads this "hierarchy_id N" form and starts GoToBattle.
            infoObjScript.BtnID = $"hierarchy_id {infoTable[i].hierarchy_ID}";

            if (btnList.Count != 0)
            {
                Button oriBtn =  infoObj.GetComponent<Button>();
                Navigation oriNavigation = oriBtn.navigation;
                Button lastBtn = btnList.Last().GetComponent<Button>();
                Navigation lastNavigation = lastBtn.navigation;
                oriNavigation.selectOnUp = lastBtn;
                lastNavigation.selectOnDown = oriBtn;
                oriBtn.navigation = oriNavigation;
                lastBtn.navigation = lastNavigation;
            }
            
            // Levels above HighestBattleLevel are locked, except in group 21, where every entry
            // stays unlocked.
            if (infoTable[i].hierarchy_ID > MonoSingleton<DRAUserData>.Instance.BattleData.HighestBattleLevel && hierarchy_group_id != 21)
            {
                infoObjScript.IsLock = true;
            }
            else
            {
                infoObjScript.IsLock = false;
            }
            
            btnList.Add(infoObjScript);

            // Focus is bound with a 0.1 second delay when the level matches the requested focus
            // ID.
            if (infoTable[i].hierarchy_ID == focusHierarchy_id)
            {
                SGPC.BindDefaultButtonAndAutoSelect(infoObjScript.GetComponent<Button>(),0.1f, true);
            }
            
        }

        // Without a focus ID, the first unlocked level is selected; as with groups, at least one
        // must be unlocked.
        if (focusHierarchy_id == -1)
        {
            SGPC.BindDefaultButtonAndAutoSelect(btnList.Where(x => !x.IsLock).First().GetComponent<Button>(),0.1f, true);
        }
        
        infoObjList = btnList;
    }
    
    /// <summary>
    /// Splits on a space. Example: "hierarchy_group_id 4" runs LoadLevelInfo(4), and "hierarchy_id
    /// 37" starts GoToBattle(37). Any first word other than hierarchy_group_id is treated as a
    /// level.
    /// </summary>
    public void ClickInfoBtn(string BtnID)
    {
        string[] part = BtnID.Split(' ');
        int hierarchy_id = int.Parse(part[1]);
        if (part[0] == "hierarchy_group_id")
        {
            LoadLevelInfo(hierarchy_id);
        }
        else
        {
            StartCoroutine(GoToBattle(hierarchy_id));
        }
    }

    private void SetLevelInfo(DraBattleMenuLevelInfoObj info, MissionTable.BattleNameList battleNameList)
    {
     
        // The mission record is passed to the button to draw the mission marks.
        List<bool> missionClearRecord = MonoSingleton<DRAUserData>.Instance.BattleData.GetBattleMissionRecord(
            battleNameList.hierarchy_ID);
        
        List<Sprite> enemyIcon = new List<Sprite>();
        // The key text inside battle_Name is replaced by its localized string.
        string floorName = battleNameList.battle_Name.Replace("enter_dungeon_menu_floor", DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, "enter_dungeon_menu_floor"));
        // Shows at most three enemy icons; fewer when monsterIcon has fewer entries. Sprite IDs
        // are left-padded to three digits, so 7 becomes "007".
        for (int i = 0; i < 3; i++)
        {
            if (i < battleNameList.monsterIcon.Count)
            {
                var spriteID = DataConvertBase<EnemyDataManager>.Instance.GetEnemyByID(battleNameList.monsterIcon[i]).spriteID.ToString();
                string targetName = spriteID.PadLeft(3,'0');
                Sprite set = DataConvertBase<EnemyDataManager>.Instance.GetEnemySpriteBySpriteId(targetName);
                enemyIcon.Add(set);
            }
        }
        
        info.SetLevelInfo(floorName,enemyIcon,missionClearRecord);
        // The clear image shows only when HighestBattleLevel is greater than this level's ID.
        info.ClearImg.SetActive(MonoSingleton<DRAUserData>.Instance.BattleData.HighestBattleLevel > battleNameList.hierarchy_ID);
    }
    
    /// <summary>
    /// Uses only the first monsterIcon entry, which must exist. It fills the "&lt;monster&gt;"
    /// placeholder with the localized enemy name, takes the padded sprite ID for the icon, and
    /// shows the stored highest record.
    /// </summary>
    private void SetTougiInfo(DraBattleMenuTougiInfoObj info, MissionTable.BattleNameList battleNameList)
    {
        var missionDescription = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.EnemyName, DataConvertBase<EnemyDataManager>.Instance.GetEnemyByID(battleNameList.monsterIcon[0]).nameKey);
        string SetName = battleNameList.battle_Name.Replace("<monster>", missionDescription);
        var SpriteID = DataConvertBase<EnemyDataManager>.Instance.GetEnemyByID(battleNameList.monsterIcon[0]).spriteID.ToString();
        string targetName = SpriteID.PadLeft(3,'0');
        Sprite set = DataConvertBase<EnemyDataManager>.Instance.GetEnemySpriteBySpriteId(targetName);

        int tougiRecordCount = MonoSingleton<DRAUserData>.Instance.BattleData.GetTougiRecord(battleNameList.hierarchy_ID).Count;
        
        int Hightest = MonoSingleton<DRAUserData>.Instance.BattleData.GetHighestRecord(battleNameList.hierarchy_ID);
        info.SetTougiInfo(SetName, set, Hightest);
    }

    /// <summary>
    /// Runs one battle round trip. The confirm modal allows OK only when the party is non-empty.
    /// Tower levels (group below 21) get mission data; others get the team record and remember the
    /// previous highest score.
    /// </summary>
    private IEnumerator GoToBattle(int hierarchy_id)
    {
        MissionTable.BattleNameList battleList =
            DataConvertBase<MissionDataManager>.Instance.GetBattleNameList(hierarchy_id);

        BattleConfirmModalOption param = new BattleConfirmModalOption();
        param.hierarchy_id = hierarchy_id;
        param.OKBtnCouldClick = (MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty().Count > 0);
        param.LevelName = battleList.battle_Name;
        bool isTower = (battleList.hierarchy_Group_Id < 21);
        int oriTougiHighestScore = 0;
        if (isTower)
        {
            SetMissionData(ref param,hierarchy_id);
        }
        else
        {
            SetTeamRecordMessage(ref param);
            oriTougiHighestScore = MonoSingleton<DRAUserData>.Instance.BattleData.GetHighestRecord(hierarchy_id);
        }
        
        // The current Cancel action and selection are saved, and every SGPC event is cleared. The
        // shoulder buttons then change teams in a way that also updates the confirm modal. The
        // current selection must be a GameObject with a Button.
        Action oriCancelAction = SGPC.Cancel_ButtonDownAction;
        SGPC.lastSelect = SGPC.eventSystem.currentSelectedGameObject.GetComponent<Button>();
        SGPC.ClearSelectButton();
        SGPC.ClearAllEvent();

        SGPC.LS_ButtonAction = () =>
        {
            BattleConfirmModalChangeTeamAction(-1);
        };
        
        SGPC.RS_ButtonAction = () =>
        {
            BattleConfirmModalChangeTeamAction( 1);
        };
        
        AudioSystem.PlaySe("DRA_SE_009",false);

        // The menu stops taking input, but the party arrows ignore parent groups so they stay
        // usable while the modal is open.
        CanvasGroup.interactable = false;
        CanvasGroup.blocksRaycasts = false;
        
        PartyArrowCanvasGroup.ForEach(x =>
        {
            x.ignoreParentGroups = true;
        });
        
        bool battleWin = false;
        bool inBattle = false;
        // A true result starts the battle; false leaves inBattle false, so the waits below end
        // once the modal closes.
        yield return Browser.ShowModal<bool>("DraBattleConfirmModal",new ModalOption(){Param = param}).Then(res =>
        {
            inBattle = res;
            
            PartyArrowCanvasGroup.ForEach(x =>
            {
                x.ignoreParentGroups = false;
            });
            
            if (res)
            {
                SGPC.LockGamePadInput();
                BattleData battleData = new BattleData();
                // Uses wave 1's scene and enemies. The music depends on hierarchy_id % 20: levels
                // 20 and 40 get the first track name, and level 37 gets the second.
                battleData.BattleScene = DataConvertBase<MissionDataManager>.Instance.GetBattleScene(hierarchy_id,1);
                battleData.BattleWaveEnemyDatas = DataConvertBase<MissionDataManager>.Instance.GetBattleEnemyListByHierarchyID(hierarchy_id);
                battleData.EnemyDatas = battleData.BattleWaveEnemyDatas[1];
                battleData.hierarchyID = hierarchy_id;
                battleData.bgmName = hierarchy_id % 20 == 0 ? "V3_BGM_080" : "V3_BGM_079";
                if(battleList.hierarchy_Group_Id < 21){
                    // Only tower levels carry missions. Each mission entry is paired with the
                    // clear flag that SetMissionData put into the confirm data.
                    for (int i = 0; i < param.missionData.missionMessages.Count; i++)
                    {
                        battleData.MissionDatas.Add(battleList.missionList[i],param.missionData.missionMessages[i].clear);
                        battleData.havingMission = true;
                    }

                }

                battleData.BattleAllieDatas = MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty();
                battleData.canUseGiveUp = true;
                // The top-level UI animates out before the battle modal. When the battle resolves,
                // the result is stored, the UI plays back in, and inBattle is cleared to release
                // the wait below.
                GetComponent<SimplePlatformSubUiController>().AllTopLevelDoNormalOut(null,false);
                Browser.ShowModal<BattleResultData>("BattleModal",new ModalOption(){Param = battleData}).Then(r =>
                {
                    battleWin = r.IsBattleWin;
                    GetComponent<SimplePlatformSubUiController>().AllTopLevelPlay("fl_in");
                    inBattle = false;
                });
            }
        });
        // Waits first for the confirm modal to disappear, then for the battle to finish.
        yield return new WaitUntil((() => !Browser.ExistModal("DraBattleConfirmModal")));
        yield return new WaitUntil((() => !inBattle));
        
        // Restores the normal shoulder actions and the saved Cancel action, then refocuses the
        // button of the battled level.
        SettingBgm();
        InitializeSGPCButtonAction();
        SGPC.Cancel_ButtonDownAction = oriCancelAction;
        SGPC.BindDefaultButtonAndAutoSelect(lastSelectedInfoObj.Btn, 0f, true);

        
        // For non-tower levels, the animation plays only when the stored highest score went up
        // during this battle.
        if (!isTower)
        {
            if (oriTougiHighestScore < MonoSingleton<DRAUserData>.Instance.BattleData.GetHighestRecord(hierarchy_id))
            {
                yield return battleWinAnimation(battleList.hierarchy_Group_Id, hierarchy_id);
            }
        }
        else
        {
            // A tower win raises the highest level to hierarchy_id + 1. Only when the beaten level
            // was the previous frontier do the unlock animation and the checks run. Example: with
            // Highest 37, winning 37 animates, while winning 35 just rebuilds the list focused on
            // 35.
            if (battleWin)
            {
                int Highest = MonoSingleton<DRAUserData>.Instance.BattleData.HighestBattleLevel;
                MonoSingleton<DRAUserData>.Instance.BattleData.UpdateBattleHighestLevel(hierarchy_id + 1);
                if(hierarchy_id == Highest)
                {
                    yield return battleWinAnimation(battleList.hierarchy_Group_Id, hierarchy_id);
                    yield return CheckJinkiSoldStatus(hierarchy_id);
                }
                else
                {
                    LoadLevelInfo(battleList.hierarchy_Group_Id,hierarchy_id);
                }
                
            }
        }

        // After every round trip: the guide check runs, save data is stored, input unlocks after
        // 0.15 seconds, and the menu and arrows take raycasts again.
        SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraBattleMenu");
        SimpleSaveTextFile.StoreSaveData();

        SGPC.UnlockGamePadInput(0.15f);
        CanvasGroup.interactable = true;
        CanvasGroup.blocksRaycasts = true;
        
        PartyArrowCanvasGroup.ForEach(x =>
        {
            x.blocksRaycasts = true;
        });
    }

    /// <summary>
    /// Checks the five roles in order, waiting before each one until no YesNoDialogueModal is open,
    /// so dialogues from successive checks do not overlap.
    /// </summary>
    private IEnumerator CheckJinkiSoldStatus(int hierarchyID)
    {
        List<EnemyRole> pairEnemies = new List<EnemyRole>
        {
            EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_1_MONOKEMONO,
            EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_2_MONOKEMONO,
            EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_3_MONOKEMONO,
            EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_4_MONOKEMONO,
            EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_LAST_MONOKEMONO
        };
        
        foreach (var monokemono in pairEnemies)
        {
            yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
            yield return MonoSingleton<DRAUserData>.Instance.CheckIsJinkiUnlock(monokemono);
        }
    }
    
    /// <summary>
    /// Raises the highest level by one, then runs the win animation for the previous frontier level
    /// and its group, using lastSelectedInfoObj.
    /// </summary>
    public void DebugStartBattleWin()
    {
        int Highest = MonoSingleton<DRAUserData>.Instance.BattleData.HighestBattleLevel;
        int hierarchy_group_id = DataConvertBase<MissionDataManager>.Instance.GetBattleNameList(Highest).hierarchy_Group_Id;
            MonoSingleton<DRAUserData>.Instance.BattleData.UpdateBattleHighestLevel(MonoSingleton<DRAUserData>.Instance.BattleData.HighestBattleLevel + 1);
            StartCoroutine(battleWinAnimation(hierarchy_group_id,Highest));
    }

    /// <summary>
    /// Always plays the update animation on the selected button. Groups above 20 stop there. For
    /// the last level of a group (group ID × 10, such as 30 for group 3), the group list is shown
    /// again and unlock effects follow. Otherwise the entry before the selected one in infoObjList
    /// is unlocked, so the selected entry must not be first.
    /// </summary>
    IEnumerator battleWinAnimation(int hierarchy_Group_Id,int hierarchy_id)
    {
        yield return lastSelectedInfoObj.PlayUpdateInfoAnimate();
        if (hierarchy_Group_Id > 20)
        {
            yield break;
        }

        //期中塔等小關卡或大關卡戰鬥勝利後要執行的動作
        if (hierarchy_id == (hierarchy_Group_Id * 10))
        {
            openOriTabInfoList();
            yield return oriTabInfoObjList.Where(i => (i.IsLock == false)).First().PlayUpdateInfoAnimate();

            int next_hierarchy_group_id = hierarchy_Group_Id + 1;
            if (next_hierarchy_group_id > 20)
            {
                yield break;
            }

            // After groups 5, 10 and 15, the next group's tab is enabled with a flash, and its
            // group list replaces the current one. Reaching tab 3 also enables tab 5.
            if ((hierarchy_Group_Id % 5) == 0)
            {
                int activeTabID = DataConvertBase<MissionDataManager>.Instance
                    .GetLevelGroupNameData(next_hierarchy_group_id).tab_Id;
                DeselectUnfocusedTabs(activeTabID);
                
                Tabs[activeTabID - 1].enabled = true;
                TabUiPlayable[activeTabID - 1].Play("fl_flash_in");
                if (activeTabID == 3)
                {
                    Tabs[4].enabled = true;
                    TabUiPlayable[4].Play("fl_flash_in");
                }
                if(!GameSetting.IsTouchMode)
                {
                    SGPC.BindDefaultButtonAndAutoSelect(Tabs[activeTabID - 1], 0f, true);
                }

                LastSelectTab = Tabs[activeTabID - 1];
                LastSelectTabId = activeTabID;
                LoadTabInfo(activeTabID);
            }
            else
            {
                // Otherwise the last group still marked locked, as flagged when the list was
                // built, plays its unlock animation and gets focus.
                DraBattleMenuInfoObj nextGroup = oriTabInfoObjList.Where(i => (i.IsLock == true)).Last();
                yield return nextGroup.PlayUnLockInfoAnimate();
                SGPC.BindDefaultButtonAndAutoSelect(nextGroup.Btn, 0f, true);
            }
        }
        else
        {
            DraBattleMenuInfoObj smaller = infoObjList[infoObjList.IndexOf(lastSelectedInfoObj) - 1];
            yield return smaller.PlayUnLockInfoAnimate();
            SGPC.BindDefaultButtonAndAutoSelect(smaller.Btn, 0f, true);
        }
    }

    /// <summary>
    /// Destroys the level buttons and shows the hidden group buttons again, replaying the lock or
    /// idle animation from each one's IsLock.
    /// </summary>
    private void openOriTabInfoList()
    {
        LevelInfoObjPool.DestroyAll();
        TougiInfoObjPool.DestroyAll();

        for (int i = 0; i < oriTabInfoObjList.Count; i++)
        {
            oriTabInfoObjList[i].gameObject.SetActive(true);
            oriTabInfoObjList[i].UiPlayable.Play(oriTabInfoObjList[i].IsLock ? "fl_lock" : "fl_wait");
        }
    }
    
    /// <summary>
    /// Builds tower confirm data. It reads exactly three missions, so missionList and the mission
    /// record need at least three entries. A non-zero mission_Pow fills "&lt;mission_pow&gt;".
    /// </summary>
    public void SetMissionData(ref BattleConfirmModalOption param,int hierarchy_id)
    {
        MissionTable.BattleNameList battleList =
            DataConvertBase<MissionDataManager>.Instance.GetBattleNameList(hierarchy_id);
        param.confirmModalType = ConfirmModalType.Tower;
        param.missionData = new LevelMissionData();
        param.missionData.missionMessages = new List<MissionMessage>();
        for (int i = 0; i < 3; i++)
        {
            string messageText = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, battleList.missionList[i].mission_Description);
            if (battleList.missionList[i].mission_Pow != 0)
            {
                messageText = messageText.Replace("<mission_pow>",battleList.missionList[i].mission_Pow.ToString());
            }
            param.missionData.missionMessages.Add(new MissionMessage
            {
                clear = MonoSingleton<DRAUserData>.Instance.BattleData.GetBattleMissionRecord(hierarchy_id)[i],
                missionText = messageText
            });
        }
        
        // Collects the element IDs of every key in the fallen-rate dictionaries across all waves
        // and enemies, removing duplicates, for the item message.
        var enemyLists = DataConvertBase<MissionDataManager>.Instance.GetBattleEnemyListByHierarchyID(hierarchy_id);
        var battleEnemys = enemyLists.Values.ToList();
        List<int> countedEnemyIDs = battleEnemys
            .SelectMany(enemy => enemy)
            .SelectMany(enemyList => enemyList.ElementFallenRateDictionary)
            .Select(kv => DataConvertBase<ElementDataManager>.Instance.GetElementByID(kv.Key).element_ID)
            .Distinct()
            .ToList();

        param.missionData.SetItemMessage(countedEnemyIDs);
    }
    
    /// <summary>
    /// Non-tower confirm data carries the team record of param.hierarchy_id, so hierarchy_id must
    /// already be set.
    /// </summary>
    private void SetTeamRecordMessage(ref BattleConfirmModalOption param)
    {
        param.confirmModalType = ConfirmModalType.Tougi;
        param.tougiTeamRecord = MonoSingleton<DRAUserData>.Instance.BattleData.GetTougiRecord(param.hierarchy_id);
    }

    /// <summary>
    /// Saves the menu record before leaving for the party page.
    /// </summary>
    public void OnClickGroupUpTeam()
    {
        AudioSystem.PlaySe("V3_SE_001");
        SaveMenuRecord();
        StartCoroutine(showPartyModal());
    }

    /// <summary>
    /// When the party page's promise resolves, the music, the header party and the gamepad input
    /// are restored. The menu stays invisible and stops taking raycasts while the page exists, then
    /// reappears, and save data is stored.
    /// </summary>
    IEnumerator showPartyModal()
    {
        SGPC.LockGamePadInput();
        yield return Browser.FadeOut(1f, null);
        yield return Browser.ShowModal<bool>("DraBattlePartyPage").Then(res =>{
            SettingBgm();
            var listTemp = MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty();
            ShowTeam(listTemp);
            SGPC.UnlockGamePadInput(0.15f);
        });
        GetComponent<CanvasGroup>().alpha = 0;
        CanvasGroup.blocksRaycasts = false;
        yield return new WaitUntil((() => !Browser.ExistModal("DraBattlePartyPage")));
        CanvasGroup.blocksRaycasts = true;
        GetComponent<CanvasGroup>().alpha = 1;
        SimpleSaveTextFile.StoreSaveData();
    }

    /// <summary>
    /// Saves the menu record before leaving for the create page.
    /// </summary>
    public void OnClickCreate()
    {
        AudioSystem.PlaySe("V3_SE_001");
        SaveMenuRecord();
        StartCoroutine(showCreateModal());
    }
    
    /// <summary>
    /// Locks gamepad input and blocks raycasts until the help modal's promise resolves; only
    /// raycasts are restored here.
    /// </summary>
    public void OnClickHelp()
    {
        SGPC.LockGamePadInput();
        AudioSystem.PlaySe("V3_SE_001");
        CanvasGroup.blocksRaycasts = false;
        Browser.FadeOut(1f, null).Then(() =>
        {
            Browser.ShowModal("HelpBattle?LastSelect=-1").Then(r =>
            {
                CanvasGroup.blocksRaycasts = true;
            });
        });
    }

    /// <summary>
    /// Same hide-and-wait pattern as the party page, but it also disables interactable, runs the
    /// guide check, and only then unlocks input.
    /// </summary>
    IEnumerator showCreateModal()
    {
        var canvasGroup = GetComponent<CanvasGroup>();
        SGPC.LockGamePadInput();
        yield return Browser.FadeOut(1f, null);
        yield return Browser.ShowModal("DraBattleCreatePage");
        canvasGroup.blocksRaycasts = canvasGroup.interactable = false;
        canvasGroup.alpha = 0;
        yield return new WaitUntil((() => !Browser.ExistModal("DraBattleCreatePage")));
        SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraBattleMenu");
        SettingBgm();
        canvasGroup.alpha = 1;
        canvasGroup.blocksRaycasts = canvasGroup.interactable = true;
        SGPC.UnlockGamePadInput(0.15f);
    }


    /// <summary>
    /// While a confirm modal is open, arrow clicks go through the version that also updates that
    /// modal.
    /// </summary>
    public void OnPartyArrowBtnClick(int teamOffset)
    {
        if (Browser.ExistModal("DraBattleConfirmModal"))//如果當下有確認modal的時候點擊切換要調整角色操作會受到影響，需要進行處理
        {
            BattleConfirmModalChangeTeamAction(teamOffset);
        }
        else
        {
            ChangeTeam(teamOffset);
        }
    }

    /// <summary>
    /// After the team changes, start is enabled only if the new party has members. If start was
    /// selected and the party is now empty, selection moves to cancel before start is disabled.
    /// </summary>
    private void BattleConfirmModalChangeTeamAction(int teamOffset)
    {
        ChangeTeam(teamOffset);
        

        if (Browser.ExistModal("DraBattleConfirmModal"))
        {
            DraBattleConfirmModal scriptRef = FindObjectOfType<DraBattleConfirmModal>();
            //根據當下隊伍是否有人物關閉或開啟戰鬥開啟的功能
            bool haveCharacter = MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty().Count > 0;

            if (scriptRef.IsBattleStartBtnSelected && !haveCharacter)
            {
                Debug.Log("change bind btn");
                scriptRef.SGPC.BindDefaultButtonAndAutoSelect(scriptRef.BattleCancelBtn);
            }
            
            scriptRef.SetStartBtnInteractable(haveCharacter);
            scriptRef.ResetTowerInfoButtonNavigation();
        }
    }

    /// <summary>
    /// movePage is the page offset given to GetNextParty; the shoulder actions pass -1 and 1.
    /// </summary>
    public void ChangeTeam(int movePage)
    {
        var nariTeam = MonoSingleton<DRAUserData>.Instance.BattleData.GetNextParty(movePage);
        AudioSystem.PlaySe("DRA_SE_005");
        ShowTeam(nariTeam);
    }

    /// <summary>
    /// The page label is "PARTY" followed by LastTeamPage, and the battle value is computed from
    /// the given party.
    /// </summary>
    private void ShowTeam(List<DRAUserData.CharacterIkuseiData> party)
    {
        string teamPageText = "base_camp_party" + MonoSingleton<DRAUserData>.Instance.BattleData.LastTeamPage;
        teamPageText = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, teamPageText);
        TeamPage.text = $"PARTY{MonoSingleton<DRAUserData>.Instance.BattleData.LastTeamPage}";
        
        BattleValue.text = MonoSingleton<DRAUserData>.Instance.BattleData.GetBattleValue(party).ToString();
        SetTeamMember(party);
    }
    
    /// <summary>
    /// Fills four slots. Slots past the party size get no texture, zero alpha and the None
    /// background. Sprite IDs are padded to three digits, and ID "116" with rarity U loads "117"
    /// instead. Inclination types not matched keep the previous background sprite.
    /// </summary>
    private void SetTeamMember(List<DRAUserData.CharacterIkuseiData> party)
    {
        for (int i = 0; i < 4; i++)
        {
            if (i >= party.Count)
            {
                TeamMember[i].texture = null;
                TeamMember[i].color = new Color(TeamMember[i].color.r, TeamMember[i].color.g, TeamMember[i].color.b, 0);
                TeamMemberBG[i].sprite = TeamMemberBG_None;
            }
            else
            {
                CharacterGrothTable.CharacterList targetIkusei = party[i].CharacterInfo;
                string targetName = targetIkusei.SpriteId.PadLeft(3,'0');
                if (targetName == "116" && targetIkusei.CardRarity == CardRarity.IKUSEI_CARD_RARITY_U)
                {
                    targetName = "117";
                }
                TeamMember[i].texture = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(targetName);
                TeamMember[i].color = new Color(TeamMember[i].color.r, TeamMember[i].color.g, TeamMember[i].color.b, 1);
                switch (targetIkusei.InclinationType)
                {
                    case InclinationType.Sports:
                        TeamMemberBG[i].sprite = TeamMemberBG_Sport;
                        break;
                    case InclinationType.Intelligence:
                        TeamMemberBG[i].sprite = TeamMemberBG_Int;
                        break;
                    case InclinationType.Variety:
                        TeamMemberBG[i].sprite = TeamMemberBG_Var;
                        break;
                }
            }
        }
    }

    public void DebugSetMissionClear(int missionIndex)
    {
        // For any other index, the call is forwarded only when the selected button is a level
        // button; otherwise it does nothing.
        if (missionIndex == 3 /*是關卡選單 要刷新該層所有關卡*/)
        {
            ClickTab(LastSelectTabId,Last_focus_hierarchy_group_id);
        }
        else
        {
            DraBattleMenuLevelInfoObj levelInfo = lastSelectedInfoObj as DraBattleMenuLevelInfoObj;
            levelInfo?.DebugSetMissionClear(missionIndex);
        }
    }

    /// <summary>
    /// Logs the object's parent name, so o must have a parent transform.
    /// </summary>
    public void OpenObject(GameObject o)
    {
        Debug.Log("open : " + o.transform.parent.name);
        o.SetActive(true);
    }
    
    public void CloseObject(GameObject o)
    {
        Debug.Log("close : " + o.transform.parent.name);
        o.SetActive(false);
    }

    /// <summary>
    /// Small helpers for UI events that recolor a text.
    /// </summary>
    public void SetTextBlack(TextMeshProUGUI text)
    {
        text.SetColor(Color.black);
    }
    
    public void SetTextWhite(TextMeshProUGUI text)
    {
        text.SetColor(Color.white);
    }
}
