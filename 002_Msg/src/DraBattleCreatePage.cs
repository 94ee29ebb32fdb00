/*
 * Equipment creation screen. Tabs filter the battle-equipment catalogue by type, and a coroutine
 * fills the left list with rows unlocked by the player's highest battle level. Picking a row lists
 * its required materials on the right, and the create button is enabled only when every
 * requirement is met. Creating asks for confirmation, spends the materials, adds the item to the
 * bag, records its ID in a created-equipment file and saves after a success dialog.
 * PickedEquipmentInfo, CanBeCreated and the pooled rows are shared by these steps, and every tab
 * change clears the pick and rebuilds both lists.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DraBattleCreatePage : Modal
{
    [Header("右側")] public Button CreateBtn;
    public UIPlayable CreateBtnUIPlayable;
    public PoolBehaviour elementListInfo;

    [Header("左側")] public PoolBehaviour equipmentListInfo;
    public UIPlayable[] TabButton;
    public TextMeshProUGUI equipmentDescription;
    public Scrollbar EquipmentScrollbar;
    /// <summary>
    /// Currently highlighted row; set back to null on every tab change, which makes
    /// RenderNeedElement report that nothing can be created.
    /// </summary>
    private DraBattleCreateEquipmentInfo PickedEquipmentInfo;

    [Header("その他")] public SimpleGamePadCatcher SGPC;
    public CanvasGroup CanvasGroup;

    /// <summary>
    /// Written only by RenderNeedElement; read by SetCreateBtn and by OnCreateButtonClick, which
    /// rejects the press when it is false.
    /// </summary>
    private bool CanBeCreated;
    /// <summary>
    /// Zero-based index into TabButton; -1 before the first tab is opened.
    /// </summary>
    private int CurrentTabIndex;
    /// <summary>
    /// Rows built for the current tab, kept so their owned counts can be refreshed after a
    /// creation.
    /// </summary>
    private List<DraBattleCreateEquipmentInfo> equipmentInfoObjList = new List<DraBattleCreateEquipmentInfo>();

    /// <summary>
    /// True while CheckAndCreate runs; the text colour hooks do nothing during that time.
    /// </summary>
    private bool isCreating;
    /// <summary>
    /// True until the first list build finishes, so opening the page plays no tab-switch sound.
    /// </summary>
    private bool isInit_ = true;
    /// <summary>
    /// List-building coroutine in progress, kept so a tab change can stop it before its rows are
    /// destroyed.
    /// </summary>
    private IEnumerator loadList;
    private List<BattleEquipmentList> EquipmentList;

    public override void OnActivateWidget(ModalOption Option)
    {
        AudioSystem.SwitchBgm("V3_BGM_076");
        // Resetting to -1 makes ChangeTab(1) open tab index 0 (equipment type 1) each time the
        // page is shown, and avoids the same-tab early return in OnEquipmentTabClick.
        CurrentTabIndex = -1;
        ChangeTab(1);
        InitializeSGPCButtonAction();
        SetCreateBtn();
        Browser.FadeIn();
    }

    private void InitializeSGPCButtonAction()
    {
        // Cancel leaves the page, Enter tries to create, and the LS and RS buttons step one tab
        // left or right.
        SGPC.Cancel_ButtonDownAction = () =>
        {
            AudioSystem.PlaySe("V3_SE_004");
            GoToDraBattleMenu();
        };
        SGPC.Enter_ButtonDownAction = () => { OnCreateButtonClick(); };
        SGPC.LS_ButtonAction = () => { ChangeTab(-1); };
        SGPC.RS_ButtonAction = () => { ChangeTab(1); };
    }

    private void ChangeTab(int offset)
    {
        // Wraps over five tabs for steps of ±1: index 0 with -1 becomes 4, and index 4 with +1
        // becomes 0.
        var _calcIndex = CurrentTabIndex + offset;
        if (_calcIndex == -1)
            _calcIndex = 4;
        else if (_calcIndex == 5) _calcIndex = 0;

        var _setIndex = 0;
        // OnEquipmentTabClick takes a one-based value; for example, CurrentTabIndex 4 plus 1 wraps
        // to 0 and calls OnEquipmentTabClick(1).
        _setIndex = _calcIndex + 1;
        OnEquipmentTabClick(_setIndex);
    }

    public void GoToDraBattleMenu()
    {
        // Gamepad input is locked first, then the top-level UI plays out and the modal closes with
        // a null result.
        SGPC.LockGamePadInputAndClearSelect(true);
        GetComponent<SimplePlatformSubUiController>().AllTopLevelPlayOut();
        Close(null);
    }

    public void OnEquipmentTabClick(int equipmentTypeIndex)
    {
        // equipmentTypeIndex is one-based, and the tab index is that value minus one; clicking the
        // tab that is already open does nothing.
        if (equipmentTypeIndex - 1 == CurrentTabIndex) return;

        // No sound on the initial open, because isInit_ is cleared only after the first list has
        // been built.
        if (!isInit_) AudioSystem.Common_TabMenuSwithcSe();
        CurrentTabIndex = equipmentTypeIndex - 1;
        var _clickIndex = equipmentTypeIndex - 1;
        EquipmentScrollbar.value = 1f;
        // The clicked tab plays its selected animation, and every other tab goes back to idle.
        for (var i = 0; i < TabButton.Length; i++)
            if (_clickIndex != i)
                TabButton[i].Play("fl_wait");
            else
                TabButton[i].Play("fl_wait_on");

        // The one-based tab value is cast straight to EquipmentType, so tab order must follow the
        // enum's numbering.
        DraIkuseiEnums.EquipmentType _equipmentPage = (DraIkuseiEnums.EquipmentType)equipmentTypeIndex;
        List<BattleEquipmentList> _list = DataConvertBase<IkuseiEquipmenetDataManager>.Instance
            .GetBattleEquipmentLists()
            .Where(i => i.EquipmentType == _equipmentPage).ToList();

        // A list still being built for the previous tab is stopped before its rows are destroyed.
        // The pick and the description are then cleared, and RenderNeedElement empties the
        // material list and disables the create button because nothing is picked.
        if (loadList != null) StopCoroutine(loadList);
        equipmentListInfo.DestroyAll();
        equipmentInfoObjList.Clear();
        equipmentDescription.SetText("");
        PickedEquipmentInfo = null;
        RenderNeedElement();
        loadList = CreateList(_list);
        StartCoroutine(loadList);
    }

    /// <summary>
    /// Creates one pooled row for each catalogue entry whose openLevel does not exceed the player's
    /// highest battle level, then links the rows for vertical gamepad navigation. All the work
    /// happens before the single yield, so the list is complete when StartCoroutine returns.
    /// </summary>
    private IEnumerator CreateList(List<BattleEquipmentList> equipList)
    {
        EquipmentList = equipList;
        var _scGPCBtnActionSettingList = new List<Button>();
        for (var i = 0; i < EquipmentList.Count; i++)
        {
            if (MonoSingleton<DRAUserData>.Instance.BattleData.HighestBattleLevel <
                EquipmentList[i].openLevel) continue;

            var _equipmentInfo = equipmentListInfo.LoadOrCreate();
            var _component = _equipmentInfo.GetComponent<DraBattleCreateEquipmentInfo>();
            equipmentInfoObjList.Add(_component);
            _component.SetEquipment(EquipmentList[i]);
            _component.UnPick();
            _scGPCBtnActionSettingList.Add(_component.Self);
            // A default selection is bound only when the entry at catalogue index 0 is unlocked;
            // if that entry is skipped, no row is auto-selected.
            if (i == 0) SGPC.BindDefaultButtonAndAutoSelect(_component.Self, 0, false);
        }

        ListButtonNavigationSetter.SettingVerticalNavigation(_scGPCBtnActionSettingList);
        // Cleared so that a later tab change does not try to stop a coroutine that has already
        // finished.
        loadList = null;
        if (isInit_) isInit_ = false;

        yield return null;
    }

    public void OnEquipmentClick(BattleEquipmentList battleEquipment, DraBattleCreateEquipmentInfo pickEquipment)
    {
        // In touch mode a tap picks the row; with a gamepad, picking happens on selection, so
        // clicks are ignored here.
        if (GameSetting.IsTouchMode) OnEquipmentSelect(battleEquipment, pickEquipment);
    }

    public void OnEquipmentSelect(BattleEquipmentList battleEquipment, DraBattleCreateEquipmentInfo pickEquipment)
    {
        // Moves the highlight from the previous row to the new one, rebuilds the material list for
        // it and shows its localized description.
        if (PickedEquipmentInfo != null) PickedEquipmentInfo.UnPick();
        pickEquipment.Pick();
        PickedEquipmentInfo = pickEquipment;
        RenderNeedElement();
        equipmentDescription.SetText(DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
            LanguageDataGroup.BattleItemInfo, battleEquipment.languageKey));
        AudioSystem.PlaySe("V3_SE_005");
    }

    public void RenderNeedElement()
    {
        // Rebuilds the material rows and decides CanBeCreated. It is false when nothing is picked
        // or when any required amount exceeds the owned count; an equipment with no listed
        // materials counts as creatable.
        elementListInfo.DestroyAll();
        var _canBeCreatedCheck = true;
        if (PickedEquipmentInfo == null)
        {
            _canBeCreatedCheck = false;
        }
        else
        {
            foreach (var item in PickedEquipmentInfo.ThisEquipment.createElementList)
            {
                var _elementInfo = elementListInfo.LoadOrCreate();
                var _component = _elementInfo.GetComponent<DraBattleCreateElementInfo>();
                var _elementData = DataConvertBase<ElementDataManager>.Instance.GetElementByID(item.Key);
                var _count = 0;
                _count = MonoSingleton<DRAUserData>.Instance.BattleData.GetElementCount(_elementData.element_ID);
                var _localizeName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                    LanguageDataGroup.Material, _elementData.name_Key);
                // The name is looked up in the Material group first. When that result equals the
                // key itself, the key is looked up as a battle item name instead.
                _component.elementName.text = _localizeName != _elementData.name_Key
                    ? _localizeName
                    : DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                        LanguageDataGroup.BattleItemName,
                        _elementData.name_Key);
                // Counts below 10 get three spaces and the rest get one: needing 3 while owning 7
                // shows "3 /   7", and owning 12 shows "3 / 12".
                var _spaceText = _count < 10 ? "   " : " ";
                _component.CountMessage.text = string.Format("{0} /{1}{2}", item.Value, _spaceText, _count);
                // A single shortfall is enough to block creation, even if the other materials are
                // sufficient.
                if (item.Value > _count) _canBeCreatedCheck = false;
            }
        }

        CanBeCreated = _canBeCreatedCheck;
        SetCreateBtn();
    }

    public void OnCreateButtonClick()
    {
        // The gamepad Enter action reaches this method even when the button is not interactable,
        // so the requirement is checked again here.
        if (!CanBeCreated)
        {
            AudioSystem.PlaySe("V3_SE_000");
            return;
        }

        AudioSystem.PlaySe("V3_SE_001");
        SGPC.LockGamePadInputAndClearSelect(false);
        // All input is blocked, and CheckAndCreate starts only when the create button's "fl_ok"
        // animation calls back.
        CanvasGroup.blocksRaycasts = CanvasGroup.interactable = false;
        PickedEquipmentInfo.UiPlayable.Play("fl_ok");
        CreateBtnUIPlayable.Play("fl_ok",
            () => { StartCoroutine(CheckAndCreate()); });
    }

    private IEnumerator CheckAndCreate()
    {
        // Runs the creation sequence. It waits for each dialog to leave before continuing, then
        // restores input and reselects the picked row.
        CreateBtnUIPlayable.Play("fl_wait");
        CreateBtn.interactable = false;
        isCreating = true;
        var _modalOption = new ModalOption();
        var _yesNoDialogueOption = new YesNoDialogueOption();
        // The row's label already holds the localized name, and both dialogs put it in place of
        // ${item}.
        var _goalItemName = PickedEquipmentInfo.EquipmentName.text;
        _yesNoDialogueOption.Message =
            DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.BattleItemCreation,
                "ask_creation").Replace("${item}", _goalItemName);

        _modalOption.Param = _yesNoDialogueOption;

        // Set inside the dialog callback and read only after the wait below, which ends once the
        // dialog modal no longer exists.
        var _isCreate = false;
        Browser.ShowModal<bool>("YesNoDialogueModal", _modalOption)
            .Then(res =>
            {
                _isCreate = res;
                if (_isCreate)
                {
                    var _equipment = PickedEquipmentInfo.ThisEquipment;
                    // Subtracts each required material by the amount the recipe lists.
                    foreach (var item in _equipment.createElementList)
                    {
                        DataConvertBase<ElementDataManager>.Instance.GetElementByID(item.Key);
                        MonoSingleton<DRAUserData>.Instance.BattleData.MinusElement(item.Key, item.Value);
                    }

                    var _create = new IkuseiEquipmentList.SimpleEquipment(_equipment.EquipmentType);
                    _create.Set(_equipment);
                    // AddToEquipmentData returns true only the first time an equipment ID is
                    // created, so the progress call runs once per ID.
                    if(AddToEquipmentData(_create.m_ID))
                    {
                        VellalixManager.Instance.AddVellalixProgress(5,1,true);
                    }
                    MonoSingleton<DRAUserData>.Instance.BattleData.AddEquipment(_create);
                    // Materials and owned counts changed, so the requirement rows and every row's
                    // count are recomputed; this may turn CanBeCreated false.
                    RenderNeedElement();
                    equipmentInfoObjList.ForEach(i => i.UpdateHavingCount());
                }
            });


        yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));

        if (_isCreate)
        {
            var _successDialogueOption = new YesNoDialogueOption();
            AudioSystem.PlaySe("DRA_SE_013");
            _successDialogueOption.Message =
                DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                    LanguageDataGroup.BattleItemCreation,
                    "success_creation").Replace("${item}", _goalItemName);
            _successDialogueOption.OnlyYes = true;
            _modalOption.Param = _successDialogueOption;
            Browser.ShowModal<bool>("YesNoDialogueModal", _modalOption)
                .Then(res => { });

            yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
            // Saving happens only after a successful creation, once the success dialog has closed.
            SimpleSaveTextFile.StoreSaveData();
        }

        SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraBattleCreatePage");
        // Waits briefly before gamepad input is unlocked and the still-picked row is selected
        // again.
        yield return new WaitForSeconds(0.1f);
        SGPC.UnlockGamePadInput();
        SGPC.BindDefaultButtonAndAutoSelect(PickedEquipmentInfo.Self, 0.1f, false);
        isCreating = false;
        CreateBtn.interactable = true;
        CanvasGroup.blocksRaycasts = CanvasGroup.interactable = true;
    }

    private void SetCreateBtn()
    {
        // The button's interactable state, label text and idle or disabled animation all follow
        // CanBeCreated.
        CreateBtn.interactable = CanBeCreated;
        var _text = CreateBtn.GetComponentInChildren<TextMeshProUGUI>();
        if (CanBeCreated)
        {
            _text.SetText(DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.BattleItemCreation, "create_start"));
            CreateBtnUIPlayable.Play("fl_wait");
        }
        else
        {
            _text.SetText(DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.BattleItemCreation, "needfully_error"));
            CreateBtnUIPlayable.Play("fl_disable");
        }
    }
    private bool AddToEquipmentData(int equipmentID)
    {
        // Keeps a comma-separated list of created equipment IDs under the persistent data path. It
        // returns false without writing when the ID is already listed; otherwise it appends the ID
        // and stores the whole list back.
        var fileName = Path.Combine("UserDataFile", "CreatedEquipment.data");
        var readData = SimpleSaveTextFile.ReadTextFromMemory(fileName, SimpleDirRoot.PersistentDataPath,
                SimpleFileActionTypes.Byte);
        var createdEquipments = new List<int>();
        if (readData != "")
        {
            var datas = readData.Split(',');
            var parsedInt = 0;
            // Entries that do not parse are skipped, including the empty entry after the trailing
            // comma. For example, "3,7," with ID 9 becomes "3,7,9,".
            for (var i = 0; i < datas.Length; i++)
                if (int.TryParse(datas[i], out parsedInt))
                    createdEquipments.Add(parsedInt);
        }

        if (createdEquipments.Contains(equipmentID))
        {
            return false;
        }
        createdEquipments.Add(equipmentID);
        var storeDate = "";
        for(int i = 0; i < createdEquipments.Count; i++){
            storeDate += createdEquipments[i].ToString();
            storeDate += ",";
        }
        SimpleSaveTextFile.StockTextInMemory(fileName , storeDate, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        return true;
    }

    public void SetTextBlack(TextMeshProUGUI text)
    {
        // These text colour hooks do nothing while a creation is in progress.
        if (!isCreating) text.SetColor(Color.black);
    }

    public void SetTextWhite(TextMeshProUGUI text)
    {
        if (!isCreating) text.SetColor(Color.white);
    }

    public void OpenObject(GameObject o)
    {
        o.SetActive(true);
    }

    public void CloseObject(GameObject o)
    {
        o.SetActive(false);
    }
}
