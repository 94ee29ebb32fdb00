/*
 * Confirmation and result modal for tower battles, tournament (Tougi) rankings and mission checks.
 * OnActivateWidget copies the BattleConfirmModalOption and branches on ConfirmModalType. Each
 * branch shows either battleConfirmInfo or tougiConfirmInfo through a coroutine. It then links the
 * list buttons to the bottom buttons for gamepad navigation and fills the title and coin display
 * from MissionDataManager. Gamepad input through SGPC is locked while animated steps or nested
 * reward modals run, and unlocked afterwards. Every close path goes through DoClose, which sets
 * ModalResult and closes after the fl_out animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.UI;
using Sirenix.OdinInspector;
using TMPro;
using System.Collections;
using Cysharp.Text;
using UnityEngine.EventSystems;

public class DraBattleConfirmModal : Modal
{
    public TougiConfirmInfo tougiConfirmInfo;
    public BattleConfirmInfo battleConfirmInfo;

    public TextMeshProUGUI LevelName;
    public TextMeshProUGUI Title;
    public Button BattleStartBtn;
    public Button BattleResultOKBtn;
    public Button BattleCancelBtn;
    public GameObject CancelBtn;
    public GameObject Dialogue;
    public SimpleGamePadCatcher SGPC;
    public UIPlayable ContainerUiPlayable;
    public Sprite[] CoinTypeIcon;
    public Image CoinIcon;
    public TextMeshProUGUI CoinCount;
    /// <summary>
    /// Read by SetStartBtnInteractable to choose between the focused and the plain wait animation
    /// for the start button; it is set from outside through SetIsBattleStartBtnSelected.
    /// </summary>
    public bool IsBattleStartBtnSelected = false;

    /// <summary>
    /// Guards ReSetStartBtnSelectUpBtn so its navigation rebuild runs once per modal instance;
    /// nothing in this class sets it back to false.
    /// </summary>
    private bool resetStartBtnSelectUpNavigation = false;

    /// <summary>
    /// Kept from the option so SettingSGPCAction and ReSetStartBtnSelectUpBtn can branch on the
    /// type after activation.
    /// </summary>
    private ConfirmModalType modalType;

    public override void OnActivateWidget(ModalOption Option)
    {
        {
            ModalResult = false;
            // Copies the incoming option into a fresh instance. Set only takes missionData,
            // tougiTeamRecord and insertTougiRecord when they are non-null, so otherwise those
            // fields keep their defaults.
            BattleConfirmModalOption command = new BattleConfirmModalOption();
            command.Set(Option.Param as BattleConfirmModalOption);
            //item info button highlight
            SetItemInfoHighlightColor();
            // Must run before SettingSGPCAction and SetButtonNavigation, because both read
            // BattleStartBtn.interactable to decide whether focus goes to the start button or the
            // cancel button.
            SetStartBtnInteractable(command.OKBtnCouldClick);
            //DialoguePos
        Dialogue.GetComponent<RectTransform>().SetLocalPositonY(GameSetting.IsTouchMode ? -146f : 0f);
            List<Button> buttons = null;
            modalType = command.confirmModalType;

            // Relies on modalType having been assigned on the line above.
            SettingSGPCAction();
            switch (command.confirmModalType)
            {
                case ConfirmModalType.Tower:
                    // The coroutines continue after this method returns, so the navigation, coin
                    // display and title below are applied before their animated content finishes.
                    StartCoroutine(ShowTowerLevelInfo(command));
                    buttons = battleConfirmInfo.ItemButtonList;
                    break;

                case ConfirmModalType.Tougi:
                    StartCoroutine(ShowTougiInfo(command.tougiTeamRecord));
                    buttons = tougiConfirmInfo.infoList.Select((i) => { return i.GetComponent<Button>(); }).ToList();
                    break;

                case ConfirmModalType.TowerResult:
                    ShowBattleResultBtn();
                    // TowerResult keeps the OK button disabled and gamepad input locked until
                    // ShowTowerLevelInfo has played the mission animation and any reward modal.
                    BattleResultOKBtn.interactable = false;
                    
                    SGPC.LockGamePadInput();
                    //DialoguePos
                    Dialogue.GetComponent<RectTransform>().SetLocalPositonY(GameSetting.IsTouchMode ? -71f : 0f);
                    StartCoroutine(ShowTowerLevelInfo(command, true));
                    buttons = battleConfirmInfo.ItemButtonList;
                    break;

                case ConfirmModalType.TougiResult:
                    ShowBattleResultBtn();
                    //DialoguePos
                    Dialogue.GetComponent<RectTransform>().SetLocalPositonY(GameSetting.IsTouchMode ? -71f : 0f);

                    // Passes the new record so that ShowTougiInfo animates its insertion into the
                    // ranking.
                    StartCoroutine(ShowTougiInfo(command.tougiTeamRecord, command.insertTougiRecord));
                    buttons = tougiConfirmInfo.infoList.Select((i) => { return i.GetComponent<Button>(); }).ToList();
                    break;

                case ConfirmModalType.CheckMission:
                    //DialoguePos
                    Dialogue.GetComponent<RectTransform>().SetLocalPositonY(GameSetting.IsTouchMode ? -71f : 0f);
                    ShowBattleResultBtn();
                    StartCoroutine(ShowCheckMission(command));
                    buttons = battleConfirmInfo.ItemButtonList;
                    break;
            }
            

            // upToTop links the first list button to the bottom buttons; later refreshes pass
            // false and link the last one instead.
            SetButtonNavigation(command.confirmModalType, buttons, true);
            SetCoinIcon(command.hierarchy_id);


            string title = "";
            // Names containing the floor key get only that key replaced by its localized text from
            // OutGameAll. Any other name has <monster> replaced by the localized enemy name of the
            // first ID in monsterIcon.
            if (DataConvertBase<MissionDataManager>.Instance.GetBattleNameList(command.hierarchy_id).battle_Name.Contains("enter_dungeon_menu_floor"))
            {
                title = DataConvertBase<MissionDataManager>.Instance.GetBattleNameList(command.hierarchy_id).battle_Name.Replace("enter_dungeon_menu_floor", DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, "enter_dungeon_menu_floor"));
            }
            else
            {
                var battlename = DataConvertBase<MissionDataManager>.Instance.GetBattleNameList(command.hierarchy_id);
                var monsterName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.EnemyName, DataConvertBase<EnemyDataManager>.Instance.GetEnemyByID(battlename.monsterIcon[0]).nameKey);
                title = battlename.battle_Name.Replace("<monster>", monsterName);
            }
            LevelName.text = title;
        }
    }

    private void SetItemInfoHighlightColor()
    {
        // Only in touch mode without hover, the info buttons get their highlighted color set to
        // their normal color, so highlighting shows no visible change.
        if (GameSetting.IsTouchMode && GameSetting.IsUsingHover == false)
        {
            var tougiInfoBtn = tougiConfirmInfo.infoObj.GetComponent<Button>();
            ResetHighlightColor(tougiInfoBtn);
            var missionInfoBtn = battleConfirmInfo.ItemInfo.GetComponent<Button>();
            ResetHighlightColor(missionInfoBtn);
        }
    }

    private void ResetHighlightColor(Button infoBtn)
    {
        // ColorBlock is a struct, so the copy is edited and then assigned back; editing
        // infoBtn.colors in place would not change the button.
        var colorBlock = infoBtn.colors;
        colorBlock.highlightedColor = colorBlock.normalColor;
        infoBtn.colors = colorBlock;
    }

    public void SetStartBtnInteractable(bool interactable)
    {
        BattleStartBtn.interactable = interactable;

        var BattleStartBtnAnimation = BattleStartBtn.GetComponent<UIPlayable>();
        // Navigation is also a struct; the copy is edited in both branches and written back at the
        // end.
        Navigation BattleCancelBtnNavigation = BattleCancelBtn.navigation;
        if (!BattleStartBtn.interactable)
        {
            BattleStartBtnAnimation.Play("fl_disable");
            // A disabled start button is removed as the cancel button's right neighbour, so the
            // gamepad cannot move onto it.
            BattleCancelBtnNavigation.selectOnRight = null;
        }
        else
        {
            //第1隊、第2隊の場合はフォーカスをONに設定
            if (IsBattleStartBtnSelected == true)
            {
                BattleStartBtnAnimation.Play("fl_wait_on");
            }
            else
            {
                BattleStartBtnAnimation.Play("fl_wait");
            }
            BattleCancelBtnNavigation.selectOnRight = BattleStartBtn;
        }
        BattleCancelBtn.navigation = BattleCancelBtnNavigation;
    }

    private void SettingSGPCAction()
    {
        // For TougiResult no default button is bound here; ShowTougiInfo binds either the inserted
        // record or the OK button later.
        if(modalType != ConfirmModalType.TougiResult)
        SGPC.BindDefaultButtonAndAutoSelect(BattleStartBtn.interactable ? BattleStartBtn : BattleCancelBtn,0,false);
        
        // Cancel is bound to CloseModal for every type, including the result views.
        SGPC.Cancel_ButtonDownAction = () =>
        {
            CloseModal();
        };
    }

    //未到達・突破報酬
    private IEnumerator ShowTowerLevelInfo(BattleConfirmModalOption option, bool animationShow = false)
    {
        Title.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, "base_camp_mission");
        SetBGMAndPlaySE(option.confirmModalType);
        tougiConfirmInfo.gameObject.SetActive(false);
        battleConfirmInfo.gameObject.SetActive(true);
        LevelMissionData missionData = option.missionData;

        // Waits for the mission list to finish, animated or not, before checking rewards.
        yield return battleConfirmInfo.SetMissionInfo(missionData, animationShow);
        // The coin reward is granted once per hierarchy_id, and only when it is not yet in
        // GotRewardLevel, every mission is cleared and this is a TowerResult. The level is
        // recorded before the reward modal is shown.
        if (!MonoSingleton<DRAUserData>.Instance.BattleData.GotRewardLevel.Contains(option.hierarchy_id))
        {
            if (option.missionData.missionMessages.Where((mission) => mission.clear == false).Count() == 0)
            {
                if (option.confirmModalType == ConfirmModalType.TowerResult)
                {
                    MonoSingleton<DRAUserData>.Instance.BattleData.UpdateGotRewardLevel(option.hierarchy_id);
                    yield return ShowCoinRewardModal(option.hierarchy_id);
                }
            }
        }

        // Focus moves to OK after 0.1 s, the button is enabled, and input returns after 0.15 s,
        // undoing the lock set in OnActivateWidget.
        if (option.confirmModalType == ConfirmModalType.TowerResult)
        {
            //フォーカス設定
            SGPC.BindDefaultButtonAndAutoSelect(BattleResultOKBtn, 0.1f);
            BattleResultOKBtn.interactable = true;
            SGPC.UnlockGamePadInput(0.15f);
        }
    }

    //チェックボード
    private IEnumerator ShowCheckMission(BattleConfirmModalOption option)
    {
        Title.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, "base_camp_mission");
        tougiConfirmInfo.gameObject.SetActive(false);
        battleConfirmInfo.gameObject.SetActive(true);

        LevelMissionData missionData = option.missionData;

        // The mission check shows the list without animation and never locks input.
        yield return battleConfirmInfo.SetMissionInfo(missionData, false);
        //フォーカス設定
        SGPC.BindDefaultButtonAndAutoSelect(BattleResultOKBtn, 0.1f);
    }

    private void SetBGMAndPlaySE(ConfirmModalType confirmModalType)
    {
        // Only a tower result switches the music and plays a sound; every other type keeps the
        // current audio.
        if (confirmModalType == ConfirmModalType.TowerResult)
        {
            AudioSystem.SwitchBgm("V3_BGM_082", true);
            AudioSystem.PlaySe("V3_SE_226");
        }
    }

    private void SetButtonNavigation(ConfirmModalType confirmModalType ,List<Button> itemBtnList, bool upToTop = false)
    {
        // An empty list leaves all navigation untouched.
        if (itemBtnList.Count < 1)
        {
            return;
        }

        // Links the list buttons to each other vertically first; the edits below only touch the
        // chosen end button and the bottom buttons.
        ListButtonNavigationSetter.SettingVerticalNavigation(itemBtnList);

        Button toFocusBtnInList = upToTop ? itemBtnList.First() : itemBtnList.Last();
        Navigation itemNavigation = toFocusBtnInList.navigation;
        Button OkOrStartBtn;
        // Result and mission views link the chosen list button and the OK button in both
        // directions.
        if (confirmModalType == ConfirmModalType.TowerResult || confirmModalType == ConfirmModalType.TougiResult || confirmModalType == ConfirmModalType.CheckMission)
        {
            OkOrStartBtn = BattleResultOKBtn;
            Navigation resultNavigation = BattleResultOKBtn.navigation;
            resultNavigation.selectOnUp = toFocusBtnInList;
            BattleResultOKBtn.navigation = resultNavigation;
        }
        else
        {
            // The down target is the start button while it is enabled, otherwise the cancel
            // button; both bottom buttons point up to the same list button.
            OkOrStartBtn = BattleStartBtn.interactable ? BattleStartBtn : BattleCancelBtn;
            Navigation startNavigation = BattleStartBtn.navigation;
            Navigation cancelNavigation = BattleCancelBtn.navigation;
            startNavigation.selectOnUp = cancelNavigation.selectOnUp = toFocusBtnInList;
            BattleStartBtn.navigation = startNavigation;
            BattleCancelBtn.navigation = cancelNavigation;
        }

        itemNavigation.selectOnDown = OkOrStartBtn;
        toFocusBtnInList.navigation = itemNavigation;

    }

    /// <summary>
    /// Relinks using the last item button of the tower list rather than the first.
    /// </summary>
    public void ResetTowerInfoButtonNavigation()
    {
        SetButtonNavigation(ConfirmModalType.Tower, battleConfirmInfo.ItemButtonList);
    }

    private void SetCoinIcon(int hierarchy_id = -1)
    {
        var battlename = DataConvertBase<MissionDataManager>.Instance.GetBattleNameList(hierarchy_id);
        // Hides the coin display and returns when there is no battle entry.
        if (battlename == null)
        {
            CoinIcon.gameObject.SetActive(false);
            CoinCount.gameObject.SetActive(false);
            return;
        }
        // Maps the coin type to a slot in CoinTypeIcon: Monomi 0, GoldMonokuma 1, Monokuma 2. Any
        // other type falls back to slot 0, so the array needs at least three sprites.
        int spriteArray = 0;
        switch (battlename.coinType)
        {
            case CoinType.Monokuma:
                spriteArray = 2;
                break;
            case CoinType.GoldMonokuma:
                spriteArray = 1;
                break;
            case CoinType.Monomi:
                spriteArray = 0;
                break;
        }
        CoinIcon.sprite = CoinTypeIcon[spriteArray];
        // Shows the medal count with an x prefix; for example, 3 becomes x3.
        CoinCount.text = "x" + battlename.medalNum;
    }

    //闘技大会
    private IEnumerator ShowTougiInfo(List<TougiRecordData> data, TougiRecordData insertScore = null)
    {
        // Runs synchronously up to its first yield, which is before SetCoinIcon in
        // OnActivateWidget. SetCoinIcon only changes the sprite and text, so the coin display
        // stays hidden.
        battleConfirmInfo.gameObject.SetActive(false);
        tougiConfirmInfo.gameObject.SetActive(true);
        CoinIcon.gameObject.SetActive(false);
        CoinCount.gameObject.SetActive(false);
        Title.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, "base_camp_ranking");

        tougiConfirmInfo.SetTeamRecordData(data);

        if(insertScore != null)
        {

            // Shows the existing ranking for half a second before inserting the new record.
            yield return new WaitForSeconds(0.5f);

           
            var newBtn = tougiConfirmInfo.InsertTeamRecord(insertScore);
            //フォーカス設定
            SGPC.UnlockGamePadInput(0.15f);
            // Focus goes to the inserted record's button when InsertTeamRecord returns one.
            if (newBtn != null)
                SGPC.BindDefaultButtonAndAutoSelect(newBtn, 0f, false);

            // One second later the OK button is enabled, the list is recounted, and it is relinked
            // to OK because the insertion changed its buttons.
            yield return new WaitForSeconds(1f);
            BattleResultOKBtn.interactable = true;

            tougiConfirmInfo.CheckCount();
            SetButtonNavigation(ConfirmModalType.TougiResult, tougiConfirmInfo.infoList.Select((i) => { return i.GetComponent<Button>(); }).ToList());

            //なければリザルトボタンをデフォルトに
            if (newBtn == null)
                SGPC.BindDefaultButtonAndAutoSelect(BattleResultOKBtn, 0f, false);


        }
        // Also reached when there is no new record, so any lock still held is released.
        if (SGPC.IsOnLockInput)
        {
            SGPC.UnlockGamePadInput(0.15f);
        }
    }
    
    private void ShowBattleResultBtn()
    {
        // Result views replace the cancel and start buttons with a single enabled OK button;
        // TowerResult disables it again right after.
        CancelBtn.SetActive(false);
        BattleStartBtn.gameObject.SetActive(false);
        BattleResultOKBtn.gameObject.SetActive(true);
        BattleResultOKBtn.interactable = true;
    }

    //threeMission CoinGuide
    private IEnumerator ShowCoinRewardModal(int hierarchy_id)
    {
        ModalOption option = new ModalOption();
        TrophyAndCoinRewardModalOption param = new TrophyAndCoinRewardModalOption();

        var battlename = DataConvertBase<MissionDataManager>.Instance.GetBattleNameList(hierarchy_id);
        param.SetRewardCount(battlename.coinType, battlename.medalNum);
        param.showTrophy = false;
        param.showGET = true;

        option.Param = param;

        // Input stays locked while the reward modal is shown and until it is no longer present,
        // then returns after 0.15 s.
        SGPC.LockGamePadInput();
        yield return Browser.ShowModal<bool>("TrophyAndCoinRewardModal", option);
        yield return new WaitUntil(() => { return !Browser.ExistModal("TrophyAndCoinRewardModal"); });
        SGPC.UnlockGamePadInput(0.15f);
    }

    public void CloseModal()
    {
        //SE
        AudioSystem.PlaySe("V3_SE_004");
        DoClose(false);
    }

    /// <summary>
    /// Starting a battle and acknowledging a result both report true to the caller.
    /// </summary>
    public void StartBattle()
    {
        DoClose(true);
    }

    public void BattleResultBtnClick()
    {
        DoClose(true);
    }

    public void DoClose(bool result)
    {
        // Input is locked and the selection cleared first, so no button can fire again during
        // fl_out; Close runs when that animation calls back.
        SGPC.LockGamePadInputAndClearSelect();
        ModalResult = result;
        ContainerUiPlayable.Play("fl_out", new UnityAction(() => { Close(); }));
    }

    public void SetIsBattleStartBtnSelected(bool selected)
    {
        IsBattleStartBtnSelected = selected;
    }

    public void ReSetStartBtnSelectUpBtn() //第1隊、第2隊がセレクトされいるかどうかで、開始ボタンの上の挙動を切り替えるためのメソッド
    {
        //flagなし呼出し、return
        if (resetStartBtnSelectUpNavigation == true)
        {
            return;
        }
        resetStartBtnSelectUpNavigation = true;

        // Tower-style types relink the item list and the tournament types relink the ranking
        // entries; both pass upToTop as false, which links the last entry.
        if (modalType == ConfirmModalType.Tower || modalType == ConfirmModalType.TowerResult || modalType == ConfirmModalType.CheckMission)
        {
            SetButtonNavigation(modalType, this.battleConfirmInfo.ItemButtonList);
            return;
        }

        SetButtonNavigation(modalType, tougiConfirmInfo.infoList.Select(i => i.GetComponent<Button>()).ToList());
        
    }

    /// <summary>
    /// 選択SE再生
    /// </summary>
    public void OnButtonSelect()
    {
        if(GameSetting.IsTouchMode == false) AudioSystem.Common_SelectSe();
    }


    /// <summary>
    /// 勇者の探索を開始するボタン
    /// </summary>
    public void OnStartBattleButtonClick()
    {
        //DraBattleMenu の PartyArrowCanvasGroup の blocksRaycasts を無効にする
        DraBattleMenu.Instance.PartyArrowCanvasGroup.ForEach(x => x.blocksRaycasts = false);
    }
}

/// <summary>
/// Data carrier passed as Option.Param. Its Set method copies another instance but keeps the
/// current list and record fields wherever the source's are null.
/// </summary>
public class BattleConfirmModalOption
{
    public bool OKBtnCouldClick = false;
    public string LevelName;
    public ConfirmModalType confirmModalType;
    public LevelMissionData missionData;
    public List<TougiRecordData> tougiTeamRecord = null;
    public TougiRecordData insertTougiRecord = null;
    public int hierarchy_id;

    public void Set(BattleConfirmModalOption newValue)
    {
        confirmModalType = newValue.confirmModalType;
        if(newValue.missionData != null) {
            missionData = newValue.missionData;
        }
        if (newValue.tougiTeamRecord != null)
        {
            tougiTeamRecord = newValue.tougiTeamRecord;
        }
        OKBtnCouldClick = newValue.OKBtnCouldClick;
        hierarchy_id = newValue.hierarchy_id;
        if (newValue.insertTougiRecord != null)
        {
            insertTougiRecord = newValue.insertTougiRecord;
        }
    }
}

public class LevelMissionData
{
    public List<MissionMessage> missionMessages;
    public List<KeyValuePair<string, int>> ItemNameIconIndex;
    /// <summary>
    /// Rebuilds ItemNameIconIndex from scratch and sorts items in place, which changes the caller's
    /// list order. Item IDs 171, 172 and 173 get icon indices 1, 2 and 3; every other ID gets 0.
    /// </summary>
    public void SetItemMessage(List<int> items)
    {
        ItemNameIconIndex = new List<KeyValuePair<string, int>>();
        // An empty input leaves an empty list, not null.
        if (items.Count == 0) return;
        items.Sort();
        foreach (var itemID in items)
        {
            String itemName = DataConvertBase<ElementDataManager>.Instance.GetElementByID(itemID).ElementName;
            int index = 0;
            switch (itemID)
            {
                case 171:
                    index = 1;
                    break;
                case 172:
                    index = 2;
                    break;
                case 173:
                    index = 3;
                    break;
            }
            ItemNameIconIndex.Add(new KeyValuePair<string, int>(itemName, index));
        }
    }
}

public class MissionMessage
{
    public MissionMessage()
    {
        oriClear = clear;
    }
    public bool clear;
    public bool oriClear;
    public string missionText;
}
public class TougiRecordData
{
    public int HierarchyId;
    public int Score;
    public int BattleValue;
    public List<int> TeamMemberId;
}
