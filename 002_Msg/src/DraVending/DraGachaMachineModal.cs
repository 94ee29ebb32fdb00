/*
 * Runs the gacha machine screen for one of three machine types, with gachaType indexing every
 * per-type array here. Activation loads that type's scene, fills texts and sprites, wires the
 * button listeners, prepares the gacha data and binds the gamepad. A turn button opens the
 * confirmation modal; on a yes with enough medals, the draw results feed the ShowGachaPreformace
 * coroutine. That coroutine hands the rewards to DirectorManager, waits for its isEnd, then shows
 * the results modal before restoring input. DirectorManager is replaced from the loaded scene in
 * SceneLoaded, and DoClose removes that handler and fades out before closing.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace DraVending
{
    public class DraGachaMachineModal : Modal
    {
        /// <summary>
        /// Three scene names, so gachaType must stay 0–2, matching the other per-type arrays and
        /// lists.
        /// </summary>
        private string[] secenName = { "VendingMMY", "VendingMMM", "VendingGMM" };
        private DraVendingPage page;
        public int gachaType = 0;

        //轉盤遊戲後的畫面組件
        public CanvasGroup CanvasGroup;

        public CanvasGroup MainContainerCanvasGroup;
        public SimpleGamePadCatcher SGPC;
        public DraGachaMachinePlayableDirectorManager DirectorManager;
        public Gacha gacha;

        [SerializeField] private Button oneTurnBtn;
        [SerializeField] private Button tenTurnBtn;
        [SerializeField] private Button probabilityBtn;
        [SerializeField] private Button probabilityfullScreenBtn;
        [SerializeField] private GameObject probabilityDialog;
        [SerializeField] private TextMeshProUGUI probabilityText;

        [Space(15)]
        [Header("=====【 TopPanel 】=====")]
        //TopPanel
        public GameObject[] CoinCountObj;

        public TextMeshProUGUI[] CoinCountTM;

        /// <summary>
        /// Title sprites for one gacha type, indexed by the current language cast to int.
        /// </summary>
        [Serializable]
        public class MultilingualData
        {
            public Sprite[] MultilingualTitleSprites;
        }

        public List<MultilingualData> GachaMultilingualData;
        public Image TitleImg;

        [Space(15)]
        [Header("=====【 GachaUI 】=====")]
        //GachaUI
        public Sprite[] GachaBtnSprites;

        public Sprite[] GachaCoinSprites;
        public Image[] GachaBtnImg;
        public Image[] GachaCoinImg;

        [Space(15)]
        [Header("=====【 CostText 】=====")]
        //CostText
        public TextMeshProUGUI TurnCostText;

        public TextMeshProUGUI TenTurnCostText;
        string[] languageKey = { "pur_cost_mmm", "pur_cost_mkm", "pur_cost_gmkm" };

        [Space(15)]
        [Header("=====【 Turn Text 】=====")]
        //TimeText
        public TextMeshProUGUI TurnText;

        public TextMeshProUGUI TenTurnText;

        [Space(15)]
        [Header("=====【 Button UI 】=====")]
        //TimeBtn
        public Sprite[] TurnBtnCommonSprites;

        public Sprite[] TurnBtnFocuseSprites;
        public GameObject BackButton;

        [Space(15)]
        [Header("=====【 Banner 】=====")]
        public GachaBannerController BannerController;

        /// <summary>
        /// Indexed by gachaType in CoinNotEnough to pick the not-enough message.
        /// </summary>
        [HideInInspector]
        public List<string> FailLanguageKey = new List<string>
        {
            "msg_not_mmm",
            "msg_not_mkm",
            "msg_not_gmkm"
        };

        //無視「初次進入modal時」立刻觸發的選取目標改變音效
        private bool skipSeOnceAtFirstIntoModal;

        //ButtonTouchMode切換電源按鈕背景
        private struct ButtonImageSprite
        {
            public Sprite NormalSprite;
            public Sprite HighlightSprite;
        }

        /// <summary>
        /// Filled only in touch mode; an empty dictionary makes SetCurrentFocusBtn do nothing.
        /// </summary>
        private Dictionary<Button, ButtonImageSprite> buttonSpriteDic_ = new Dictionary<Button, ButtonImageSprite>();

        public override void OnActivateWidget(ModalOption Option)
        {
            ModalResult = false;
            skipSeOnceAtFirstIntoModal = true;
            // Moving to sibling index 0 draws this modal beneath its sibling UI, so later modals
            // appear above it.
            transform.SetSiblingIndex(0);
            // The cast throws unless Param is a DraVendingPage.
            page = (DraVendingPage)Option.Param;
            gachaType = Option.GetIntParam("gachaType", 0);

            Debug.Log("Gacha Machine OnActivateWidget");

            // The scene load is requested before the UI is built; DirectorManager is only updated
            // once SceneLoaded runs.
            ChangeSceneAndFindReference();
            SetUpUI();
            SetupTopPanel();

            BannerController.SetBannerImg(gachaType);

            oneTurnBtn.onClick.AddListener(() =>
            {
                OnTurnBtnSelect(1);

                if (GameSetting.IsTouchMode)
                {
                    SetCurrentFocusBtn(oneTurnBtn);
                }
            });

            tenTurnBtn.onClick.AddListener(() =>
            {
                OnTurnBtnSelect(10);

                if (GameSetting.IsTouchMode)
                {
                    SetCurrentFocusBtn(tenTurnBtn);
                }
            });

            probabilityBtn.onClick.AddListener(() =>
            {
                OnProbabilityBtnSelect();

                if (GameSetting.IsTouchMode)
                {
                    SetCurrentFocusBtn(probabilityBtn);
                }
            });

            gacha.GachaMachine.InitGacha();
            gacha.GachaMachine.RefreshProbabilityTable((GachaType)gachaType);

            // Only gachaType 0 switches the background music.
            if (gachaType == 0)
            {
                AudioSystem.SwitchBgm("DRA_SE_049", true);
            }

            // Focus on the one-turn button after a 0.5 second delay; gamepad cancel closes the
            // modal with the cancel sound.
            SGPC.BindDefaultButtonAndAutoSelect(oneTurnBtn, 0.5f, false);
            SGPC.Cancel_ButtonDownAction = () => { DoClose(true); };

            SimpleGuideController.Instance.SkipHideGuideOnce();
        }

        private void SceneLoaded(Scene scene, LoadSceneMode mode)
        {
            Debug.Log("SceneLoaded");

            // If no object carries the tag, DirectorManager keeps its previous reference.
            GameObject gachaMachineObj = GameObject.FindGameObjectWithTag("GachaMachine");
            if (gachaMachineObj != null)
            {
                var directorManager = gachaMachineObj.GetComponent<DraGachaMachinePlayableDirectorManager>();
                DirectorManager = directorManager;
            }

            // The fade-in runs only while this modal is still open.
            if (Browser.ExistModal("DraGachaMachineModal"))
            {
                Browser.FadeIn(0.5f, null).Done();
            }
        }

        private void ChangeSceneAndFindReference()
        {
            Debug.Log("ChangeSceneAndFindReference()");
            SceneManager.LoadScene(secenName[gachaType]);
            // SceneManager.LoadScene finishes loading on a later frame, so subscribing right after
            // the call still catches this load.
            SceneManager.sceneLoaded += SceneLoaded;
        }

        public void SetupTopPanel()
        {
            // Fixed at three coin types, so CoinCountTM needs at least three entries.
            for (int i = 0; i < 3; i++)
            {
                CoinCountTM[i].text = DRACoinManager.Instance.GetDataByEnum_S((CoinType)i);
            }

            // Every coin counter is hidden first, so exactly the one for the current gachaType
            // stays visible.
            CoinCountObj.ToList().ForEach(x => x.SetActive(false));
            CoinCountObj[gachaType].SetActive(true);

            // Two-level lookup: gachaType picks the entry, and the current language picks the
            // sprite within it.
            TitleImg.sprite = GachaMultilingualData[gachaType].MultilingualTitleSprites[(int)CommonTextManager.CurrentUseLanguage];
            TitleImg.SetNativeSize();
        }

        public void SetUpUI()
        {
            SetTurnText();
            SetCostText();
            SetTurnBtn();

            // The focus sprites are swapped manually only in touch mode.
            if (GameSetting.IsTouchMode)
            {
                SettingButtonSpriteDic();
            }

            GachaBtnImg.ToList().ForEach(x => x.sprite = (GachaBtnSprites[gachaType]));
            GachaCoinImg.ToList().ForEach(x => x.sprite = GachaCoinSprites[gachaType]);
        }

        private void SettingButtonSpriteDic()
        {
            Action<Button> SetButtonSpriteDic = btn =>
            {
                // Dictionary.Add throws if a button is already a key, so each button can be
                // registered once per dictionary.
                buttonSpriteDic_.Add(btn, new ButtonImageSprite
                {
                    NormalSprite = TurnBtnCommonSprites[gachaType],
                    HighlightSprite = TurnBtnFocuseSprites[gachaType],
                });
                // Turning off Unity's own transition keeps the SpriteState from overriding the
                // sprites set by SetCurrentFocusBtn.
                btn.transition = Selectable.Transition.None;
            };

            SetButtonSpriteDic(oneTurnBtn);
            SetButtonSpriteDic(tenTurnBtn);
            SetButtonSpriteDic(probabilityBtn);
        }
        /// <summary>
        /// The target button gets its highlight sprite and every other registered button is reset
        /// to normal, so one button appears focused.
        /// </summary>
        private void SetCurrentFocusBtn(Button target)
        {
            foreach (var item in buttonSpriteDic_)
            {
                Image img = null;

                if (target == item.Key)
                {
                    if (item.Key.TryGetComponent(out img))
                    {
                        img.sprite = item.Value.HighlightSprite;
                    }
                }
                else
                {
                    item.Key.GetComponent<Image>().sprite = item.Value.NormalSprite;
                }
            }
        }

        private void SetTurnText()
        {
            string localText = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase, "pur_time");
            // Rich-text size tags enlarge the number, giving "<size=80>1</size>" followed by the
            // localized word.
            TurnText.text = "<size=80>1</size>" + localText;
            // For US English only, the word after 10 is shrunk to size 15.
            if (CommonTextManager.CurrentUseLanguage == LanguageKey.US)
            {
                TenTurnText.text = "<size=80>10</size>" + "<size=15>" + localText + "</size>";
            }
            else
            {
                TenTurnText.text = "<size=80>10</size>" + localText;
            }
        }

        private void SetCostText()
        {
            // Fixed multiplier labels; no localized lookup is used here.
            TurnCostText.text = "x1";
            TenTurnCostText.text = "x10";
        }

        private void SetTurnBtn()
        {
            // One SpriteState is shared by all three buttons and applies only while a button's
            // transition is SpriteSwap.
            var option = new SpriteState()
            {
                disabledSprite = TurnBtnCommonSprites[gachaType],
                highlightedSprite = TurnBtnFocuseSprites[gachaType],
                pressedSprite = TurnBtnFocuseSprites[gachaType],
                selectedSprite = TurnBtnFocuseSprites[gachaType],
            };
            oneTurnBtn.spriteState = option;
            tenTurnBtn.spriteState = option;
            probabilityBtn.spriteState = option;
        }

        public void OnTurnBtnSelect(int times)
        {
            // Input stays locked until the cancel path, the not-enough path or the end of
            // ShowGachaPreformace unlocks it.
            SGPC.LockGamePadInput();

            AudioSystem.PlaySe("V3_SE_001", false);
            CanvasGroup.interactable = false;

            AudioSystem.Common_MenuOpenSe();

            // With times 10 this opens "DraGachaMachineConfirmationModal?turn=10"; the
            // confirmation modal reads turn from that query.
            Browser.ShowModal<bool>(string.Format("DraGachaMachineConfirmationModal?turn={0}", times),
                new ModalOption { Param = gachaType }).Done(res =>
                {
                    if (res)
                    {
                        // Medals are checked only after the player confirms, so a shortfall shows
                        // a message instead of drawing.
                        if (!gacha.GachaMachine.CheckCostMedalIsEnough((GachaType)gachaType, times))
                        {
                            CoinNotEnough();
                        }
                        else
                        {
                            // playSE is false because the turn sound already played when the
                            // button was pressed.
                            CoinEnough(times, false);
                        }
                    }
                    else
                    {
                        ConfirmationCancle();
                    }
                });
        }

        /// <summary>
        /// Input and interaction come back only after the result modal closes.
        /// </summary>
        public void CoinNotEnough()
        {
            AudioSystem.PlaySe("V3_SE_000", false);
            string key = FailLanguageKey[gachaType];
            string text =
                    DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                        LanguageDataGroup.Purchase, key);
            PurchaseResultParam result = new PurchaseResultParam { Message = text, IsUseOtherMsg = true };
            Browser.ShowModal<bool>("DraVendingPurchaseResultModal", new ModalOption { Param = result }).Done(_res =>
            {
                SGPC.UnlockGamePadInput();
                CanvasGroup.interactable = true;

                if (SimpleGuideController.Instance)
                {
                    SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraGachaMachineModal");
                }
            });
        }

        public void CoinEnough(int times, bool playSE = true)
        {
            if (playSE)
            {
                AudioSystem.PlaySe("V3_SE_001", false);
            }
            // StartCoroutine runs the performance up to its first wait and returns, so the coin
            // counters update right away.
            List<Reward> rewardResult = gacha.GachaMachine.DrowCard((GachaType)gachaType, times);
            StartCoroutine(ShowGachaPreformace(rewardResult));
            SetupTopPanel();
        }

        public void ConfirmationCancle()
        {
            AudioSystem.Common_MenuCloseSe();
            SGPC.UnlockGamePadInput();
            CanvasGroup.interactable = true;

            if (SimpleGuideController.Instance)
            {
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraGachaMachineModal");
            }
        }

        //抽卡表演流程
        private IEnumerator ShowGachaPreformace(List<Reward> rewardDataList)
        {
            // In touch mode the back button is hidden for the performance and shown again at the
            // end.
            if (GameSetting.IsTouchMode && BackButton.activeSelf)
            {
                BackButton.SetActive(false);
            }

            MainContainerCanvasController(false);

            //把資料送給DirectorManager作為判斷播放動畫依據
            DirectorManager.SetReward(rewardDataList, (GachaType)gachaType);

            //抽卡機表演：卡片掉落
            yield return new WaitForSeconds(0.6f);

            //顯示表演面板，讀跳過影片演出，影片結束後顯示抽卡獎勵結果畫面
            Browser.ShowModal<bool>("DraGachaMachinePerformModal", new ModalOption()).Done(isSkip =>
            {
                // A true result means the perform modal was dismissed by cancel, which starts the
                // skip.
                if (isSkip)
                {
                    StartCoroutine(DirectorManager.Skip(0));
                }
            });

            // Both the skipped and the full performance continue only once isEnd is true; if it
            // never becomes true, input stays locked.
            yield return new WaitUntil(() => DirectorManager.isEnd);

            //關閉跳轉msg面板
            if (Browser.ExistModal("DraGachaMachinePerformModal"))
            {
                Browser.CloseModal("DraGachaMachinePerformModal");
            }

            //顯示獎勵結果面板
            bool isWait = true;
            RewardResultsParam rewardParam = new RewardResultsParam();
            rewardParam.Modal = this;
            rewardParam.RewardList = rewardDataList;
            SimpleGuideController.Instance.SkipShowGuideOnce();
            // The 0.6 second wait is slightly longer than the 0.5 second fade, so the results
            // appear after it.
            Browser.ShowModal("SimpleFadeModal?Duration=0.5&SimpleFadeType=3", null);
            yield return new WaitForSeconds(0.6f);

            Browser.ShowModal<bool>("DraGachaMachineRewardResultsModal", new ModalOption() { Param = rewardParam })
                .Then(
                    isClose =>
                    {
                        if (isClose)
                            isWait = false;
                    });

            yield return new WaitUntil(() => !isWait);

            //抽卡動畫結束
            SGPC.UnlockGamePadInput();
            MainContainerCanvasController(true);

            //恢復遊戲畫面
            CanvasGroup.interactable = true;

            if (SimpleGuideController.Instance)
            {
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraGachaMachineModal");
            }

            if (GameSetting.IsTouchMode && !BackButton.activeSelf)
            {
                BackButton.SetActive(true);
            }
        }

        /// <summary>
        /// Alpha 0 hides the container while it stays active, and the raycast and interaction flags
        /// stop input to it.
        /// </summary>
        public void MainContainerCanvasController(bool enable)
        {
            MainContainerCanvasGroup.alpha = enable ? 1 : 0;
            MainContainerCanvasGroup.blocksRaycasts = enable;
            MainContainerCanvasGroup.interactable = enable;
        }

        public void OnProbabilityBtnSelect()
        {
            AudioSystem.PlaySe("V3_SE_001", false);
            probabilityBtn.interactable = false;

            // Gamepad focus and cancel move to the probability dialog until
            // OnProbabilityDialogClose restores them.
            SGPC.BindDefaultButtonAndAutoSelect(probabilityfullScreenBtn, 0.5f, false);
            SGPC.Cancel_ButtonDownAction = () => { OnProbabilityDialogClose(); };
            probabilityfullScreenBtn.gameObject.SetActive(true);

            probabilityDialog.SetActive(true);
            if (GameSetting.IsTouchMode)
            {
                CanvasGroup.interactable = false;
            }

            string probabilityString = "";
            var gachaGroup = gacha.GachaMachine.GachaProbabilityDic[(GachaType)gachaType];
            // Entry i is labelled with RarityStringList[i], so the two lists must line up by
            // index.
            for (int i = 0; i < gachaGroup.Count; i++)
            {
                // Zero entries are skipped; a value of 12.34 is rounded to 12.3 and shown as the
                // label followed by "12.3%".
                if (gachaGroup[i] != 0)
                {
                    double num = System.Math.Round((double)gachaGroup[i], 1);
                    probabilityString += gacha.GachaMachine.RarityStringList[i] + num.ToString() + "%" + "\n";
                }
            }
            probabilityText.text = probabilityString;
        }

        /// <summary>
        /// Restores focus to the probability button and makes cancel close the whole modal again.
        /// </summary>
        public void OnProbabilityDialogClose()
        {
            AudioSystem.PlaySe("DRA_SE_003", false);
            probabilityBtn.interactable = true;

            SGPC.BindDefaultButtonAndAutoSelect(probabilityBtn, 0.1f, false);
            SGPC.Cancel_ButtonDownAction = () => { DoClose(); };
            probabilityfullScreenBtn.gameObject.SetActive(false);

            probabilityDialog.SetActive(false);
            BackButton.GetComponent<CanvasGroup>().ignoreParentGroups = false;
            if (GameSetting.IsTouchMode)
            {
                CanvasGroup.interactable = true;
            }
        }

        public void DoClose(bool playSE = true)
        {
            // The handler is removed before the early return, so a close ignored during a fade
            // still stops later SceneLoaded calls.
            SceneManager.sceneLoaded -= SceneLoaded;
            // While any SimpleFadeModal is open, a close request does nothing.
            if (Browser.ExistModal("SimpleFadeModal"))
            {
                return;
            }

            if (playSE)
            {
                AudioSystem.Common_CancelSe();
            }

            SGPC.LockGamePadInputAndClearSelect(true);
            StartCoroutine(TransitionAndCloseModal());
        }

        private IEnumerator TransitionAndCloseModal()
        {
            int fadeColor;

            // monoYasine fades to white; the other two types, and any other value, fade to black.
            switch (gachaType)
            {
                case (int)GachaType.monoYasine:
                    fadeColor = (int)SimpleFadeColorType.White;
                    break;

                case (int)GachaType.monoMachine:
                case (int)GachaType.glodMonoMachine:
                default:
                    fadeColor = (int)SimpleFadeColorType.Black;
                    break;
            }

            Browser.ShowModal(string.Format("SimpleFadeModal?SimpleFadeType={0}&Duration={1}&SimpleFadeColorType={2}", (int)SimpleFadeType.Out, 0.5f, fadeColor), null);
            // The wait matches the 0.5 second fade, so Close runs once the screen is covered.
            yield return new WaitForSeconds(0.5f);
            Close(null);

            // The results modal is closed too if it is still open when this modal closes.
            if (Browser.ExistModal("DraGachaMachineRewardResultsModal"))
            {
                Browser.CloseModal("DraGachaMachineRewardResultsModal");
            }

            SimpleGuideController.Instance.SkipHideGuideOnce();
        }

        /// <summary>
        /// Draws cards of one given rarity and plays the normal performance; input is unlocked as
        /// soon as the coroutine is started.
        /// </summary>
        public void DebugDrowParticularCard(RewardType type, int times)
        {
            SGPC.LockGamePadInput();
            CanvasGroup.interactable = false;
            AudioSystem.PlaySe("V3_SE_001", false);
            List<Reward> rewardResult = gacha.GachaMachine.DrowParticularRarityCard((GachaType)gachaType, times, type);
            StartCoroutine(ShowGachaPreformace(rewardResult));
            SetupTopPanel();
            SGPC.UnlockGamePadInput();
            CanvasGroup.interactable = true;
        }

        public void DebugDrowMillionTime()
        {
            SGPC.LockGamePadInput();
            CanvasGroup.interactable = false;
            AudioSystem.PlaySe("V3_SE_001", false);
            // Draws 10000 times with the extra flag false and starts no performance.
            List<Reward> rewardResults = gacha.GachaMachine.DrowCard((GachaType)gachaType, 10000, false);

            string result = "";
            // Counts the first eight RewardType values; each line shows the enum name with
            // "REWARD_" and "CARD" removed, followed by its count.
            for (int i = 0; i < 8; i++)
            {
                var type = (RewardType)i;
                var rarityCount = rewardResults.FindAll(x => x.Rarity == type).Count;
                result += $"Rarity => {type.ToString().Replace("REWARD_", "").Replace("CARD", "")} , Count => {rarityCount} \n";
            }

            DebugMenu.TMClear();
            DebugMenu.PutTMPLog(result);
            SetupTopPanel();
            SGPC.UnlockGamePadInput();
            CanvasGroup.interactable = true;
        }

        /// <summary>
        /// The first selection change after activation is silent, and in touch mode no selection
        /// sound plays.
        /// </summary>
        public void OnPlaySelectingSE()
        {
            if (!skipSeOnceAtFirstIntoModal && !GameSetting.IsTouchMode)
            {
                AudioSystem.Common_SelectSe();
            }

            skipSeOnceAtFirstIntoModal = false;
        }
    }
}
