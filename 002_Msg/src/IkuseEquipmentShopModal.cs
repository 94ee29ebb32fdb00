/*
 * Runs an island shop screen where the player buys equipment and cards, sells cards from the bag,
 * or attacks the shop owner in a dice duel. OnActivateWidget reads the island and OnlyView
 * options, then ClickTab, ReloadList and CreateListObj rebuild the rows and listButton. Picking a
 * row sets PickedObj, and OnBuyBtnClick runs the BuyAction confirmation coroutine, which ends in
 * BuyItem or SoldItem and then UpdateUI. Winning the duel in DoAttackEvent opens a rob phase, held
 * open by isRobbing until RobItem takes one item for free; losing teleports the player to the
 * start square and closes the shop. FocusLayer decides which gamepad shortcuts
 * SetShortCutButtonAction installs on SGPC.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using RSG;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class IkuseEquipmentShopModal : Modal
{
    [Header("左側UI")]
    public TextMeshProUGUI coinText;

    public TextMeshProUGUI BuyTabText;

    /// <summary>
    /// Back-of-tab objects, one per tab. ClickTab shows every one except the selected tab's, whose
    /// FrontTabs entry is shown instead. Index 1 is the sell tab, which is hidden in view-only mode
    /// and during robbing.
    /// </summary>
    public GameObject[] Tabs;

    public GameObject[] FrontTabs;

    public PoolBehaviour equipInfo;

    public Image LeftDialogueImg;

    public TextMeshProUGUI ValueText;

    public GameObject ListObj;

    public GameObject FrontTabObj;

    public CanvasGroup ListObjCanvasGroup;

    public Scrollbar ListScrollbar;

    /// <summary>
    /// Selectable rows of the current list in display order, rebuilt by CreateListObj.
    /// lastOnSelectItemIndex indexes this list, while each row's inListId indexes the source list
    /// instead.
    /// </summary>
    private List<Button> listButton = new List<Button>();

    [Header("アイテム説明文UI")]
    public TextMeshProUGUI ItemDescriptionText;

    [Header("右側UI")]
    public TextMeshProUGUI BuyButton;

    public TextMeshProUGUI MonokumaText;

    public RawImage MonokumaImg;

    public GameObject NormalBtns;

    public GameObject AttackBtns;

    public GameObject AttackCheckMsg;

    public GameObject BackBtn;

    public HorizontalLayoutGroup BtnHorizonLayoutGroup;

    public Button RobBtn;

    public Button AttackBtn;

    public Button BuyBtn;

    public TextMeshProUGUI BuyBtnText;

    public TextMeshProUGUI MonokumaName;

    public UIPlayable ShopOwnerDialogUiPlayable;

    [Header("その他")]
    public int currentTabIndex;

    public Sprite BuyModeDialogueSprite;

    public Sprite SoldModeDialogueSprite;

    /// <summary>
    /// Indexed by tab index (0 buy, 1 sell) to get text keys, so only tab indexes 0 and 1 work here
    /// and in valueStrings.
    /// </summary>
    public string[] BuyButtonStrings = new string[2] { "shop_buy", "shop_sale" };

    public string[] valueStrings = new string[2] { "buy_price", "sale_price" };

    /// <summary>
    /// Row the player last picked. BuyAction, SetShopDialogueOption, BuyItem and SoldItem all read
    /// it, so it must be set before a purchase or sale starts.
    /// </summary>
    private IkuseEquipmentInfo PickedObj;

    /// <summary>
    /// Stock of the island's shop, fetched together with sell_cardList in ReloadList. Bought
    /// equipment is removed from sell_equipList, while bought cards stay in sell_cardList.
    /// </summary>
    private List<IkuseiEquipmentList.EquipmenetList> sell_equipList = new List<IkuseiEquipmentList.EquipmenetList>();

    private List<IkuseiCardList.CardList> sell_cardList = new List<IkuseiCardList.CardList>();

    private List<IkuseiEquipmentList.EquipmenetList> bought_equipList = new List<IkuseiEquipmentList.EquipmenetList>();

    private List<IkuseiCardList.CardList> bought_cardList = new List<IkuseiCardList.CardList>();

    /// <summary>
    /// Island passed in the "island" option. It selects both the stock to load and the shop owner.
    /// </summary>
    private DraIkuseiEnums.SellCardLocation currentIsland;

    public SimpleAnimplayer SAplayer;

    public bool isPlayingEnd;

    public SimpleGamePadCatcher SGPC;

    public SimplePlatformSubUiController SPSC;

    /// <summary>
    /// True until the entry line has been shown. While it is set, picking a row shows no owner line
    /// and list rebuilds do not auto-select a row.
    /// </summary>
    private bool isEnterShop = true;

    public Button itemLestSelectButton;

    /// <summary>
    /// Position of the picked row in listButton. It is restored after rebuilds and used to reselect
    /// a row for gamepad play.
    /// </summary>
    public int lastOnSelectItemIndex;

    public GameObject[] ConsoleUIObj;

    public CanvasGroup MainCanvasGroup;

    /// <summary>
    /// Set for the whole rob phase in ShowRobUI. While it is set, the owner line is frozen and a
    /// gamepad confirm on a row calls RobItem instead of buying.
    /// </summary>
    private bool isRobbing;

    /// <summary>
    /// Guards DoAttackEvent against a second start until a won duel finishes.
    /// </summary>
    private bool isAttacking;

    [Header("襲うUI")]
    public GameObject AttackUI;

    public Button DiceButton;

    public CanvasGroup DiceCanvasGroup;

    public DiceController MyDiec;

    public DiceController MonokumaDice;

    /// <summary>
    /// One-shot flag: when set, the next GetDiceResult returns 6 and clears it, which beats any
    /// owner roll.
    /// </summary>
    public bool DebugAttackWin;

    /// <summary>
    /// One-shot flag: it suppresses the owner's line on the next PickListObj call and is cleared
    /// there.
    /// </summary>
    public bool SkipMonokumaBuyMsg;

    private ShopOwner shopOwner;

    /// <summary>
    /// Read from the "OnlyView" option. It disables buying, selling and attacking, hides the
    /// owner's line and lets the shop close without asking.
    /// </summary>
    private bool onlyView;

    private ShopState _shopState;

    /// <summary>
    /// Current shortcut layer, set only through SetShortCutButtonAction. ClickListObj, CheckBackBtn
    /// and OnDoAttackBtnClick branch on it.
    /// </summary>
    private ShopModalFocusLayer FocusLayer;

    /// <summary>
    /// The integer value of each event becomes the last part of the owner's text key built in
    /// SetMonokumaText.
    /// </summary>
    private enum ShopEvent
    {
        EnterShop = 1,
        TapBuyItem = 2,
        Buy = 3,
        TapSoldItem = 4,
        Sold = 5,
        ClickAttack = 6,
        DoAttack = 7,
        AttackSuccess = 8,
        AttackFail = 9,
        AttackCancel = 10,
        OutShop = 11
    }

    private enum ShopModalFocusLayer
    {
        Normal = 0,
        AskRob = 1,
        Robbing = 2
    }

    /// <summary>
    /// Values match the island numbers cast to this type in SetShopOwner. The name, uppercased, is
    /// the short character-name key, and the name as written is part of each dialogue key.
    /// </summary>
    private enum ShopOwner
    {
        monotarou = 0,
        monofany = 2,
        monodam = 3,
        monokidd = 4,
        monosuke = 5
    }

    /// <summary>
    /// Cast straight from the tab index in ClickTab, so Buy is tab 0 and Sold is tab 1.
    /// </summary>
    private enum ShopState
    {
        Buy = 0,
        Sold = 1
    }

    /// <summary>
    /// Order matters. currentIsland must be stored before ClickTab(0), because ReloadList loads
    /// stock by island. onlyView must be stored before SetViewableUI and before any SetMonokumaText
    /// call. The off-screen arrow marker is hidden only in view-only mode and is restored in
    /// OnFinishWidget.
    /// </summary>
    public override void OnActivateWidget(ModalOption Option)
    {
        SetTalentPlanGameCoinText(active: false);
        base.ModalResult = false;
        currentIsland = (DraIkuseiEnums.SellCardLocation)Option.GetIntParam("island");
        onlyView = Option.GetBoolParam("OnlyView");
        SettingButtonPattern();
        UpdateCoinText();
        ClickTab(0);
        SetShopOwner();
        ShopOwnerDialogUiPlayable.Play("fl_wait");
        SetViewableUI();
        AudioSystem.PlaySe("DRA_SE_009", false);
        if (onlyView)
        {
            OffScreenArrowMarker.Instance.SetShowEnableWithCache(false);
        }
    }

    /// <summary>
    /// Hides the game's coin display while the shop shows its own. Does nothing when no
    /// TalentPlanGame instance exists.
    /// </summary>
    private void SetTalentPlanGameCoinText(bool active)
    {
        TalentPlanGame instance = TalentPlanGame.Instance;
        if (instance != null)
        {
            instance.CoinInfoObj.SetActive(active);
        }
    }

    /// <summary>
    /// Strips the screen down for view-only mode. The attack button is stopped and disabled, and
    /// the sell tab and the owner bubble are hidden. Depending on input mode, either the touch
    /// buttons or the console guide and console objects are hidden.
    /// </summary>
    private void SetViewableUI()
    {
        if (!onlyView)
        {
            return;
        }
        AttackBtn.GetComponent<UIPlayable>().Play("fl_stop");
        AttackBtn.interactable = false;
        Tabs[1].SetActive(value: false);
        MonokumaText.transform.parent.gameObject.SetActive(value: false);
        if (GameSetting.IsTouchMode)
        {
            NormalBtns.SetActive(value: false);
            return;
        }
        SimpleGuideController.Instance.GuideIndexCache["base_up_button"].Container.SetActive(value: false);
        for (int i = 0; i < ConsoleUIObj.Length; i++)
        {
            ConsoleUIObj[i].SetActive(value: false);
        }
    }

    private void SettingButtonPattern()
    {
        NormalBtns.transform.GetChild(1).gameObject.SetActive(value: false);
    }

    private void UpdateCoinText()
    {
        coinText.text = DRACoinManager.Instance.GetDataByEnum_S(CoinType.Ikusei);
    }

    private void InitializeSGPCButtonAction()
    {
        SetShortCutButtonAction(ShopModalFocusLayer.Normal);
    }

    /// <summary>
    /// Replaces SGPC's shortcut callbacks for the given layer and records the layer in FocusLayer.
    /// AskRob leaves only Cancel active, to back out of the attack. Robbing turns every shortcut
    /// into a no-op, so the duel cannot be interrupted.
    /// </summary>
    private void SetShortCutButtonAction(ShopModalFocusLayer layer)
    {
        FocusLayer = layer;
        switch (layer)
        {
            case ShopModalFocusLayer.Normal:
                SGPC.Cancel_ButtonDownAction = delegate
                {
                    AudioSystem.Common_CancelSe();
                    AskClose();
                };
                // In view-only mode only Cancel is rebound. The axis, up and shoulder callbacks
                // keep whatever SGPC held before.
                if (onlyView)
                {
                    return;
                }
                // The horizontal stick moves focus between the list and the attack button. Left (x
                // ≤ -0.5) from AttackBtn returns to the picked row, which expects PickedObj to be
                // set. Right (x ≥ 0.5) from anything else jumps to AttackBtn. Values in between do
                // nothing.
                SGPC.Axis_ButtonAction = delegate(Vector2 axis)
                {
                    if ((double)axis.x <= -0.5)
                    {
                        if (!SGPC.IsOnLockInput && !(SGPC.lastSelect == null) && SGPC.lastSelect == AttackBtn)
                        {
                            SGPC.BindDefaultButtonAndAutoSelect(PickedObj.selfButton, 0f);
                        }
                    }
                    else if ((double)axis.x >= 0.5 && !SGPC.IsOnLockInput && !(SGPC.lastSelect == null) && !(SGPC.lastSelect == AttackBtn))
                    {
                        SGPC.BindDefaultButtonAndAutoSelect(AttackBtn, 0f);
                    }
                };
                // Up selects AttackBtn, clears the event system's selection, and clicks it if it
                // is enabled, which opens the attack prompt.
                SGPC.Up_ButtonDownAction = delegate
                {
                    SGPC.BindDefaultButtonAndAutoSelect(AttackBtn, 0f, replaceLastSelect: true);
                    SGPC.eventSystem.SetSelectedGameObject(null);
                    if (AttackBtn.interactable)
                    {
                        AttackBtn.onClick.Invoke();
                    }
                };
                // LS and RS step through the two tabs with wrap-around. From tab 0 both go to tab
                // 1, and from tab 1 both go back to tab 0.
                SGPC.LS_ButtonAction = delegate
                {
                    currentTabIndex--;
                    if (currentTabIndex < 0)
                    {
                        currentTabIndex = 1;
                    }
                    ClickTab(currentTabIndex);
                };
                SGPC.RS_ButtonAction = delegate
                {
                    currentTabIndex++;
                    if (currentTabIndex > 1)
                    {
                        currentTabIndex = 0;
                    }
                    ClickTab(currentTabIndex);
                };
                break;
            case ShopModalFocusLayer.AskRob:
                SGPC.Up_ButtonDownAction = delegate
                {
                };
                SGPC.Cancel_ButtonDownAction = delegate
                {
                    OnAttackCancelBtnClick();
                };
                SGPC.Axis_ButtonAction = delegate
                {
                };
                SGPC.RS_ButtonAction = delegate
                {
                };
                SGPC.LS_ButtonAction = delegate
                {
                };
                break;
            case ShopModalFocusLayer.Robbing:
                SGPC.Up_ButtonDownAction = delegate
                {
                };
                SGPC.Cancel_ButtonDownAction = delegate
                {
                };
                SGPC.Axis_ButtonAction = delegate
                {
                };
                SGPC.RS_ButtonAction = delegate
                {
                };
                SGPC.LS_ButtonAction = delegate
                {
                };
                break;
        }
        // The back button is shown only in the Normal layer.
        CheckBackBtn();
    }

    private void CheckBackBtn()
    {
        bool active = FocusLayer == ShopModalFocusLayer.Normal;
        BackBtn.SetActive(active);
    }

    /// <summary>
    /// The first island is served by monosuke. Every other island value is cast directly to
    /// ShopOwner, so it must equal 0, 2, 3, 4 or 5. The switch has no default, so an unmatched
    /// value leaves the previous texture. The portrait id is the given number padded to three
    /// digits, e.g. 21 gives "021".
    /// </summary>
    private void SetShopOwner()
    {
        if (currentIsland == DraIkuseiEnums.SellCardLocation.IKUSEI_SELLCARD_LOCATION_SHIMA_1)
        {
            shopOwner = ShopOwner.monosuke;
        }
        else
        {
            shopOwner = (ShopOwner)currentIsland;
        }
        switch (shopOwner)
        {
            case ShopOwner.monotarou:
                MonokumaImg.texture = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(21.ToString().PadLeft(3, '0'));
                break;
            case ShopOwner.monosuke:
                MonokumaImg.texture = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(22.ToString().PadLeft(3, '0'));
                break;
            case ShopOwner.monofany:
                MonokumaImg.texture = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(23.ToString().PadLeft(3, '0'));
                break;
            case ShopOwner.monodam:
                MonokumaImg.texture = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(24.ToString().PadLeft(3, '0'));
                break;
            case ShopOwner.monokidd:
                MonokumaImg.texture = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(25.ToString().PadLeft(3, '0'));
                break;
        }
        string languageDataByGroupAndKey = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterNameShort, shopOwner.ToString().ToUpper());
        MonokumaName.text = languageDataByGroupAndKey;
    }

    /// <summary>
    /// First attack press. In view-only mode it only plays a refusal sound. Otherwise it unpicks
    /// the row, switches to the AskRob layer, and blocks input until the "fl_attacked" animation
    /// ends.
    /// </summary>
    public void OnAttackBtnClick()
    {
        if (onlyView)
        {
            AudioSystem.PlaySe("V3_SE_000");
            return;
        }
        PickedObj?.UnPick();
        AudioSystem.PlaySe("DRA_SE_006");
        SetShortCutButtonAction(ShopModalFocusLayer.AskRob);
        SetMonokumaText(ShopEvent.ClickAttack);
        SGPC.LockGamePadInputAndClearSelect(false);
        MainCanvasGroup.blocksRaycasts = false;
        // Tween of a throwaway float used as a 0.45 s timer. When it completes, BuyBtn is hidden
        // with the layout group disabled, so the other buttons keep their positions until the
        // animation callback re-enables the group.
        float tmp = 0f;
        DOTween.To(() => tmp, delegate(float x)
        {
            tmp = x;
        }, 1f, 0.45f).OnComplete(delegate
        {
            if (BuyBtn.gameObject.activeSelf)
            {
                BtnHorizonLayoutGroup.enabled = false;
                BuyBtn.gameObject.SetActive(value: false);
            }
        });
        ShopOwnerDialogUiPlayable.Play("fl_attacked", delegate
        {
            if (!BtnHorizonLayoutGroup.enabled)
            {
                BtnHorizonLayoutGroup.enabled = true;
            }
            SGPC.UnlockGamePadInput();
            MainCanvasGroup.blocksRaycasts = true;
        });
        SimpleGuideController.Instance.GuideIndexCache["base_up_button"].Container.SetActive(value: false);
    }

    /// <summary>
    /// The same button serves both presses. In the Normal layer it opens the attack prompt. In any
    /// other layer it starts the duel, only once, guarded by isAttacking.
    /// </summary>
    public void OnDoAttackBtnClick()
    {
        if (FocusLayer == ShopModalFocusLayer.Normal)
        {
            OnAttackBtnClick();
        }
        else
        {
            if (isAttacking)
            {
                return;
            }
            isAttacking = true;
            Debug.Log(" on attack btn click");
            AudioSystem.PlaySe("DRA_SE_001");
            SetConsoleUIActive(active: false);
            SimpleGuideController.Instance.GuideIndexCache["base_down_button"].Container.SetActive(value: false);
            StartCoroutine(DoAttackEvent());
        }
    }

    /// <summary>
    /// Backs out of the attack prompt. The owner returns to idle, the up guide and the Normal
    /// shortcuts come back, and the picked row is reselected when there is one.
    /// SetSkipMonokumaBuyMsgIfNeed keeps that reselection from replacing the cancel line on
    /// gamepad.
    /// </summary>
    public void OnAttackCancelBtnClick()
    {
        ShopOwnerDialogUiPlayable.Play("fl_wait");
        AudioSystem.PlaySe("DRA_SE_003");
        SimpleGuideController.Instance.GuideIndexCache["base_up_button"].Container.SetActive(value: true);
        SetShortCutButtonAction(ShopModalFocusLayer.Normal);
        SetMonokumaText(ShopEvent.AttackCancel);
        SetSkipMonokumaBuyMsgIfNeed();
        if (PickedObj != null)
        {
            SGPC.BindDefaultButtonAndAutoSelect(PickedObj.selfButton, 0f);
        }
    }

    /// <summary>
    /// Sets the one-shot skip only in gamepad mode, so the next PickListObj after a buy or cancel
    /// keeps the owner's current line.
    /// </summary>
    private void SetSkipMonokumaBuyMsgIfNeed()
    {
        if (!GameSetting.IsTouchMode)
        {
            SkipMonokumaBuyMsg = true;
        }
    }

    private void SetShopListUIActive(bool active)
    {
        FrontTabObj.SetActive(active);
        for (int i = 0; i < ListObj.transform.childCount; i++)
        {
            ListObj.transform.GetChild(i).gameObject.SetActive(active);
        }
    }

    private void SetConsoleUIActive(bool active)
    {
        for (int i = 0; i < ConsoleUIObj.Length; i++)
        {
            ConsoleUIObj[i].SetActive(active);
        }
    }

    /// <summary>
    /// Runs the dice duel. It shows the attack line, waits 2 s, switches to the Robbing layer and
    /// swaps the shop UI for the dice UI, then waits for the player to throw. The owner's die is
    /// rolled after the throw, and the outcome is decided only after the player's die animation
    /// reports its end.
    /// </summary>
    private IEnumerator DoAttackEvent()
    {
        SGPC.LockGamePadInputAndClearSelect();
        MainCanvasGroup.blocksRaycasts = false;
        SimpleGuideController.Instance.HideGuide();
        SetMonokumaText(ShopEvent.DoAttack);
        yield return new WaitForSeconds(2f);
        SetShortCutButtonAction(ShopModalFocusLayer.Robbing);
        ShopOwnerDialogUiPlayable.Play("fl_out");
        SPSC.TopLevelDoPlay("Left", "fl_out");
        SPSC.TopLevelDoPlay("UiConsole", "fl_out");
        AttackUI.SetActive(value: true);
        AudioSystem.SetAroundBgm("DRA_SE_020");
        AudioSystem.PlayAroundBgm();
        // Shared flags, set by the dice button and animation callbacks and polled by the WaitUntil
        // steps below.
        bool startThrowDice = false;
        int myDiceResult = 0;
        Action throwDice = delegate
        {
            myDiceResult = ThrowDice();
            startThrowDice = true;
        };
        DiceButton.onClick.AddListener(delegate
        {
            throwDice();
        });
        bool finishedThrowDice = false;
        // Cleared first, so only this duel's listener sets finishedThrowDice.
        MyDiec.AnimationEndEvent.RemoveAllListeners();
        MyDiec.AnimationEndEvent.AddListener(delegate
        {
            finishedThrowDice = true;
        });
        showCanvasGroup(DiceCanvasGroup);
        MyDiec.SetAnimationTriggerName("Idle");
        MonokumaDice.SetAnimationTriggerName("Idle");
        yield return new WaitForSeconds(0.5f);
        SGPC.UnlockGamePadInput();
        MainCanvasGroup.blocksRaycasts = true;
        SGPC.BindDefaultButtonAndAutoSelect(DiceButton);
        // Both waits are needed. startThrowDice releases the owner's roll, and finishedThrowDice
        // holds the result until the player's animation has ended.
        yield return new WaitUntil(() => startThrowDice);
        SGPC.ClearAllEvent();
        // Integer Random.Range excludes its upper bound, so the owner rolls 1 to 5, while
        // GetDiceResult gives the player 1 to 6.
        int monokumaDiceResult = UnityEngine.Random.Range(1, 6);
        yield return new WaitForSeconds(1f);
        MonokumaDice.StopLoopAndSetPoint(monokumaDiceResult);
        yield return new WaitForSeconds(1f);
        yield return new WaitUntil(() => finishedThrowDice);
        AttackBtn.interactable = false;
        ShopOwnerDialogUiPlayable.Play("fl_in_no_btn");
        // The player must beat the owner strictly. With 4 against 4 the attack fails, while a 6
        // always wins because the owner tops out at 5.
        if (myDiceResult > monokumaDiceResult)
        {
            SetMonokumaText(ShopEvent.AttackSuccess);
            yield return new WaitForSeconds(2f);
            AttackUI.SetActive(value: false);
            SPSC.TopLevelDoPlay("Left", "fl_in");
            SPSC.TopLevelDoPlay("UiConsole", "fl_in");
            // Waits for the whole rob phase. Only after RobItem has taken an item are the buttons
            // re-enabled, the Normal shortcuts restored and isAttacking cleared.
            yield return ShowRobUI();
            ShopOwnerDialogUiPlayable.Play("fl_wait");
            DiceButton.interactable = true;
            AttackBtn.interactable = true;
            InitializeSGPCButtonAction();
            isAttacking = false;
            yield break;
        }
        // Losing path. Input stays locked, the guides come back, and a loss message modal is
        // shown. The coroutine waits for that modal to close before switching the BGM, teleporting
        // the player to the Start_1 square and closing the shop.
        SetMonokumaText(ShopEvent.AttackFail);
        SGPC.LockGamePadInputAndClearSelect();
        yield return new WaitForSeconds(2f);
        SimpleGuideController.Instance.GuideIndexCache["base_down_button"].Container.SetActive(value: true);
        SimpleGuideController.Instance.GuideIndexCache["base_up_button"].Container.SetActive(value: true);
        SimpleGuideController.Instance.ShowGuide();
        string messageText = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_dise_battle_lose");
        Browser.ShowModal(string.Format("InGameMessageModal?Message={0}", messageText));
        GetComponent<SimpleAnimplayer>().PlayRandomAnimOnEnd();
        SetTalentPlanGameCoinText(active: true);
        yield return new WaitUntil(() => !Browser.ExistModal("InGameMessageModal"));
        AudioSystem.SwitchBgm("DRA_BGM_000");
        Masu masu = DRAGameMaster.Instance.mapLoader.masuSelecter.GetAllMasuList().Find((Masu i) => i.masuType == MasuType.Start_1);
        yield return DRAGameMaster.Instance.ProcessTeleportationCard(masu, useDoStop: false);
        Close();
        // Local function called from the dice button listener. It disables the button and Cancel,
        // locks input, and presets the die face so the throw animation lands on it. It also stores
        // the roll in the game master as the last throw and as the move amount.
        int ThrowDice()
        {
            DiceButton.interactable = false;
            SGPC.Cancel_ButtonDownAction = null;
            SGPC.LockGamePadInput();
            AudioSystem.PauseAroundBgm();
            AudioSystem.PlaySe("DRA_SE_021");
            int num = GetDiceResult();
            MyDiec.PresetDiceResultPoint(num);
            MyDiec.SetAnimationTriggerName("ThrowForShop");
            MyDiec.animator.SetBool("ResetPos", value: false);
            DiceCanvasGroup.interactable = false;
            DRAGameMaster.Instance.lastThrowDiceNumber = num;
            DRAGameMaster.Instance.canMoveAmount = num;
            return num;
        }
    }

    /// <summary>
    /// Player roll, with two overrides checked in order. The one-shot DebugAttackWin returns 6;
    /// then a positive DRAGameMaster.DebugDiceResult is returned on every call. Otherwise the roll
    /// is a uniform 1 to 6.
    /// </summary>
    private int GetDiceResult()
    {
        if (DebugAttackWin)
        {
            DebugAttackWin = false;
            return 6;
        }
        if (DRAGameMaster.Instance.DebugDiceResult > 0)
        {
            return DRAGameMaster.Instance.DebugDiceResult;
        }
        return UnityEngine.Random.Range(1, 7);
    }

    private void hideCanvasGroup(CanvasGroup target)
    {
        target.alpha = 0f;
        target.interactable = false;
        target.blocksRaycasts = false;
    }

    private void showCanvasGroup(CanvasGroup target)
    {
        target.alpha = 1f;
        target.interactable = true;
        target.blocksRaycasts = true;
    }

    /// <summary>
    /// Rob phase after a won duel. It waits until the list panel is active again, forces the buy
    /// tab, hides the sell tab and renames the buy tab. It then waits until RobItem clears
    /// isRobbing before restoring the tab, console UI, guides and buy label.
    /// </summary>
    private IEnumerator ShowRobUI()
    {
        isRobbing = true;
        yield return new WaitUntil(() => ListObj.activeSelf);
        ClickTab(0);
        Tabs[1].SetActive(value: false);
        BuyTabText.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_shop_rob");
        if (!GameSetting.IsTouchMode)
        {
            // ClickTab just reset lastOnSelectItemIndex to 0, so in gamepad mode this selects the
            // first row and needs the buy list to be non-empty.
            listButton[lastOnSelectItemIndex].Select();
        }
        yield return new WaitUntil(() => !isRobbing);
        RobBtn.gameObject.SetActive(value: false);
        Tabs[1].SetActive(value: true);
        SetConsoleUIActive(active: true);
        SimpleGuideController.Instance.GuideIndexCache["base_up_button"].Container.SetActive(value: true);
        SimpleGuideController.Instance.GuideIndexCache["base_down_button"].Container.SetActive(value: true);
        BuyTabText.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "shop_buy");
    }

    /// <summary>
    /// Confirms the rob in a shop dialogue. On yes, the picked item is bought at price 0 and
    /// isRobbing is cleared, which releases ShowRobUI. On no, the rob phase continues and another
    /// row can be picked.
    /// </summary>
    public void RobItem()
    {
        SGPC.LockGamePadInputAndClearSelect();
        ListObjCanvasGroup.interactable = false;
        RobBtn.interactable = false;
        ModalOption shopDialogueOption = SetShopDialogueOption("msg_shop_rob2");
        AudioSystem.PlaySe("DRA_SE_009");
        Browser.ShowModal<bool>("YesNoDialogueModal", shopDialogueOption).Then(delegate(bool res)
        {
            if (res)
            {
                BuyItem(0);
                isRobbing = false;
                UpdateUI();
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange("IkuseEquipmentShopModal");
            }
            SGPC.UnlockGamePadInput();
            ListObjCanvasGroup.interactable = true;
            RobBtn.interactable = true;
        });
    }

    /// <summary>
    /// Starts a purchase or sale of PickedObj at its displayed price, or at 0 when isFree. The coin
    /// check applies only to the buy tab, since selling never needs coins. In touch mode the
    /// button's "fl_ok" animation plays before BuyAction starts.
    /// </summary>
    public void OnBuyBtnClick(bool isFree = false)
    {
        if (onlyView)
        {
            return;
        }
        if (PickedObj != null)
        {
            // The price is read back from the row's text, so it is the discounted price computed
            // in CreateListObj, not the table price.
            int price = (isFree ? 0 : int.Parse(PickedObj.Price.text));
            if (DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei) < price && _shopState != ShopState.Sold)
            {
                AudioSystem.PlaySe("V3_SE_000");
                return;
            }
            SGPC.LockGamePadInputAndClearSelect(false);
            MainCanvasGroup.blocksRaycasts = false;
            if (GameSetting.IsTouchMode)
            {
                BuyBtn.GetComponent<UIPlayable>().Play("fl_ok", delegate
                {
                    StartCoroutine(BuyAction(price));
                });
            }
            else
            {
                StartCoroutine(BuyAction(price));
            }
        }
    }

    /// <summary>
    /// Confirmation loop for one transaction. The first dialogue asks to buy or sell, or, when the
    /// card bag is full, only reports the error. For equipment weaker than the piece in the same
    /// slot, a second warning follows. Refusing the warning returns to the first dialogue, and
    /// refusing the first dialogue ends without a change. Afterwards the list is rebuilt only if
    /// something was bought or sold, and input and a row selection are restored.
    /// </summary>
    private IEnumerator BuyAction(int price)
    {
        bool updateUI = true;
        AudioSystem.PlaySe("DRA_SE_006");
        // Clears updateUI, so no rebuild happens when nothing changed.
        Action cancelAction = delegate
        {
            updateUI = false;
        };
        ModalOption modalOption;
        Action action;
        if (currentTabIndex == 0)
        {
            // A card buy needs a free bag slot. For example, with a maximum of 10 and 10 cards in
            // the bag, the error dialogue is shown instead.
            if (!PickedObj.isCard || MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag.Count < DRAGameMaster.Instance.PlayerMaxCardStacks)
            {
                modalOption = SetShopDialogueOption("msg_buy");
                action = delegate
                {
                    BuyItem(price);
                    SetSkipMonokumaBuyMsgIfNeed();
                    AudioSystem.PlaySe("DRA_SE_036");
                };
            }
            else
            {
                // This branch's action is cancelAction, so confirming the error still leaves the
                // UI unrebuilt.
                modalOption = SetShopDialogueOption("buy_error", onlyYes: true);
                action = delegate
                {
                    cancelAction();
                };
            }
        }
        else
        {
            modalOption = SetShopDialogueOption("msg_sale");
            action = delegate
            {
                SoldItem(price);
                SetSkipMonokumaBuyMsgIfNeed();
                AudioSystem.PlaySe("DRA_SE_036");
            };
        }
        // ShowModal reports through a promise callback, so these flags carry its result back into
        // the coroutine.
        bool firstCheckFinished = false;
        bool firstCheckRes = false;
        Action trigger = delegate
        {
            firstCheckFinished = false;
            Browser.ShowModal<bool>("YesNoDialogueModal", modalOption).Then(delegate(bool res)
            {
                firstCheckRes = res;
                firstCheckFinished = true;
            });
        };
        while (true)
        {
            trigger();
            yield return new WaitUntil(() => firstCheckFinished);
            if (!firstCheckRes)
            {
                cancelAction();
                break;
            }
            bool secondCheckFinished = true;
            bool secondCheckRes = true;
            // Only the buy tab lists equipment, so PickedObj.inListId indexes sell_equipList
            // whenever this branch runs.
            if (!PickedObj.isCard)
            {
                IkuseiEquipmentList.SimpleEquipment simpleEquipment = sell_equipList[PickedObj.inListId].GetSimpleEquipment();
                // Set when the candidate is weaker in its slot: a weapon with lower strength than
                // the equipped weapon, or armour with lower vitality than the equipped armour.
                // Other equipment types never warn.
                bool flag = false;
                if (simpleEquipment.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON)
                {
                    if (simpleEquipment.property.m_str < MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Weapon.property.m_str)
                    {
                        flag = true;
                    }
                }
                else if (simpleEquipment.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR && simpleEquipment.property.m_vit < MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Armor.property.m_vit)
                {
                    flag = true;
                }
                if (flag)
                {
                    secondCheckFinished = false;
                    ModalOption secondCheckOption = new ModalOption();
                    ShopYesNoDialogueOption yesNoDialogueOption = new ShopYesNoDialogueOption();
                    yesNoDialogueOption.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_shop_paradown");
                    yesNoDialogueOption.yesNoWindowType = YesNoWindowType.Square;
                    secondCheckOption.Param = yesNoDialogueOption;
                    // The second dialogue uses the same modal name, so it waits until the first
                    // has closed before opening.
                    yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
                    Browser.ShowModal<bool>("YesNoDialogueModal", secondCheckOption).Then(delegate(bool res)
                    {
                        secondCheckRes = res;
                        secondCheckFinished = true;
                    });
                    secondCheckOption = null;
                }
            }
            yield return new WaitUntil(() => secondCheckFinished);
            // Also waits for the last dialogue to close before the action runs or the loop asks
            // again.
            yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
            if (secondCheckRes)
            {
                action();
                break;
            }
        }
        if (updateUI)
        {
            UpdateUI();
        }
        SimpleGuideController.Instance.ShowGudieByPageOrModalChange("IkuseEquipmentShopModal");
        SGPC.UnlockGamePadInput(0.15f);
        MainCanvasGroup.blocksRaycasts = true;
        // Reselects the remembered row only when nothing is selected and rows exist. listButton
        // can be empty after the last item is bought.
        if (SGPC.lastSelect == null && listButton.Count > 0)
        {
            SGPC.BindDefaultButtonAndAutoSelect(listButton[lastOnSelectItemIndex], 0f);
        }
    }

    /// <summary>
    /// Refreshes everything after a transaction: the game UI, the coin text and the current tab's
    /// rows. The clamp keeps the index inside a shorter list, and it becomes -1 when the list is
    /// empty.
    /// </summary>
    private void UpdateUI()
    {
        TalentPlanGame.Instance.UpdateAllUi();
        UpdateCoinText();
        ReloadList(currentTabIndex);
        lastOnSelectItemIndex = Mathf.Min(lastOnSelectItemIndex, listButton.Count - 1);
    }

    /// <summary>
    /// Builds the shop yes/no dialogue for the picked row. For equipment buys and robs it also
    /// previews the stat change. It reads attack and defence, equips the candidate, reads them
    /// again and puts the old piece back, so the dialogue can show, for example, ATK 40 → 55.
    /// </summary>
    private ModalOption SetShopDialogueOption(string messageKey, bool onlyYes = false)
    {
        ModalOption modalOption = new ModalOption();
        ShopYesNoDialogueOption shopYesNoDialogueOption = new ShopYesNoDialogueOption();
        shopYesNoDialogueOption.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, messageKey);
        shopYesNoDialogueOption.yesNoWindowType = YesNoWindowType.Shop;
        shopYesNoDialogueOption.OnlyYes = onlyYes;
        shopYesNoDialogueOption.ItemName = PickedObj.EquipName.text;
        shopYesNoDialogueOption.ItemImageSprite = PickedObj.icon.sprite;
        if (!PickedObj.isCard && (messageKey == "msg_buy" || messageKey == "msg_shop_rob2"))
        {
            DRAUserData.CharacterIkuseiData.IkuseiDefAtkValue ikuseiDefAndAtk = MonoSingleton<DRAUserData>.Instance.IkuseiData.GetIkuseiDefAndAtk();
            DraIkuseiEnums.EquipmentType equipmentType = sell_equipList[PickedObj.inListId].EquipmentType;
            if (equipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON)
            {
                // The old piece is kept so it can be re-equipped right after. The first
                // GetIkuseiDefAndAtk call has to stay before the swap so that it holds the current
                // values.
                IkuseiEquipmentList.SimpleEquipment weapon = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Weapon;
                MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(sell_equipList[PickedObj.inListId].GetSimpleEquipment());
                DRAUserData.CharacterIkuseiData.IkuseiDefAtkValue ikuseiDefAndAtk2 = MonoSingleton<DRAUserData>.Instance.IkuseiData.GetIkuseiDefAndAtk();
                MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(weapon);
                shopYesNoDialogueOption.ChangeStatus = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_buy_atk");
                shopYesNoDialogueOption.OriStatusValue = ikuseiDefAndAtk.Atk;
                shopYesNoDialogueOption.NewStatusValue = ikuseiDefAndAtk2.Atk;
            }
            else if (equipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR)
            {
                IkuseiEquipmentList.SimpleEquipment armor = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Armor;
                MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(sell_equipList[PickedObj.inListId].GetSimpleEquipment());
                DRAUserData.CharacterIkuseiData.IkuseiDefAtkValue ikuseiDefAndAtk3 = MonoSingleton<DRAUserData>.Instance.IkuseiData.GetIkuseiDefAndAtk();
                MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(armor);
                shopYesNoDialogueOption.ChangeStatus = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_buy_def");
                shopYesNoDialogueOption.OriStatusValue = ikuseiDefAndAtk.Def;
                shopYesNoDialogueOption.NewStatusValue = ikuseiDefAndAtk3.Def;
            }
        }
        modalOption.Param = shopYesNoDialogueOption;
        return modalOption;
    }

    /// <summary>
    /// Deducts the price as a negative coin add. A card goes into the bag and stays on sale.
    /// Equipment is recorded, equipped at once, and removed from both sell_equipList and
    /// listButton, so the inListId of later rows is off by one until ReloadList reassigns it.
    /// </summary>
    private void BuyItem(int price)
    {
        DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, -price);
        if (PickedObj.isCard)
        {
            bought_cardList.Add(sell_cardList[PickedObj.inListId]);
            MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(sell_cardList[PickedObj.inListId].GetSimpleCard());
            AudioSystem.PlaySe("V3_SE_156");
        }
        else
        {
            bought_equipList.Add(sell_equipList[PickedObj.inListId]);
            // 16 is the record type for ordinary equipment and 103 for Jinki, as passed to
            // AddGetTypeVellalixRecode.
            int type = 16;
            if (sell_equipList[PickedObj.inListId].EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_JINKI)
            {
                type = 103;
                BuyJinki(sell_equipList[PickedObj.inListId].m_ID);
            }
            MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddGetTypeVellalixRecode(type, sell_equipList[PickedObj.inListId].m_ID);
            MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(sell_equipList[PickedObj.inListId].GetSimpleEquipment());
            sell_equipList.Remove(sell_equipList[PickedObj.inListId]);
            listButton.Remove(PickedObj.selfButton);
        }
        MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddVellalixRecode(21);
        SetMonokumaText(ShopEvent.Buy);
    }

    /// <summary>
    /// Completes the mission tied to each of equipment ids 17 to 21. Any other id completes none,
    /// but the mission message is refreshed in every case.
    /// </summary>
    private void BuyJinki(int id)
    {
        switch (id)
        {
            case 17:
                MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_jinki1");
                break;
            case 18:
                MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_jinki2");
                break;
            case 19:
                MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_jinki3");
                break;
            case 20:
                MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_jinki4");
                break;
            case 21:
                MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_jinki5");
                break;
        }
        TalentPlanGame.Instance?.SetMissionMessage();
    }

    /// <summary>
    /// Pays the sell price, then removes the matching card from the bag. The description is cleared
    /// because the row goes away on the next rebuild.
    /// </summary>
    private void SoldItem(int price)
    {
        ItemDescriptionText.text = "";
        DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, price);
        // Maps inListId back to the bag through the same sellable filter that ReloadList uses.
        List<DraIkuseiEnums.CardType> unSellAbleList = new List<DraIkuseiEnums.CardType>
        {
            DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE,
            DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE_UNSELLABLE_CANTHROW
        };
        IkuseiCardList.SimpleCard soldCard = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag.Where((IkuseiCardList.SimpleCard item) => !unSellAbleList.Contains(item.CardType) && !unSellAbleList.Contains(DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(item.m_ID).CardType)).ElementAt(PickedObj.inListId);
        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.RemoveCard(soldCard);
        SetMonokumaText(ShopEvent.Sold);
    }

    /// <summary>
    /// Switches to buy (0) or sell (1). The index, cast, becomes _shopState, and the tab art,
    /// labels and dialogue sprite follow it. The row list is rebuilt and scrolled to the top, and
    /// the row memory is reset. During robbing, the owner line and the description are kept.
    /// </summary>
    public void ClickTab(int tabIndex)
    {
        if (!isRobbing)
        {
            MonokumaText.text = (ItemDescriptionText.text = "");
        }
        _shopState = (ShopState)tabIndex;
        for (int i = 0; i < Tabs.Length; i++)
        {
            bool flag = false;
            if (tabIndex == i)
            {
                flag = true;
            }
            Tabs[i].SetActive(!flag);
            FrontTabs[i].SetActive(flag);
        }
        // Resetting here means a tab switch always starts at the first row.
        lastOnSelectItemIndex = 0;
        itemLestSelectButton = null;
        BuyButton.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, BuyButtonStrings[tabIndex]);
        ValueText.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, valueStrings[tabIndex]);
        SetLeftDialogueColor(tabIndex);
        ReloadList(tabIndex);
        ListScrollbar.value = 1f;
        string key = ((tabIndex == 0) ? "shop_buy" : "shop_sale");
        BuyBtnText.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, key);
    }

    private void SetLeftDialogueColor(int tabIndex)
    {
        if (tabIndex == 0)
        {
            LeftDialogueImg.sprite = BuyModeDialogueSprite;
        }
        else
        {
            LeftDialogueImg.sprite = SoldModeDialogueSprite;
        }
    }

    /// <summary>
    /// Collects the rows for a tab. The buy tab uses cached stock. The sell tab builds cards from
    /// the bag and leaves equipment empty, so only cards can be sold. Any visible buy button is
    /// hidden, since no row is picked after a rebuild.
    /// </summary>
    private void ReloadList(int tabIndex)
    {
        currentTabIndex = tabIndex;
        ItemDescriptionText.text = "";
        equipInfo.DestroyAll();
        List<IkuseiEquipmentList.EquipmenetList> equipList = new List<IkuseiEquipmentList.EquipmenetList>();
        List<IkuseiCardList.CardList> cardList = new List<IkuseiCardList.CardList>();
        if (tabIndex == 0)
        {
            Debug.Log("購入リスト");
            // Both stock lists are fetched together whenever sell_cardList is empty. They
            // therefore stay cached from the first buy-tab visit as long as the island sells at
            // least one card.
            if (sell_cardList.Count == 0)
            {
                sell_cardList = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListsByIsland(currentIsland);
                sell_equipList = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetListsByIsland(currentIsland);
            }
            equipList = sell_equipList;
            cardList = sell_cardList;
        }
        else
        {
            Debug.Log("売却リスト");
            if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag.Count > 0)
            {
                List<DraIkuseiEnums.CardType> unSellAbleList = new List<DraIkuseiEnums.CardType>
                {
                    DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE,
                    DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE_UNSELLABLE_CANTHROW
                };
                // Cards are filtered twice: by the type stored on the bag card, and by the type in
                // the card table for its id.
                List<IkuseiCardList.SimpleCard> list = (from item in MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag
                                                        where !unSellAbleList.Contains(item.CardType)
                                                        select item).ToList();
                if (list.Count > 0)
                {
                    cardList = (from item in list
                                select DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(item.m_ID) into item
                                where !unSellAbleList.Contains(item.CardType)
                                select item).ToList();
                }
            }
        }
        if (BuyBtn.gameObject.activeSelf)
        {
            BuyBtn.gameObject.SetActive(value: false);
        }
        CreateListObj(equipList, cardList, tabIndex);
    }

    /// <summary>
    /// Creates one row per listed item, equipment rows first, then card rows. Equipment whose
    /// unlock limit names a recognised monokemono is listed only when four conditions hold: the
    /// player's highest battle level reaches the parsed level, that monokemono has been killed, the
    /// item is not already an owned Jinki, and FinalBUGWorldMode is off. Buy prices are scaled by
    /// the discount.
    /// </summary>
    private void CreateListObj(List<IkuseiEquipmentList.EquipmenetList> equipList, List<IkuseiCardList.CardList> cardList, int tabIndex)
    {
        int i = 0;
        // Multiplier for buy prices, truncated to an int. For example, 150 × 0.8 gives 120, and 99
        // × 0.8 = 79.2 becomes 79.
        float num = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.ShopDiscount;
        listButton.Clear();
        // Maps an equipment's languageKey to the monokemono named in its unlock limit.
        // Dictionary.Add throws on a repeated key, so each listed item may name at most one
        // recognised monokemono.
        Dictionary<string, DraIkuseiEnums.EnemyRole> jingiUnlockLimitToEnemyRole = new Dictionary<string, DraIkuseiEnums.EnemyRole>();
        // Splits each non-empty UnlockLimit on '&' into separate conditions and passes each one to
        // limitConvert.
        void checkEquipmenetUnlockLimit()
        {
            foreach (IkuseiEquipmentList.EquipmenetList item in equipList)
            {
                if (item.UnlockLimit.Length == 0)
                {
                    continue;
                }
                if (item.UnlockLimit.Contains('&'))
                {
                    string[] array = item.UnlockLimit.Split('&');
                    foreach (string limit in array)
                    {
                        limitConvert(limit, item.languageKey);
                    }
                }
                else
                {
                    limitConvert(item.UnlockLimit, item.languageKey);
                }
            }
        }
        // Lowercases the condition and ignores dungeon_stage conditions. For mokemono conditions
        // it reads the second '_'-separated token: tora, hebi, tori, uma and hito map to the
        // island 1 to 4 and last monokemono roles, and any other token adds nothing.
        void limitConvert(string limit, string itemSpriteKey)
        {
            string text = limit.ToLower();
            if (text.Contains("dungeon_stage"))
            {
                return;
            }
            if (text.Contains("mokemono"))
            {
                DraIkuseiEnums.EnemyRole value = DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_UNKNOWN;
                string text2 = text.Split('_')[1];
                switch (text2)
                {
                    case "tora":
                        value = DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_1_MONOKEMONO;
                        break;
                    case "hebi":
                        value = DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_2_MONOKEMONO;
                        break;
                    case "tori":
                        value = DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_3_MONOKEMONO;
                        break;
                    case "uma":
                        value = DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_4_MONOKEMONO;
                        break;
                    case "hito":
                        value = DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_LAST_MONOKEMONO;
                        break;
                }
                if (value != DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_UNKNOWN)
                {
                    jingiUnlockLimitToEnemyRole.Add(itemSpriteKey, value);
                }
            }
        }
        Dictionary<DraIkuseiEnums.EnemyRole, int> enemyRoleToUnlockLevel = new Dictionary<DraIkuseiEnums.EnemyRole, int>();
        checkEquipmenetUnlockLimit();
        // Reads each mapped item's unlock level from the text after the last '_' of its first '&'
        // condition, e.g. "..._30" gives 30. Only the first level seen for a role is kept, and the
        // later lookup expects every mapped role to have one.
        foreach (IkuseiEquipmentList.EquipmenetList item2 in sell_equipList)
        {
            if (jingiUnlockLimitToEnemyRole.ContainsKey(item2.languageKey))
            {
                string[] array = item2.UnlockLimit.Split('&');
                int num2 = 999;
                int.TryParse(array[0].Split('_').Last(), out num2);
                if (jingiUnlockLimitToEnemyRole.ContainsKey(item2.languageKey) && !enemyRoleToUnlockLevel.ContainsKey(jingiUnlockLimitToEnemyRole[item2.languageKey]))
                {
                    enemyRoleToUnlockLevel.Add(jingiUnlockLimitToEnemyRole[item2.languageKey], num2);
                }
            }
        }
        int highestBattleLevel = MonoSingleton<DRAUserData>.Instance.BattleData.HighestBattleLevel;
        // equipList is sell_equipList on the buy tab and empty on the sell tab.
        foreach (IkuseiEquipmentList.EquipmenetList item3 in equipList)
        {
            if (jingiUnlockLimitToEnemyRole.ContainsKey(item3.languageKey) && item3.UnlockLimit.Length > 0)
            {
                DraIkuseiEnums.EnemyRole eName = jingiUnlockLimitToEnemyRole[item3.languageKey];
                bool num4 = highestBattleLevel >= enemyRoleToUnlockLevel[eName];
                bool flag = VellalixManager.Instance.KilledMonokemono.Contains((int)eName);
                bool num5 = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Jinki.Where((IkuseiEquipmentList.SimpleEquipment e) => e.m_ID == item3.m_ID).Count() > 0;
                // Any failing check skips the row. When all checks pass, or when the item has no
                // mapped limit at all, the row is created.
                if ((!num4 || !flag) || num5 || MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
                {
                    continue;
                }
            }
            IkuseEquipmentInfo component = equipInfo.LoadOrCreate().GetComponent<IkuseEquipmentInfo>();
            component.isCard = false;
            // Index in the whole source list, so hidden items still take up positions. inListId
            // can therefore differ from the row's position in listButton.
            component.inListId = equipList.IndexOf(item3);
            component.languageKey = item3.languageKey;
            component.EquipName.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiEquip, item3.languageKey);
            component.ItemDescription = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiEquip, "info_" + item3.languageKey);
            if (tabIndex == 0 && item3.Price > 0)
            {
                component.Price.text = ((int)((float)item3.Price * num)).ToString() ?? "";
            }
            else
            {
                component.Price.text = item3.Price.ToString();
            }
            component.SetIcon(item3.EquipmentType);
            i++;
            listButton.Add(component.selfButton);
        }
        i = 0;
        foreach (IkuseiCardList.CardList item4 in cardList)
        {
            IkuseEquipmentInfo component2 = equipInfo.LoadOrCreate().GetComponent<IkuseEquipmentInfo>();
            component2.isCard = true;
            // Indexes into the filtered cardList, which is not the player's CardBag. SoldItem
            // maps this index back to CardBag through the same filter.
            component2.inListId = cardList.IndexOf(item4);
            component2.EquipName.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, item4.m_ItemName);
            component2.ItemDescription = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, item4.m_ItemDescription);
            if (tabIndex == 0 && item4.Price > 0)
            {
                component2.Price.text = ((int)((float)item4.Price * num)).ToString() ?? "";
            }
            else
            {
                // Used for the sell tab and for free cards on the buy tab: the table price divided
                // by 5 with integer division, e.g. 150 gives 30, 7 gives 1 and 0 gives 0.
                component2.Price.text = (item4.Price / 5).ToString();
            }
            component2.SetIcon("Card");
            i++;
            listButton.Add(component2.selfButton);
        }
        // After the entry line, a rebuild reselects the remembered row, clamped to the last row.
        // During entry nothing is selected here, because ShowMonokumaEnterText does that. An empty
        // list hands focus to AttackBtn.
        if (listButton.Count > 0)
        {
            if (!isEnterShop)
            {
                lastOnSelectItemIndex = Mathf.Min(listButton.Count - 1, lastOnSelectItemIndex);
                if (listButton.Count > lastOnSelectItemIndex)
                {
                    SGPC.BindDefaultButtonAndAutoSelect(listButton[lastOnSelectItemIndex], 0f, replaceLastSelect: true);
                }
            }
        }
        else
        {
            SGPC.BindDefaultButtonAndAutoSelect(AttackBtn, 0f);
        }
        SetListButtonNavigation();
    }

    /// <summary>
    /// Chains the rows vertically: each row's up points to the row before it, and that row's down
    /// points back to it. Navigation is a struct, so both copies are changed and written back. The
    /// first row's up and the last row's down are left as they were.
    /// </summary>
    private void SetListButtonNavigation()
    {
        for (int i = 0; i < listButton.Count; i++)
        {
            Button button = ((i - 1 >= 0) ? listButton[i - 1] : null);
            if (button != null)
            {
                Navigation navigation = listButton[i].navigation;
                Navigation navigation2 = button.navigation;
                navigation.selectOnUp = button;
                navigation2.selectOnDown = listButton[i];
                listButton[i].navigation = navigation;
                button.navigation = navigation2;
            }
        }
    }

    /// <summary>
    /// Called when a row becomes selected. It moves the highlight, shows the description and
    /// records the row's position. The owner comments on the pick unless the one-shot skip is set,
    /// in which case the flag is cleared, or unless the entry line is still pending.
    /// </summary>
    public void PickListObj(IkuseEquipmentInfo newPickObj)
    {
        if (PickedObj != null)
        {
            PickedObj.UnPick();
        }
        newPickObj.Pick();
        PickedObj = newPickObj;
        ItemDescriptionText.text = newPickObj.ItemDescription;
        lastOnSelectItemIndex = listButton.IndexOf(newPickObj.selfButton);
        if (!SkipMonokumaBuyMsg)
        {
            if (!isEnterShop)
            {
                if (currentTabIndex == 0)
                {
                    SetMonokumaText(ShopEvent.TapBuyItem);
                }
                else
                {
                    SetMonokumaText(ShopEvent.TapSoldItem);
                }
            }
        }
        else
        {
            SkipMonokumaBuyMsg = false;
        }
    }

    /// <summary>
    /// Touch mode needs two steps. A tap selects the row and reveals BuyBtn in the Normal layer or
    /// RobBtn in the Robbing layer, and does nothing in AskRob. On gamepad, confirming a row acts
    /// at once: it robs during the rob phase and buys or sells otherwise.
    /// </summary>
    public void ClickListObj(IkuseEquipmentInfo newPickObj)
    {
        if (GameSetting.IsTouchMode)
        {
            if (FocusLayer != ShopModalFocusLayer.AskRob)
            {
                AudioSystem.Common_SelectSe();
            }
            if (FocusLayer == ShopModalFocusLayer.Normal)
            {
                newPickObj.SelectThis();
                if (!BuyBtn.gameObject.activeSelf && !onlyView)
                {
                    BuyBtn.gameObject.SetActive(value: true);
                }
            }
            else if (FocusLayer == ShopModalFocusLayer.Robbing)
            {
                newPickObj.SelectThis();
                if (!RobBtn.gameObject.activeSelf)
                {
                    RobBtn.gameObject.SetActive(value: true);
                }
            }
        }
        else if (isRobbing)
        {
            RobItem();
        }
        else
        {
            OnBuyBtnClick();
        }
    }

    /// <summary>
    /// Plays the closing animation and farewell line only once, guarded by isPlayingEnd.
    /// </summary>
    public void PlayClose()
    {
        if (!isPlayingEnd)
        {
            isPlayingEnd = true;
            SAplayer.PlayRandomAnimOnEnd();
            SetMonokumaText(ShopEvent.OutShop);
        }
    }

    /// <summary>
    /// Builds the owner's line from the owner name and the event's number, e.g. monodam with Buy
    /// gives "msg_shop_monodam_3". View-only mode hides the line instead, and during robbing the
    /// text is left unchanged.
    /// </summary>
    private void SetMonokumaText(ShopEvent shopEvent)
    {
        Debug.Log($"shop event : {shopEvent}");
        if (onlyView)
        {
            if (MonokumaText.gameObject.activeSelf)
            {
                MonokumaText.gameObject.SetActive(value: false);
            }
            return;
        }
        if (!isRobbing)
        {
            string key = $"msg_shop_{shopOwner}_{(int)shopEvent}";
            string languageDataByGroupAndKey = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, key);
            MonokumaText.text = languageDataByGroupAndKey;
        }
    }

    /// <summary>
    /// Shows the entry line. View-only mode shows it and selects the first row at once. Otherwise
    /// setMonokumaTextThenBindButton runs only while isEnterShop holds. Both paths expect at least
    /// one row.
    /// </summary>
    public void ShowMonokumaEnterText()
    {
        if (onlyView)
        {
            SetMonokumaText(ShopEvent.EnterShop);
            isEnterShop = false;
            SGPC.BindDefaultButtonAndAutoSelect(listButton.First(), 0.1f);
            InitializeSGPCButtonAction();
            MainCanvasGroup.blocksRaycasts = true;
        }
        else if (isEnterShop)
        {
            StartCoroutine(setMonokumaTextThenBindButton(ShopEvent.EnterShop));
        }
    }

    /// <summary>
    /// Shows a line and blocks input while it is read: 1 s on entry, 2 s otherwise. On entry it
    /// then selects the first row and installs the Normal shortcuts. Later calls only select btn
    /// when one is given.
    /// </summary>
    private IEnumerator setMonokumaTextThenBindButton(ShopEvent shopEvent, Button btn = null)
    {
        SetMonokumaText(shopEvent);
        MainCanvasGroup.blocksRaycasts = false;
        SGPC.LockGamePadInputAndClearSelect();
        float num = ((!isEnterShop) ? 2f : 1f);
        yield return new WaitForSeconds(num);
        if (isEnterShop)
        {
            isEnterShop = false;
            SGPC.BindDefaultButtonAndAutoSelect(listButton.First(), 0f, replaceLastSelect: true);
            InitializeSGPCButtonAction();
        }
        else if (btn != null)
        {
            SGPC.BindDefaultButtonAndAutoSelect(btn, 0f);
        }
        MainCanvasGroup.blocksRaycasts = true;
        SGPC.UnlockGamePadInput(0f);
    }

    /// <summary>
    /// Closes without asking. Input is locked and raycasts are blocked before closeAnimation runs,
    /// so nothing can be clicked during the exit.
    /// </summary>
    public void DoClose()
    {
        base.ModalResult = false;
        SGPC.LockGamePadInput();
        MainCanvasGroup.blocksRaycasts = false;
        StartCoroutine(closeAnimation());
    }

    /// <summary>
    /// Outside view-only mode, the farewell line shows for 1 s first. Then the exit animation
    /// plays, the guides come back, the modal closes, and the game's coin display is shown again.
    /// </summary>
    private IEnumerator closeAnimation()
    {
        if (!onlyView)
        {
            SetMonokumaText(ShopEvent.OutShop);
            yield return new WaitForSeconds(1f);
        }
        GetComponent<SimpleAnimplayer>().PlayRandomAnimOnEnd();
        SimpleGuideController.Instance.GuideIndexCache["base_down_button"].Container.SetActive(value: true);
        SimpleGuideController.Instance.GuideIndexCache["base_up_button"].Container.SetActive(value: true);
        Close();
        SetTalentPlanGameCoinText(active: true);
    }

    /// <summary>
    /// Asks before leaving, except in view-only mode. On no, input unlocks after 0.15 s and the
    /// shop's guide is shown again.
    /// </summary>
    public void AskClose()
    {
        if (onlyView)
        {
            DoClose();
            return;
        }
        ModalOption modalOption = new ModalOption();
        YesNoDialogueOption yesNoDialogueOption = new YesNoDialogueOption();
        yesNoDialogueOption.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "shop_go_away");
        modalOption.Param = yesNoDialogueOption;
        SGPC.LockGamePadInputAndClearSelect(false);
        AudioSystem.PlaySe("DRA_SE_006");
        Browser.ShowModal<bool>("YesNoDialogueModal", modalOption).Then(delegate(bool res)
        {
            if (res)
            {
                DoClose();
            }
            else
            {
                SGPC.UnlockGamePadInput(0.15f);
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange("IkuseEquipmentShopModal");
            }
        });
    }

    /// <summary>
    /// Returns a button to its idle animation. Non-touch mode uses the "fl_wait_on" variant.
    /// </summary>
    public void OnBtnAnimateEnd(UIPlayable uiPlayable)
    {
        if (GameSetting.IsTouchMode)
        {
            uiPlayable.Play("fl_wait");
        }
        else
        {
            uiPlayable.Play("fl_wait_on");
        }
    }

    /// <summary>
    /// Restores the off-screen arrow marker that OnActivateWidget hid in view-only mode.
    /// </summary>
    public override void OnFinishWidget(ModalOption Option)
    {
        if (onlyView)
        {
            OffScreenArrowMarker.Instance.SetShowEnableWithCache(true);
        }
    }

    /// <summary>
    /// Plays the selection sound only for gamepad, since touch taps get their sound in
    /// ClickListObj.
    /// </summary>
    public void OnPlaySelectSE()
    {
        if (!GameSetting.IsTouchMode)
        {
            AudioSystem.Common_SelectSe();
        }
    }
}
