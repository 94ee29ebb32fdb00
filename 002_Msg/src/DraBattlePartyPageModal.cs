/*
 * Two modals that read the user's battle equipment bag. DraBattleEquipmentModal is opened from the
 * party page with a DraBattlePartyEquipmentModalOption. It lists bag entries of one equipment
 * type, shows the picked entry's description, and equips it on or removes it from the page's
 * current character, then refreshes that page. DraBattleItemModal only browses the bag through
 * five type tabs filled with DraBattleItemInfo rows. Both modals rebuild their pooled rows from
 * the bag on every change. Their shared resort step writes the new bag order back to DRAUserData
 * and saves it.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Equipment picker for one character slot; the selected row is kept in PickedInfo and the bottom
/// button toggles between equip and remove for it.
/// </summary>
public class DraBattleEquipmentModal : Modal
{
    /// <summary>
    /// Pool of row objects; rows must carry a DraBattleEquipmentInfo component, and DestroyAll is
    /// called before every rebuild so rows never accumulate.
    /// </summary>
    public PoolBehaviour EquipmentInfo;

    /// <summary>
    /// Row currently highlighted; null until the first OnEquipmentSelect, which FixedUpdate uses to
    /// decide whether the message panel is shown.
    /// </summary>
    public DraBattleEquipmentInfo PickedInfo;

    public TextMeshProUGUI Description;
    
    /// <summary>
    /// Floating panel that follows the picked row in touch mode and is hidden once it leaves the
    /// band between TopEndLine and BottomEndLine.
    /// </summary>
    public RectTransform EquipmentMessageObj;

    public RectTransform TopEndLine;
    
    public RectTransform BottomEndLine;

    public TextMeshProUGUI EquipmentBtnText;

    private int TeamIndex, CharacterIndex;

    private DraIkuseiEnums.EquipmentType EquipmentType;

    private DraBattlePartyPageMemberInfo Memberinfo;

    private DraBattlePartyPage DraBattlePartyPage;

    /// <summary>
    /// Direction to try on the next resort; it is flipped on every pass of the resort loop, so
    /// consecutive presses alternate high-to-low and low-to-high.
    /// </summary>
    private bool decreasingSort = true;

    public SimpleGamePadCatcher SGPC;

    /// <summary>
    /// Reads the option's page and member info, rebuilds the list, and binds gamepad cancel and
    /// left-button actions; the parameter must be a DraBattlePartyEquipmentModalOption or the cast
    /// throws.
    /// </summary>
    public override void OnActivateWidget(ModalOption Option)
    {
        ModalResult = -1;

        DraBattlePartyEquipmentModalOption option = (DraBattlePartyEquipmentModalOption)Option.Param;

        TeamIndex = option.PartyIndex;
        CharacterIndex = option.CharacterIndex;
        // EquipmentIndex is used directly as an EquipmentType value to filter the bag.
        EquipmentType = (DraIkuseiEnums.EquipmentType)option.EquipmentIndex;
        DraBattlePartyPage = option.page;
        Memberinfo = option.info;

        ShowEquipmentList();

        Description.text = "";

        // Label size is 37 for US text and 54 otherwise; OnEquipmentSelect applies the same rule
        // when the label changes.
        EquipmentBtnText.fontSize = CommonTextManager.CurrentUseLanguage == LanguageKey.US ? 37 : 54;

        SGPC.Cancel_ButtonDownAction = () =>
        {
            SGPC.LockGamePadInputAndClearSelect(true);
            AudioSystem.PlaySe("V3_SE_004");
            CloseModal();
        };

        // The resort button reuses this action, so both paths resort the saved bag, clear the
        // pooled rows and the description, and rebuild the filtered list.
        SGPC.Left_ButtonDownAction = () =>
        {
            ReSortEquipmentList();
            EquipmentInfo.DestroyAll();
            Description.text = "";
            ShowEquipmentList();
        };
    }

    /// <summary>
    /// Builds one pooled row per bag entry of this modal's type, marks rows already worn in the
    /// last selected party, auto-selects the first row and links all rows for vertical navigation.
    /// </summary>
    private void ShowEquipmentList()
    {
        List<IkuseiEquipmentList.SimpleEquipment> list = MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.Where(i => i.EquipmentType == EquipmentType).ToList();

        // With no matching entries, input stays locked behind a yes-only notice and the modal
        // closes after it; the loop below then simply creates no rows.
        if(list.Count == 0)
        {
            SGPC.LockGamePadInput();
            ModalOption option = new ModalOption();
            option.Param = new ShopYesNoDialogueOption()
            {
                Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.OutGameAll, "no_inventory"),
                yesNoWindowType = YesNoWindowType.Square,
                OnlyYes = true
            };

            Browser.ShowModal<bool>("YesNoDialogueModal", option).Then(res =>
            {
                SGPC.UnlockGamePadInput(0.15f);
                CloseModal();
            });
        }

        var defaultSelectSet = false;
        var btnList = new List<Button>();
        foreach (IkuseiEquipmentList.SimpleEquipment equip in list)
        {
            var info = EquipmentInfo.LoadOrCreate().GetComponent<DraBattleEquipmentInfo>();

            info.EquipmentList = equip;

            info.EquipmentName.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.BattleItemName, equip.languageKey);

            var isEquiping = MonoSingleton<DRAUserData>.Instance.BattleData.IsEquipmentInParty(MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty(), equip);
            info.EquipmentIcon.SetActive(isEquiping);

            info.UnPick();

            // Only the first created row becomes the gamepad default, so the cursor starts at the
            // top of the list.
            if (!defaultSelectSet)
            {
                defaultSelectSet = true;
                SGPC.BindDefaultButtonAndAutoSelect(info.self);
            }

            btnList.Add(info.self);
        }

        ListButtonNavigationSetter.SettingVerticalNavigation(btnList);
    }

    /// <summary>
    /// Replaces the bag with a copy sorted by each entry's highest equipment value, falling back to
    /// m_ID order for equal values. It tries the other direction when the first result would leave
    /// the order unchanged. Bags with fewer than two entries are left untouched.
    /// </summary>
    private void ReSortEquipmentList()
    {
        if (MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.Count < 2)
        {
            return;
        }
        Description.text = "";

        List<IkuseiEquipmentList.SimpleEquipment> sortedList;
        bool resortNeeded;

        do
        {
            if (decreasingSort)
            {
                // LINQ ordering is stable, so sorting by m_ID first and then by value leaves m_ID
                // as the tie-breaker among equal values.
                sortedList = MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.OrderByDescending(i => i.m_ID).OrderByDescending(i => i.property.GetHighestEquipmentValue()).ToList();
            }
            else
            {
                sortedList = MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.OrderBy(i => i.m_ID).OrderBy(i => i.property.GetHighestEquipmentValue()).ToList();
            }
            // Flipping here makes a second pass try the opposite direction, and it sets which
            // direction the next press starts from.
            decreasingSort = !decreasingSort;

            // The loop repeats only if every position matches the current bag, meaning this
            // direction would change nothing. Example: bag [A(5), B(3)] with decreasingSort true
            // gives [A, B], identical, so it repeats; ascending gives [B, A] and stops.
            resortNeeded = true;

            for (int i = 0; i < sortedList.Count; i++)
            {
                if (sortedList[i].m_ID != MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.Select(x => x.m_ID).ToList()[i])
                {
                    resortNeeded = false;
                    break;
                }
            }

            // When every entry shares one m_ID, any order is identical, so this ends the loop
            // instead of retrying.
            if (IsEquipmentListAllSame)
            {
                resortNeeded = false;
            }

        } while (resortNeeded);

        // The sorted list becomes the bag and is saved, so the new order persists and later
        // rebuilds read it.
        MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag = sortedList;

        MonoSingleton<DRAUserData>.Instance.BattleData.SaveEquipmentData();
    }

    /// <summary>
    /// True only for a bag of at least two entries whose m_ID values all equal the first one's;
    /// used to stop the resort loop.
    /// </summary>
    private bool IsEquipmentListAllSame
    {
        get
        {
            if (MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.Count < 2)
            {
                return false;
            }

            var firstItem = MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.First().m_ID;
            for (int i = 1; i < MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.Count; i++)
            {
                if (firstItem != MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag[i].m_ID)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// 點擊視窗裝備狀態調整
    /// </summary>
    public void OnEquipmentSelect(DraBattleEquipmentInfo info)
    {
        // In touch mode the select sound is played here; otherwise no sound is played in this
        // method.
        if (GameSetting.IsTouchMode)
        {
            AudioSystem.DefaultCursorSelectSe();
        }
        
        if (PickedInfo != null)
        {
            PickedInfo.UnPick();
        }
        
        info.Pick();
        
        Description.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.BattleItemInfo, info.EquipmentList.languageKey);
        
        PickedInfo = info;

        // 選到的裝備，已穿上身，取消裝備按鈕才出現
        var buttonText1 = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.OutGameAll, "btn_remove");
        var buttonText2 = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.Status, "equip");
        var isCurrentParty = IsCurretEquipmenting(info) ? buttonText1 : buttonText2;
        // The label is rewritten only when its text differs, and the label object is then hidden
        // until FixedUpdate reactivates it in touch mode.
        if (EquipmentBtnText.text != isCurrentParty)
        {
            EquipmentBtnText.text = isCurrentParty;
            EquipmentBtnText.fontSize = CommonTextManager.CurrentUseLanguage == LanguageKey.US ? 37 : 54;
            EquipmentBtnText.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// 點裝備按鈕
    /// </summary>
    public void OnEquipmentItemBtnClick()
    {
        AudioSystem.PlaySe("V3_SE_001");
        // Acts on PickedInfo, so the choice between equip and remove follows the last row passed
        // to OnEquipmentSelect.
        StartCoroutine(DoItemClickEvent(PickedInfo));
    }

    public void OnResortBtnClick()
    {
        AudioSystem.Common_DecideSe();
        SGPC.Left_ButtonDownAction();
    }
    
    /// <summary>
    /// Routes to removal when the current character is the party member wearing the entry, and to
    /// equipping in every other case.
    /// </summary>
    private IEnumerator DoItemClickEvent(DraBattleEquipmentInfo info)
    {
        if (IsCurretEquipmenting(info))
        {
            //取消裝備
            yield return RemoveItem(info);
        }
        else
        {
            //裝備
            yield return EquipItem(info);
        }
    }

    /// <summary>
    /// Finds party members wearing the same equipment and returns true only if the first of them is
    /// the page's current character; with no current character or no wearer it returns false.
    /// </summary>
    private bool IsCurretEquipmenting(DraBattleEquipmentInfo info)
    {
        if (!DraBattlePartyPage.TryGetCurrentCharacter(out var character))
        {
            return false;
        }

        var list = MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty()
            .Where(i => i.EquipmentInfo.HavingSameEquipment(info.EquipmentList)).ToList();
        if (list.Count() <= 0)
        {
            return false;
        }

        return list.First() == character;
    }

    /// <summary>
    /// Clears the current character's slot of that equipment type, waits one frame before
    /// refreshing the party page, and closes the modal even when there is no current character.
    /// </summary>
    IEnumerator RemoveItem(DraBattleEquipmentInfo info)
    {
        AudioSystem.PlaySe("DRA_SE_001");
        
        if (DraBattlePartyPage.TryGetCurrentCharacter(out var character))
        {
            character.EquipmentInfo.ReleaseEquipment(info.EquipmentList.EquipmentType);

            yield return null;
            
            DraBattlePartyPage.RefreshPartyPage();
        }

        CloseModal();
    }

    /// <summary>
    /// Equips the picked entry on the current character; if another party member already wears the
    /// same equipment, the player is asked to move it first.
    /// </summary>
    IEnumerator EquipItem(DraBattleEquipmentInfo info)
    {
        // Stays true when no one else wears the entry; a dialog answer can set it false.
        var equip = true;

        if (DraBattlePartyPage.TryGetCurrentCharacter(out var goalCharacter))
        {
            //檢查角色是不是戴著一樣道具
            var list = MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty().Where(i =>
                i.EquipmentInfo.HavingSameEquipment(info.EquipmentList)).ToList();
            //有裝備同名道具
            if (list.Count > 0)
            {
                var oriCharacter = list.First();

                // Input is locked while the confirmation dialog is open and unlocked only after it
                // has fully closed.
                SGPC.LockGamePadInputAndClearSelect(false);
                info.UnPick();
                
                // Display name is the localized character name plus the last underscore-separated
                // segment of the rarity enum name, so a value named X_Y shows as "name Y".
                var goalName = DataConvertBase<CommonTextManager>.Instance.
                    GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, goalCharacter.CharacterInfo.Name)
                    + " " + goalCharacter.CharacterInfo.CardRarity.ToString().Split('_').Last();
                var oriName = DataConvertBase<CommonTextManager>.Instance.
                    GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, oriCharacter.CharacterInfo.Name)
                    + " " + oriCharacter.CharacterInfo.CardRarity.ToString().Split('_').Last();

                var option = new ModalOption();
                option.Param = new ShopYesNoDialogueOption
                {
                    Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                        LanguageDataGroup.OutGameAll, "equip_change").
                        Replace("${chara1}", oriName).Replace("${chara2}", goalName),
                    yesNoWindowType = YesNoWindowType.Square
                };

                bool modalFinished = false;
                Browser.ShowModal<bool>("YesNoDialogueModal", option).Then(res =>
                {
                    equip = res;
                    if (equip)
                    {
                        // On confirmation the old wearer's slot of that type is cleared before the
                        // new character is given the entry.
                        oriCharacter.EquipmentInfo.ReleaseEquipment(info.EquipmentList.EquipmentType);
                    }
                    modalFinished = true;
                });

                // Waits first for the answer callback, then for the dialog to leave the browser,
                // so the unlock does not happen while the dialog is still shown.
                yield return new WaitUntil(() => modalFinished);
                yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
                SGPC.UnlockGamePadInput(0.15f);
            }
            if (!equip)
            {
                // On decline the coroutine ends here, so nothing is equipped and this modal stays
                // open.
                yield break;
            }
            goalCharacter.EquipmentInfo.SetEquipment(info.EquipmentList);

            DraBattlePartyPage.RefreshPartyPage();
        }
        CloseModal();
    }

    public void CloseModal()
    {
        Close();
    }

     /// <summary>
     /// Touch-mode only: keeps the message panel aligned with the picked row each physics step, and
     /// hides it when it falls outside the end lines or when nothing is picked.
     /// </summary>
     public void FixedUpdate()
    {
        if(GameSetting.IsTouchMode)
        {
            if(PickedInfo != null){
                // Snaps the panel to the row's world y, then lowers it in local units by height
                // times pivot; for example, height 200 and pivot 0.5 lower it by 100.
                EquipmentMessageObj.position = new Vector2(0, PickedInfo.transform.position.y);
                EquipmentMessageObj.localPosition = new Vector2(0, EquipmentMessageObj.localPosition.y - EquipmentMessageObj.sizeDelta.y * EquipmentMessageObj.pivot.y);

                if(EquipmentMessageObj.position.y > TopEndLine.position.y || EquipmentMessageObj.position.y < BottomEndLine.position.y)
                {
                    EquipmentMessageObj.gameObject.SetActive(false);
                    return;
                } 

                if(!EquipmentMessageObj.gameObject.activeSelf) EquipmentMessageObj.gameObject.SetActive(true);

                // Reactivates the button label that OnEquipmentSelect hid when its text changed.
                if(!EquipmentBtnText.gameObject.activeSelf)
                {
                    EquipmentBtnText.gameObject.SetActive(true);
                }
            }
            else {
                if(EquipmentMessageObj.gameObject.activeInHierarchy) EquipmentMessageObj.gameObject.SetActive(false);
            }
        }
    }
}

/// <summary>
/// Parameter object DraBattleEquipmentModal expects in ModalOption.Param; EquipmentIndex must be a
/// valid EquipmentType value and page supplies the current character.
/// </summary>
public class DraBattlePartyEquipmentModalOption
{
    public int PartyIndex;

    public int CharacterIndex;

    public int EquipmentIndex;

    public DraBattlePartyPage page;

    public DraBattlePartyPageMemberInfo info;
}

/// <summary>
/// List row for DraBattleItemModal; itemModal must be set, because both input handlers forward to
/// it.
/// </summary>
public class DraBattleItemInfo : MonoBehaviour
{
    public RectTransform Cointainer;

    public IkuseiEquipmentList.SimpleEquipment equipmentList;

    public DraBattleItemModal itemModal;

    public TextMeshProUGUI EquipmentName;

    public Image PickBackground;

    public Button self;

    public GameObject EquipmentIcon;

    public UIPlayable UiPlayable;

    /// <summary>
    /// Stores the entry, shows the worn icon when any member of the last selected party has the
    /// same equipment, sets the localized name and starts unpicked.
    /// </summary>
    public void SetEquipment(IkuseiEquipmentList.SimpleEquipment equipment)
    {
        equipmentList = equipment;

        bool isEquiping = (MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty().Where(i=>i.EquipmentInfo.HavingSameEquipment(equipment)).Count()>0);
        EquipmentIcon.SetActive(isEquiping);
        EquipmentName.SetText(DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.BattleItemName, equipment.languageKey));

        UnPick();
    }

    /// <summary>
    /// Clicks forward only in touch mode, while selection events forward only otherwise, so gamepad
    /// cursor movement alone shows an entry's details.
    /// </summary>
    public void OnClick()
    {
        if (GameSetting.IsTouchMode)
        {
        itemModal.ItemClick(this);
        }
    }

    public void OnSelect()
    {
        if (!GameSetting.IsTouchMode)
        {
            itemModal.ItemClick(this);
        }
    }

    /// <summary>
    /// Pick and UnPick only switch between the highlighted and normal animation states.
    /// </summary>
    public void Pick()
    {
        UiPlayable.Play("fl_wait_on");
    }

    public void UnPick()
    {
        UiPlayable.Play("fl_wait");
    }
}

/// <summary>
/// Read-only bag browser with five type tabs; it shows descriptions but never changes what
/// characters wear.
/// </summary>
public class DraBattleItemModal : Modal
{
    public Sprite onSelectingSprite;

    public Sprite unSelectingSprite;
    
    public UIPlayable[] Tabs;
    
    public GameObject[] FrontButtonLine;

    public PoolBehaviour ItemInfo;

    public TextMeshProUGUI Description;

    private DraBattleItemInfo PickedItemInfo;

    /// <summary>
    /// Starts at -1 so the first OnTabClick(0) passes the same-tab check and builds the list.
    /// </summary>
    private int CurrentTabIndex = -1;

    private bool decreasingSort = true;

    public SimpleGamePadCatcher SGPC;

    public CanvasGroup CanvasGroup;

    public ScrollRect ListScrollRect;

    public Scrollbar ListScrollbar;

    /// <summary>
    /// Opens on the first tab, then binds gamepad actions for cancel, tab switching and resort.
    /// </summary>
    public override void OnActivateWidget(ModalOption Option)
    {
        ModalResult = -1;
        OnTabClick(0);

        InitializeSGPCButtonAction();
    }

    private void InitializeSGPCButtonAction()
    {
        SGPC.Cancel_ButtonDownAction = () =>
        {
            SGPC.LockGamePadInputAndClearSelect(true);
            CloseModal();
        };

        // LS and RS step one tab left or right through ChangeTab.
        SGPC.LS_ButtonAction = () =>
        {
            ChangeTab(-1);
        };
        SGPC.RS_ButtonAction = () =>
        {
            ChangeTab(1);
        };

        SGPC.Left_ButtonDownAction = () =>
        {
            ReSortEquipmentList();
            UpdateItemList(CurrentTabIndex);
        };
    }

    /// <summary>
    /// Wraps within tabs 0 to 4; for example, 0 with offset -1 becomes 4 and 4 with offset +1
    /// becomes 0, so Tabs needs at least five entries.
    /// </summary>
    private void ChangeTab(int offset)
    {
        int newIndex = CurrentTabIndex + offset;

        if (newIndex < 0) newIndex = 4;
        else if (newIndex > 4) newIndex = 0;

        OnTabClick(newIndex);
    }

    /// <summary>
    /// Ignores the already active tab; otherwise swaps tab animations, rebuilds the list for the
    /// new type and, in touch mode, resets the scroll position.
    /// </summary>
    public void OnTabClick(int tabIndex)
    {
        if (tabIndex == CurrentTabIndex)
            return;

        AudioSystem.PlaySe("DRA_SE_005");
        
        // Skipped on the first call, when no tab is active yet.
        if (CurrentTabIndex >= 0)
        {
            Tabs[CurrentTabIndex].Play("fl_wait");
        }

        CurrentTabIndex = tabIndex;
        
        Tabs[CurrentTabIndex].Play("fl_wait_on");
        
        UpdateItemList(tabIndex);

        if (GameSetting.IsTouchMode)
        {
            ListScrollbar.value = 1f;

            // The tween only acts as a timer: inertia is off for decelerationRate seconds after
            // the scrollbar jump and then turned back on.
            float lerped = 0f;
            ListScrollRect.inertia = false;
            DOTween.To(() => lerped, x => lerped = x, 1f, ListScrollRect.decelerationRate).
                OnComplete(() => ListScrollRect.inertia = true);
        }
    }

    public void OnResortBtnClick()
    {
        AudioSystem.Common_DecideSe();
        SGPC.Left_ButtonDownAction();
    }
    
    /// <summary>
    /// Clears the description and pooled rows, then rebuilds rows for the tab's type; tab index
    /// plus one is the EquipmentType, so tab 0 shows type 1.
    /// </summary>
    private void UpdateItemList(int tabIndex)
    {
        Description.text = "";
        ItemInfo.DestroyAll();
        var type = (DraIkuseiEnums.EquipmentType)(tabIndex + 1);
        List<IkuseiEquipmentList.SimpleEquipment> list = MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.Where(i=>i.EquipmentType == type).ToList();

        if(list.Count == 0)
        {
            SGPC.LockGamePadInput();
            ModalOption option = new ModalOption();
            option.Param = new ShopYesNoDialogueOption()
            {
                Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                    LanguageDataGroup.OutGameAll, "no_inventory"),
                yesNoWindowType = YesNoWindowType.Square,
                OnlyYes = true
            };

            // Touch input to the list is blocked while the notice is open; unlike the equipment
            // modal, this modal stays open afterwards and refreshes the guide for itself.
            CanvasGroup.blocksRaycasts = false;

            Browser.ShowModal<bool>("YesNoDialogueModal", option).Then(res =>
            {
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraBattleItemModal");
                CanvasGroup.blocksRaycasts = true;
                SGPC.UnlockGamePadInput(0.15f);
            });
        }

        var defaultSelectSet = false;
        var btnList = new List<Button>();
        foreach (IkuseiEquipmentList.SimpleEquipment equip in list)
        {
            var info = ItemInfo.LoadOrCreate().GetComponent<DraBattleItemInfo>();
            info.SetEquipment(equip);
            
            if(!defaultSelectSet)
            {
                defaultSelectSet = true;
                SGPC.BindDefaultButtonAndAutoSelect(info.self);
            }
            btnList.Add(info.self);
        }

        ListButtonNavigationSetter.SettingVerticalNavigation(btnList);
    }
    
    /// <summary>
    /// Same two-direction resort and save as the equipment modal, with its own direction flag.
    /// </summary>
    public void ReSortEquipmentList()
    {
        if (MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.Count < 2)
        {
            return;
        }
        Description.text = "";

        List<IkuseiEquipmentList.SimpleEquipment> sortedList;
        bool resortNeeded;

        do
        {
            if (decreasingSort)
            {
                sortedList = MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.OrderByDescending(i=>i.m_ID).OrderByDescending(i => i.property.GetHighestEquipmentValue()).ToList();
            }
            else
            {
                sortedList = MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.OrderBy(i => i.m_ID).OrderBy(i => i.property.GetHighestEquipmentValue()).ToList();
            }
            // The flip makes an unchanged result retry in the other direction and sets the next
            // press's starting direction.
            decreasingSort = !decreasingSort ;

            resortNeeded = true;

            // Any position that differs from the current bag means this ordering changes
            // something, so the loop ends and it is kept.
            for (int i = 0; i < sortedList.Count; i++)
            {
                if (sortedList[i].m_ID != MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.Select(x => x.m_ID).ToList()[i])
                {
                    resortNeeded = false;
                    break;
                }
            }

            if (IsEquipmentListAllSame)
            {
                resortNeeded = false;
            }

        } while (resortNeeded);

        MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag = sortedList;

        MonoSingleton<DRAUserData>.Instance.BattleData.SaveEquipmentData();
    }
    
    /// <summary>
    /// True only when the bag has at least two entries and all share the first entry's m_ID.
    /// </summary>
    private bool IsEquipmentListAllSame
    {
        get
        {
            if (MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.Count < 2)
            {
                return false;
            }
            
            var firstItem = MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.First().m_ID;
            for (int i = 1; i < MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.Count; i++)
            {
                if (firstItem != MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag[i].m_ID)
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Moves the highlight from the previous row to this one and shows its localized description.
    /// </summary>
    public void ItemClick(DraBattleItemInfo info)
    {
        AudioSystem.Common_SelectSe();

        if (PickedItemInfo != null)
        {
            PickedItemInfo.UnPick();
        }
        
        info.Pick();
        
        PickedItemInfo = info;
        
        Description.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
            LanguageDataGroup.BattleItemInfo, info.equipmentList.languageKey);
    }

    /// <summary>
    /// Plays the close sound itself, so the cancel action binds no separate sound here.
    /// </summary>
    public void CloseModal()
    {
        AudioSystem.PlaySe("V3_SE_004");
        Close();
    }
}
