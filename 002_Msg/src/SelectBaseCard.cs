/*
 * Screen for choosing up to SlotMax presents before training starts. It builds a grid of present
 * buttons, each holding the owned count, and wires gamepad navigation across the grid and down to
 * the start button. Selecting a button either moves one unit of that present into the first empty
 * slot or removes it from the slots and returns the count. After every slot change the slot
 * sprites are pushed to SelectCharacter.Instance.SetPresent. Cancel removes the last filled slot,
 * or leaves the screen when all slots are empty. The left button starts the new character and
 * opens the TalentDevelopConfirm modal with the slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SelectBaseCard : Modal
{
    /// <summary>
    /// Set on each activation, so it points to the most recently activated instance.
    /// </summary>
    public static SelectBaseCard Instance;

    /// <summary>
    ///  主要介面 (兩個Slot)
    /// </summary>
    [Header("=====【 Main 】=====")]
    [Space(15)]
    public List<PresentSlot> PresentSlots = new List<PresentSlot>();
    /// <summary>
    /// One present slot; a PresentId of -1 means the slot is empty and has no sprite.
    /// </summary>
    [Serializable]
    public class PresentSlot
    {
        public Sprite PresentSprite;
        public int PresentId;
        public int PresentCount;
        public void Initialize(int presentId)
        {
            PresentId = presentId;
            if (presentId != -1)
            {
                // A filled slot takes its sprite from PresentCache, keyed by the present id.
                PresentSprite = DataConvertBase<IkuseiCardDataManager>.Instance.PresentCache[presentId];
            }
            else
            {
                PresentSprite = null;
            }
        }
    }
    
    /// <summary>
    /// Add and Sub index PresentSlots[0] through PresentSlots[SlotMax - 1], so the list needs at
    /// least SlotMax entries.
    /// </summary>
    public int SlotMax = 2;
    /// <summary>
    /// Stays -1 until SetNavigation sets it to 0; after that OnFocus sets it to the focused
    /// button's id.
    /// </summary>
    private int selectedId = -1;
    
    /// <summary> Present Panel </summary>
    [Header("=====【 Present Panel 】=====")]
    [Space(15)]

    public PoolBehaviour PresentObjBase;
    /// <summary>
    ///  Present按鈕
    /// </summary>
    public Dictionary<int, SelectBaseCardPresentSelectButton> PresentBtnDic = new Dictionary<int, SelectBaseCardPresentSelectButton>();
    
    public GameObject PresentContent;
    /// <summary>
    /// Number of grid columns used by SetNavigation to compute wrap-around and row neighbours.
    /// </summary>
    public int MaxColumn = 8;

    /// <summary> Description Panel </summary>
    [Header("=====【 Description 】=====")]
    [Space(15)]
    
    public CanvasGroup DescriptionCanvasGroup;
    public TextMeshProUGUI PresentName;
    public TextMeshProUGUI PresentDescription;
    public ImageNumber PresentId;
    public ImageNumber PresentCount;


    /// <summary> other </summary>
    [Header("=====【 other 】=====")]
    [Space(15)]
    
    public SimpleGamePadCatcher SGPC;
    public SimplePlatformSubUiController SPSC;
    public CanvasGroup CanvasGroup;
    public Button StartTrainingBtn;
    public UIPlayable StartTrainingUIPlayable;

    /// <summary>
    /// Set when the page opens so that OnPlaySelectingSE skips the first select sound.
    /// </summary>
    private bool skipSeOnceAtFirstIntoPage;
    public override void OnActivateWidget(ModalOption Option)
    {
        Instance = this;
        SetEmptyPresentInfo();

        skipSeOnceAtFirstIntoPage = true;
        
        Initualize();
        
        SGPC.BindDefaultButtonAndAutoSelect(StartTrainingBtn, 0.2f);
        
        // When every slot is empty, cancel locks input, plays out the top-level UIs and hides the
        // guide; otherwise it removes one present.
        SGPC.Cancel_ButtonDownAction = () =>
        {
            AudioSystem.PlaySe("V3_SE_004");
            if (PresentSlots.FindAll(x => x.PresentId == -1).Count == SlotMax)
            {
                SGPC.LockGamePadInputAndClearSelect();
                SPSC.AllTopLevelPlayOut();
                if (SimpleGuideController.Instance)
                {
                    SimpleGuideController.Instance.HideGuide();
                }
            }
            else
            {
                OnSub();
            }
        };
        SGPC.Left_ButtonDownAction = () =>
        {
            ShowConfirmModal();
        };
    }

    public void Initualize()
    {
        SelectCharacter.Instance.SetPageTitle(DraIkuseiEnums.SelectCharacterType.SelectPresent);
        selectedId = -1;
        ShowDescriptionController();
        // Empties every slot without returning counts; the buttons are rebuilt next and read owned
        // counts fresh.
        PresentSlots.ForEach(x => x.Initialize(-1));
        CreateButtons();
    }

    public void CreateButtons()
    {
        // Clears the dictionary and the pooled objects first, so rebuilding does not hit
        // Dictionary.Add's duplicate-key exception.
        PresentBtnDic.Clear();
        PresentObjBase.DestroyAll();
        var Presents = DataConvertBase<IkuseiCardDataManager>.Instance.GetPresentList();
        for (int i = 0; i < Presents.Count; i++)
        {
            var o = PresentObjBase.LoadOrCreate(PresentContent);
            var sc = o.GetComponent<SelectBaseCardPresentSelectButton>();
            o.name = $"{Presents[i].m_ItemName}:{Presents[i].m_ID}";
            sc.Initialize(Presents[i].m_ID);
            PresentBtnDic.Add(Presents[i].m_ID, sc);
        }
        SetNavigation();
    }

    public void SetNavigation()
    {
        // The list position is used as the grid position, row by row with MaxColumn per row.
        List<SelectBaseCardPresentSelectButton> presentsList = PresentBtnDic.Values.ToList();
        for (int i = 0; i < presentsList.Count; i++)
        {
            // index is 1-based. With MaxColumn 8 and 10 buttons, index 8 (i = 7) is the right edge
            // of row one, and index 9 (i = 8) starts row two.
            int index = i + 1;
            int count = presentsList.Count;
            int lastIndex = MaxColumn - 1;
            
            bool arrowLeft = index % MaxColumn == 1;
            bool arrowRight = index % MaxColumn == 0 || !(index < count);
            bool arrowUp = index <= MaxColumn;
            bool arrowDown = index + MaxColumn > count;

            var nav = presentsList[i].button.navigation;
            // rightIndex is the first button in i's row, so moving right off a row edge wraps to
            // that row's start. With 8 columns and 10 buttons, i = 7 wraps to 0 and the last
            // button (i = 9) wraps to 8.
            int rightIndex = i - (i % MaxColumn);
            nav.selectOnRight = arrowRight ? presentsList[rightIndex].button : presentsList[i + 1].button;
            if (arrowLeft)
            {
                // Left from a row's first button wraps to that row's last button: i + 7 with 8
                // columns. In the final rows it wraps to the last button overall, so with 10
                // buttons i = 8 wraps to 9.
                nav.selectOnLeft = arrowDown ? presentsList[count - 1].button : presentsList[i + lastIndex].button;
            }
            else
            {
                nav.selectOnLeft = presentsList[i - 1].button;
            }
            // The top row has no up target.
            nav.selectOnUp = arrowUp ? null : presentsList[i - MaxColumn].button;
            nav.selectOnDown = arrowDown ? null : presentsList[i + MaxColumn].button;
            if (arrowDown)
            {
                // With 8 columns and 10 buttons, i = 2 to 7 have nothing directly below, and i / 8
                // = 0 differs from 10 / 8 = 1, so down goes to the last button (i = 9). For i = 8
                // and 9 the rows match, so down goes to the start button.
                if (i / MaxColumn != count / MaxColumn)
                {
                    nav.selectOnDown = presentsList[count - 1].button;
                }
                else
                {
                    nav.selectOnDown = StartTrainingBtn;
                }
            }
            presentsList[i].button.navigation = nav;
        }

        var btnNav = StartTrainingBtn.navigation;
        // The start button first points up to the first present button;
        // SelectBaseCardStartTrainingBtn later re-points it to the last focused one.
        btnNav.selectOnUp = PresentBtnDic.Values.First().button;
        StartTrainingBtn.navigation = btnNav;
        // From here on, OnSub and GetLastSelectItem look up key 0 until a button is focused.
        selectedId = 0;
    }

    public void SetupPresentInfo(SelectBaseCardPresentSelectButton SelectButton)
    {
        PresentName.text = SelectButton.PresentName;
        PresentDescription.text = SelectButton.Description;
        if (!PresentId.gameObject.activeSelf)
        {
            PresentId.gameObject.SetActive(true);
        }
        // Ids are shown 1-based, so id 0 displays as 1.
        PresentId.SetNumber(SelectButton.PresentId+1);
        if (!PresentCount.gameObject.activeSelf)
        {
            PresentCount.gameObject.SetActive(true);
        }
        PresentCount.SetNumber(SelectButton.PresentCount);
    }

    public void SetEmptyPresentInfo()
    {
        PresentName.text = "";
        PresentDescription.text = "";
        PresentId.gameObject.SetActive(false);
        PresentCount.gameObject.SetActive(false);
    }

    /// <summary>
    ///  新增Slot資料並且更換圖片
    /// </summary>
    public void Add(int presentId)
    {
        // When all slots are full, Sub first drops the oldest slot. With two slots holding A and
        // B, adding C returns A's count, shifts to B and empty, then fills in C, giving B and C.
        if (PresentSlots.FindAll(x => x.PresentId != -1).Count == SlotMax)
        {
            Sub();
        }
        for (int i = 0; i < SlotMax; i++)
        {
            var slot = PresentSlots[i];
            if (slot.PresentId == -1)
            {
                slot.Initialize(presentId);
                break;
            }
        }
        var infos = PresentSlots.Select(item => item.PresentSprite).ToList();
        SelectCharacter.Instance.SetPresent(infos);
    }
    
    /// <summary>
    ///  撤銷Slot資料並且撤銷圖片
    /// </summary>
    public void Sub()
    {
        // Makes sure only the first slot's present gets its count back, even though the loop runs
        // SlotMax times.
        bool canAddPresentCount = true;
        for (int i = 0; i < SlotMax; i++)
        {
            // Once every slot is empty, the sprites are pushed and the method returns early. With
            // A in the first slot only, the first pass empties the slots and the second pass
            // returns here.
            if (PresentSlots.FindAll(x => x.PresentId == -1).Count == SlotMax)
            {
                var infos = PresentSlots.Select(item => item.PresentSprite).ToList();
                SelectCharacter.Instance.SetPresent(infos);
                return;
            }
            
            if (PresentSlots[0].PresentId != -1 && canAddPresentCount)
            {
                canAddPresentCount = false;
                PresentBtnDic[PresentSlots[0].PresentId].PresentCount++;
                PresentBtnDic[PresentSlots[0].PresentId].ResetCount();
            }

            if (i + 1 < SlotMax)
            {
                // Shifts each later slot one place forward, and the last slot is cleared. With A
                // and B in the slots, the result is B and an empty slot.
                PresentSlots[i].Initialize(PresentSlots[i+1].PresentId);
            }
            
            PresentSlots.Last().Initialize(-1);
        }
        var objs = PresentSlots.Select(item => item.PresentSprite).ToList();
        SelectCharacter.Instance.SetPresent(objs);
    }

    public void PopPresent()
    {
        // Scans from the end so the most recently filled slot is the one removed. With A and B in
        // the slots, B's count is returned and the slots become A and empty.
        for (int i = PresentSlots.Count - 1; i >= 0; i--)
        {
            if (PresentSlots[i].PresentId != -1)
            {
                PresentBtnDic[PresentSlots[i].PresentId].PresentCount++;
                PresentBtnDic[PresentSlots[i].PresentId].ResetCount();
                PresentSlots[i].Initialize(-1);
                break;
            }
        }
        var objs = PresentSlots.Select(item => item.PresentSprite).ToList();
        SelectCharacter.Instance.SetPresent(objs);
    }

    public void ShowConfirmModal()
    {
        AudioSystem.PlaySe("V3_SE_001");
        
        SGPC.LockGamePadInputAndClearSelect(false);
        CanvasGroup.interactable = false;
        MonoSingleton<DRAUserData>.Instance.StartNewIkuseiCharacter(SelectCharacter.Instance.lastPickInfo.m_id,
            SelectCharacter.Instance.lastPickInfo.rarity);
        // SpriteId must be a numeric string; int.Parse throws otherwise. The request uses that
        // value plus one.
        var prefabId = int.Parse(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.SpriteId);
        DraEventDramaView.SetMainCharacterRequest(prefabId + 1);

        // The slot list itself is passed as the parameter. Only a false result restores
        // interaction, gamepad input and the guide here.
        Browser.ShowModal<bool>("TalentDevelopConfirm", new ModalOption()
        {
            Param = PresentSlots,
        }).Then(res =>
        {
            if(!res)
            {
                CanvasGroup.interactable = true;
                SGPC.UnlockGamePadInput();
                ShowGuide();
            }
        });
        StartTrainingUIPlayable.Play("fl_ok");
    }

    public void OnSelect(GameObject g)
    {
        var id = Util.GetId(g);
        OnFocus(g);

        // If the present is already in a slot, selecting it removes it; otherwise one unit is
        // added when at least one is owned.
        bool showDelete = PresentSlots.Any(x => x.PresentId == id);

        if (PresentBtnDic[id].PresentCount >= 1 && !showDelete)
        {
            AudioSystem.Common_DecideSe();
            PresentBtnDic[id].PresentCount--;
            PresentBtnDic[id].ResetCount();
            Add(id);
        }
        else if (showDelete)
        {
            // Every slot holding this id is emptied and each returns one unit. The remaining slots
            // are not shifted, so removing A from A and B leaves an empty slot before B, which the
            // next Add fills.
            for (int i = 0; i < PresentSlots.Count; i++)
            {
                if (PresentSlots[i].PresentId == id)
                {
                    PresentSlots[i].Initialize(-1);
                    PresentBtnDic[id].PresentCount++;
                }
            }
            PresentBtnDic[id].ResetCount();
            var objs = PresentSlots.Select(item => item.PresentSprite).ToList();
            SelectCharacter.Instance.SetPresent(objs);
        }
        else
        {
            // Reached when none are owned and the present is not in a slot.
            AudioSystem.Common_ErrorSe();
        }
        SetupPresentInfo(PresentBtnDic[id]);
    }

    public void OnFocus(GameObject g)
    {
        var id = Util.GetId(g);
        ShowDescriptionController();
        selectedId = id;

        // Clears the highlight on every button before marking only the focused one.
        PresentBtnDic.Values.ToList().ForEach(x => x.OnFocus(false));
        PresentBtnDic[id].OnFocus(true);
        SetupPresentInfo(PresentBtnDic[id]);
    }

    public void OnSub()
    {
        PopPresent();
        // Relies on selectedId being a key in PresentBtnDic; after SetNavigation it is 0.
        SetupPresentInfo(PresentBtnDic[selectedId]);
    }

    public void Back()
    {
        SGPC.LockGamePadInputAndClearSelect();
        // Counted once before the loop; each OnSub pops one filled slot and returns its count
        // before the page leaves.
        var subCount = PresentSlots.FindAll(x => x.PresentId != -1).Count();
        for (int i = 0; i < subCount; i++)
        {
            OnSub();
        }

        SPSC.AllTopLevelDoNormalOut(() =>
        {
            // Reopens character selection on the tab that was last used, then closes this modal
            // once the out animation ends.
            Browser.ShowModal($"SelectBaseCharacter?LastSelectTab={SelectCharacter.Instance.lastPickInfo.lastTitle}");
            SelectCharacter.Instance.SetPageTitle(DraIkuseiEnums.SelectCharacterType.SelectCharacter);
            Close();
        });
    }

    public void RemoveAllBtnFocus()
    {
        PresentBtnDic.Values.ToList().ForEach(x => x.OnFocus(false));
    }

    public Button GetLastSelectItem()
    {
        // Returns null while no buttons exist or selectedId is still -1.
        if (!(PresentBtnDic.Count == 0 || selectedId == -1))
        {
            return PresentBtnDic[selectedId].button;
        }
        return null;
    }

    public void ShowDescriptionController(bool isShow = true)
    {
        DescriptionCanvasGroup.alpha = isShow ? 1 : 0;
    }

    public void DoClose()
    {
        Close();
    }
    
    public void ShowGuide()
    {
        if (SimpleGuideController.Instance)
        {
            SimpleGuideController.Instance.ShowGudieByPageOrModalChange("SelectBaseCard");
        }
    }

    public void OnPlaySelectingSE()
    {
        // The first call after activation is silent; later calls play the select sound.
        if (!skipSeOnceAtFirstIntoPage)
        {
            AudioSystem.Common_SelectSe();
        }

        skipSeOnceAtFirstIntoPage = false;
    }
}
