using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using TMPro;
using DG.Tweening;
using RSG;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DraVending
{
    public class DraVendingPage : Page
    {
        public static DraVendingPage Instance;

        // タイトルパネル
        #region タイトルパネル
        [Header("=====【 Top panel 】=====") , Space(15)]
        public CanvasGroup TopPanelCanvasGroup;
        [Tooltip("M,G,Y")] public TextMeshProUGUI[] CoinCountTexts = new TextMeshProUGUI[4];   // コイン枚数カウント
        public Image TitleImg;                                // タイトル画像
        [Tooltip("JP,US,ZH")]public Sprite[] MultilingualTitleSprites;    // 多言語対応用タイトル
        public UIPlayable topPanelUiPlayable;
        #endregion

        // 左上コインと演出ボードのパネル
        #region メインパネル
        [Header("=====【 Main panel 】====="), Space(15)]
        public CanvasGroup MainPanelCanvasGroup;                //メインパネルのCanvasGroup
        private MachineType lastSelectMachineType; // 最後に選んでいた自販機
        public Button DecideBtn;                             // 自販機を決定するボタン
        #endregion

        public List<Button> MachineButtons = new List<Button>();    //自販機ボタンのリスト
        public List<Button> MachineTabButtons = new List<Button>();    //自販機タブボタンのリスト
        public UIPlayable BannerPlayable;                     // 自販機選択中の演出画像再生用
        private string[]  modalNames = new string[] { "DraVendingMachineModal","DraGachaMachineModal","DraGachaMachineModal","DraGachaMachineModal" }; //ガチャorカウンターモーダル名

        //-----【ガチャマシン演出】-----
        #region ガチャマシンの演出
        [Header("=====【 Animator 】====="), Space(15)]
        public Animator ZoomAnimator;
        #endregion

        //-----【ボタンイベント】-----
        #region ボタンイベント
        [Header("=====【 Button Event 】=====") , Space(15)]
        public List<UIPlayable> LableList = new List<UIPlayable>();
        #endregion

        //-----【その他】-----
        #region その他
        [Header("=====【 Other 】=====") , Space(15)]
        public SimpleGamePadCatcher SGPC;
        public CanvasGroup UiSpCanvasGroup;
        private Dictionary<GameObject, MachineImage> machinesImageDic_=new Dictionary<GameObject, MachineImage>();
        struct MachineImage
        {
            public Sprite NormalSprite;
            public Sprite FocusSprite;
        }
        bool skipSeOnceAtFirstIntoPage;
        GameObject currentSelectingMachine_;
        #endregion

        public override void OnActivatePage(PageOption opt)
        {
            SettingCurrentSelectingMachine(null);

            Instance = this;

            skipSeOnceAtFirstIntoPage = true;
            AudioSystem.SwitchBgm("V3_BGM_088", true);

            SetCoinsCount();

            TopPanelCanvasGroup.alpha = 1f;
            MainPanelCanvasGroup.interactable = false;
            lastSelectMachineType = MachineType.None;
            SGPC.BindDefaultButtonAndAutoSelect(MachineButtons[1],0.6f,false);
            if(GameSetting.IsTouchMode)
                StartCoroutine(delaySelect(0.6f));

            SettingMachineBtnClickEvent();
            SetttingMachineBtnHightlightImg();

            SGPC.Cancel_ButtonDownAction = () => { OnClose(); };

            SGPC.Option_Start_ButtonDownUpAction = () =>
            {
                SGPC.LockGamePadInputAndClearSelect(false);
                AudioSystem.PlaySe("V3_SE_001", false);
                Browser.FadeOut(1, null).Then(() =>
                {
                    Browser.ShowModal("HelpVending?LastSelect=" + -1, null);
                });
            };
        }

        IEnumerator delaySelect(float time)
        {
            yield return new WaitForSeconds(time);
            yield return new WaitUntil(()=>EventSystem.current != null);
            yield return new WaitUntil(()=>!EventSystem.current.alreadySelecting);
            MachineButtons[1].onClick.Invoke();
            MainPanelCanvasGroup.interactable = true;

        }

        // ドラの残り金コインの数を設定
        public void SetCoinsCount()
        {
            for (int i = 0; i < 3; i++)
                CoinCountTexts[i].text = DRACoinManager.Instance.GetDataByEnum_S<CoinType>((CoinType)i);

            TitleImg.sprite = MultilingualTitleSprites[(int)CommonTextManager.CurrentUseLanguage];
            TitleImg.SetNativeSize();
        }

        //自販機選択
        public void OnSelect(GameObject g)
        {
            if (!GameSetting.IsTouchMode)
            {
                SelectMachine(g);
            }
        }
        private void SelectMachine(GameObject g)
        {
            OnPlaySelectingSE();

            MachineType machinetype = (MachineType)(Util.GetId(g) - 1);

            bool isSelectedMachine = (machinetype == lastSelectMachineType);
            bool isNotModal = Browser.ExistModal("DraGachaMachineModal") || Browser.ExistModal("DraVendingMachineModal");
            if (!isSelectedMachine && !isNotModal)
            {
                LableList.ForEach(x => x.Play("fl_wait"));
                LableList[(int)machinetype].Play("fl_wait_on");
                PlayBannerAnimation(lastSelectMachineType, machinetype);
                lastSelectMachineType = machinetype;
            }

            if(!GameSetting.IsUsingHover)
                SettingBtnSpriteState(g);


            SettingCurrentSelectingMachine(g);
        }

        private void SettingCurrentSelectingMachine(GameObject obj)
        {
            if(GameSetting.IsTouchMode)
            {
                if(currentSelectingMachine_!=null)
                {
                    currentSelectingMachine_.GetComponent<Image>().sprite = machinesImageDic_[currentSelectingMachine_].NormalSprite;
                }
                if(obj!=null)
                {
                    obj.GetComponent<Image>().sprite = machinesImageDic_[obj].FocusSprite;
                }
            }

            currentSelectingMachine_ = obj;
            bool hasSelectMachine = (obj != null);
            DecideBtn.interactable = hasSelectMachine;

            // タッチ操作の場合とコントローラ操作でボタンのアニメーション状態を切り替える
            string animationState = hasSelectMachine ? "fl_wait" : "fl_disable";
            DecideBtn.GetComponent<UIPlayable>().Play(animationState);
        }
        void SettingBtnSpriteState(GameObject obj)
        {
            if (currentSelectingMachine_ != null)
            {
                Button currentSelectButton = currentSelectingMachine_.GetComponent<Button>();
                SpriteState spriteState = currentSelectButton.spriteState;
                spriteState.highlightedSprite = spriteState.disabledSprite;
                currentSelectButton.spriteState = spriteState;
            }

            if (obj != null)
            {
                Button clickButton = obj.GetComponent<Button>();
                SpriteState spriteState = clickButton.spriteState;
                spriteState.highlightedSprite = spriteState.pressedSprite;
                clickButton.spriteState = spriteState;
            }
        }

        private void OnPlaySelectingSE()
        {
            if (!skipSeOnceAtFirstIntoPage) AudioSystem.Common_SelectSe();
            skipSeOnceAtFirstIntoPage = false;
        }

        private void PlayBannerAnimation(MachineType lastType, MachineType selectType)
        {
            if (lastType != MachineType.None && lastType != MachineType.Unknown)
            {
                BannerPlayable.Play(string.Format("fl_0{0}_out", (int)lastType));
            }
            if (selectType != MachineType.Unknown)
            {
                BannerPlayable.Play(string.Format("fl_0{0}_in", (int)selectType));
            }
        }        
        #region ボタンイベント
        public void OnHelpBtnClick()
        {
            AudioSystem.PlaySe("V3_SE_001", false);
            Browser.FadeOut(1, null).Then(() =>
            {
                SGPC.LockGamePadInput();
                Browser.ShowModal("HelpVending?LastSelect=" + -1, null).Then(res =>SGPC.UnlockGamePadInput(0.15f));
            });
        }

        /// <summary>
        /// 自販機決定
        /// </summary>
        public void OnDecideBtnClick()
        {
            if (currentSelectingMachine_ != null)
            {
                AudioSystem.PlaySe("DRA_SE_001", false);
                OnClick(currentSelectingMachine_);
            }
        }

        private void SettingMachineBtnClickEvent()
        {
            for (int i = 0; i < MachineButtons.Count; i++)
            {
                Button btn = MachineButtons[i];
                Button tabBtn = MachineTabButtons[i];

                if (GameSetting.IsTouchMode)
                {
                    UnityAction action = () =>
                    {
                        if (Util.GetId(btn.gameObject) - 1 == (int)lastSelectMachineType)
                        {
                            OnDecideBtnClick();
                        }
                        else
                        {
                            SelectMachine(btn.gameObject);
                        }
                    };

                    btn.onClick.AddListener(action);
                    tabBtn.onClick.AddListener(action);
                }
                else
                {
                    btn.onClick.AddListener(() => OnClick(btn.gameObject));
                }
            }
        }

        private void SetttingMachineBtnHightlightImg()
        {
            if (GameSetting.IsTouchMode)
            {
                foreach (Button btn in MachineButtons)
                {
                    SpriteState spriteState = btn.spriteState;
                    machinesImageDic_.Add(
                    btn.gameObject,
                    new MachineImage
                    {
                        NormalSprite = btn.image.sprite,
                        FocusSprite = spriteState.highlightedSprite
                    });
                    btn.transition=Selectable.Transition.None;
                }

            }
        }
        public void OnClick(GameObject g)
        {
            AudioSystem.Common_DecideSe();

            foreach (Button ib in MachineButtons)
            {
                ib.enabled = false;
            }

            SGPC.LockGamePadInput();

            TopPanelCanvasGroup.alpha = 0;
            MainPanelCanvasGroup.interactable = false;
            MainPanelCanvasGroup.blocksRaycasts = false;
            BannerPlayable.Play("fl_in");
            var currentSelectMachineType = (MachineType)(Util.GetId(g) - 1);
            StartCoroutine(StartChangeModal(currentSelectMachineType));
        }

        IEnumerator StartChangeModal(MachineType currentSelectMachineType)
        {
            if (currentSelectMachineType == MachineType.MMY)
            {
                SimpleGuideController.Instance.HideGuide();

                yield return new WaitForSeconds(0.2f);

                // ローディング表示
                Browser.ShowModal("DraVendingLoadingModal");
                yield return new WaitForSeconds(0.1f);

                PlatformSpecial.Instance.InitializeConsumable().Done(res =>
                {
                    // ローディング終了
                    DraVendingLoadingModal.Instance.CloseModal();
                    if (res == PlatformSpecial.Result.Success)
                    {
                        res = Singleton<PurchaseManager>.Instance.RestoreTransaction();
                        if (res == PlatformSpecial.Result.Success)
                        {
                            TransitionAndChangeModal(currentSelectMachineType).AsPromise().Done();
                        }
                        else
                        {
                            
                            AudioSystem.Common_ErrorSe();
                            ShowErrorDialog(GetPlatformMsgKey("connection_error")).Done(() =>
                            {
                                SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraVendingPage");
                            });
                        }
                    }
                    else
                    {
                        AudioSystem.Common_ErrorSe();
                        ShowErrorDialog(GetPlatformMsgKey("connection_error")).Done(() =>
                        {
                            SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraVendingPage");
                        });
                    }
                });
            }
            else
            {
                yield return TransitionAndChangeModal(currentSelectMachineType);
            }
        }

        public string GetPlatformMsgKey(string switchMsgKey)
        {
            if (Application.platform == RuntimePlatform.Switch)
            {
                return switchMsgKey;
            }

            if (switchMsgKey == "eShop")
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.IPhonePlayer:
                    case RuntimePlatform.Android:
                        return "store_smartphone";
                    case RuntimePlatform.PS4:
                        return "store_ps";
                }
            }

            if (switchMsgKey == "connection_error")
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.IPhonePlayer:
                    case RuntimePlatform.Android:
                        return "connection_error_smartphone";
                    case RuntimePlatform.PS4:
                        return "connection_error_ps";
                }
            }
            return switchMsgKey;
        }

        private IPromise ShowErrorDialog(string msgKey)
        {
            string message = DataConvertBase<CommonTextManager>.Instance
                .GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase, msgKey);

            var param = new PurchaseResultParam
            {
                Message = message, IsUseOtherMsg = true
            };

            return Browser.ShowModal(
                    "DraVendingPurchaseResultModal",
                    new ModalOption { Param = param }
                )
                .Then(res =>
                {
                    foreach (Button ib in MachineButtons)
                    {
                        ib.enabled = true;
                    }
                    
                    EnableCanvasGroup(MainPanelCanvasGroup, true);
                    
                    SGPC.UnlockGamePadInput(0.15f);
                    return Promise.Resolved();
                });
        }

        // 遷移を開始して、完了したらモーダルを切り替え
        IEnumerator TransitionAndChangeModal(MachineType currentSelectMachineType)
        {
            topPanelUiPlayable.Play("fl_out");
            string animTriggerName = currentSelectMachineType.ToString();
            ZoomAnimator.SetTrigger(animTriggerName);

            var fadeColor = currentSelectMachineType == MachineType.MMY ? Color.white : Color.black;
            yield return Browser.FadeOut(0.6f, new Fader.Option { Color = fadeColor }).AsCoroutine();

            EnableCanvasGroup(MainPanelCanvasGroup, false);
            EnableCanvasGroup(UiSpCanvasGroup, false);

            int gachaType = -1;
            switch (currentSelectMachineType)
            {
                case MachineType.MMM:
                    gachaType = 1;
                    break;
                case MachineType.GMM:
                    gachaType = 2;
                    break;
                case MachineType.MMY:
                    gachaType = 0;
                    break;
                default:
                    break;
            }

            if(GameSetting.DrNativeEnabled)
            {
                #if !UNITY_EDITOR 
                    Debug.Log("Native pause");
                    Dangan3Win.OnApplicationPause(true);
                #endif
            }
            Browser.ShowModal(modalNames[(int)currentSelectMachineType] + $"?gachaType={gachaType}" , new ModalOption { Param = this, ClearHistory = true }).Done(res => {
            
            #if !UNITY_EDITOR 
            if(GameSetting.DrNativeEnabled)
            {
                Debug.Log("Native resume");
                Dangan3Win.OnApplicationPause(false);
            }
            #endif
                EnableCanvasGroup(MainPanelCanvasGroup, true);
                EnableCanvasGroup(UiSpCanvasGroup, true);
                OnBackPage();
            });
        }

        private void EnableCanvasGroup(CanvasGroup canvasGroup, bool enable)
        {
            canvasGroup.alpha = enable ? 1 : 0;
            canvasGroup.interactable = enable;
            canvasGroup.blocksRaycasts = enable;
        }

        // 復帰処理
        public void OnBackPage()
        {
            UiSpCanvasGroup.alpha = 1;
            GachaCardAndPresentManager.Instance.ClearWakuCardThumbnailSprite();
            GachaCardAndPresentManager.Instance.ClearCharacterSprite();

            topPanelUiPlayable.Play("fl_in");
            AudioSystem.SwitchBgm("V3_BGM_088", true);
            SimpleGuideController.Instance.SkipHideGuideOnce();
            PlayBannerAnimation(MachineType.None, lastSelectMachineType);

            foreach (Button ib in MachineButtons)
                ib.enabled = true;

            ZoomAnimator.SetTrigger("Idle");

            if (!GameSetting.IsTouchMode)
                skipSeOnceAtFirstIntoPage = true;

            TopPanelCanvasGroup.alpha = 1;

            SetCoinsCount();

            SGPC.UnlockGamePadInput(0.15f);

            if (SimpleGuideController.Instance)
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraVendingPage");
        }
        public void OnClose()
        {
            if (Browser.ExistModal("SimpleFadeModal")) return;

            if (SimpleGuideController.Instance)
            {
                SimpleGuideController.Instance.HideGuide();
                SimpleGuideController.Instance.SkipShowGuideOnce();
            }

            LableList.ToList().ForEach(x => x.Play("fl_wait"));
            AudioSystem.Common_CancelSe();

            SGPC.LockGamePadInputAndClearSelect(true);

            Browser.GoTo("DraMenu", new PageOption { Fade = true, ClearHistory = true });
        }
        #endregion
    }
}
