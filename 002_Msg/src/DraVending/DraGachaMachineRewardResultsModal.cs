/*
 * Shows the results of a gacha draw as a grid of reward tiles and lets the player open a tile,
 * draw again or leave. OnActivateWidget reads the parent modal and the reward list from
 * RewardResultsParam, fills the tiles, wires gamepad navigation, shows the coin panel for the
 * machine type and fades the rewards in. Drawing again goes through a confirmation modal and a
 * cost check. With enough coins the panel fades out, the parent modal is told to draw, cached
 * sprites are cleared and this modal closes; otherwise a failure message is shown. Input is
 * blocked on the CanvasGroup and the gamepad catcher while a child modal is open, and it is
 * restored when that modal returns.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


namespace DraVending
{
    /// <summary>
    /// Passed in ModalOption.Param when this modal opens. It carries the parent gacha modal, which
    /// is used for costs, coin type and closing, and the rewards to display.
    /// </summary>
    public class RewardResultsParam
    {
        public DraGachaMachineModal Modal;
        public List<Reward> RewardList = new List<Reward>();
    }

    /// <summary>
    /// 「DraGachaMachineRewardResultsModal」のスクリプト
    /// ガシャ結果モーダルです。
    /// </summary>
    public class DraGachaMachineRewardResultsModal : Modal
    {
        public float delayDuration = 0.5f;
        public float FadeDuration = 0.5f;
        /// <summary>
        /// True from the start of the fade-in delay until the fade-in tween completes. The gamepad
        /// cancel action does nothing while it is set.
        /// </summary>
        private bool isFade;

        public CanvasGroup MainPanel;
        public CanvasGroup RewardsPanel;

        public List<DraGachaMachineRewardBase> RewardBaseList;


        public DraGachaMachineModal GachaModal;

        public TurnTime TurnTime;

        public Button AgainBtn;

        public Button BackBtn;

        public TextMeshProUGUI AgainText;

        #region --- Coin Object ----
        [Space(15)]
        [Header("=====【 Coin Panel 】=====")]
        public GameObject[] CoinCountObj;
        public TextMeshProUGUI[] CoinCountTM;
        #endregion

        [Space(15)]
        [Header("=====【 Other 】=====")]
        public SimpleGamePadCatcher SGPC;
        public CanvasGroup CanvasGroup;

        /// <summary>
        /// 【JIRA bug	DRA-19009】再室内演出モーダルを開き、元の位置からカードなどを操作することにより、カードの操作権が壊れる制御である
        /// 说明：打开开计30连过程中、再室内演出モーダルを打开启，原地方操作卡符模块造成卡符操作权失效
        /// 【问题产生草】使用SimpleGuideController的GuideButton时，由thegenerate函数全局查找并绑定「实现了ISimpleGuideButtonSet接口的对象」。同时，在场景中受到显示ShowGuide()函数的方针，出现过多的UI在待机状态，如果不注意，可能会存在当前状态的UI时间，而现在，随着场景跳转程序综合的，古代放置卡符卡片的Prefab变成了未激活状态通过【SetActive（false）】【隐藏在Scene中】，所造成的表示超出阻碍堆栈。
        /// 【问题解读】从报酬表示模式到打开5个评分以上的卡符的展示画面时，卡符卡片的Prefab变成非激活状态的状态下一一非激活状态下调用【Customized Box」「SimpleGuideControlBased」SendMessage】
        /// 或Disable状态的line卡符在背后，顶在堆栈的上部，导致再出现和主调用两个栈的引擎问题 
        /// 【修正对策草】在DraGachaShowDrawnCardModal调用后将无效化|在Awake函数里调用跨入SiblingIndex
        /// </summary>
        public void Awake()
        {
            // UGUI draws later siblings over earlier ones, so index 1 places this modal above the
            // first child of its parent and below the rest.
            transform.SetSiblingIndex(1);
        }


        #region ==== Modal 動作 ====
        /// <summary>
        ///オープンモーダル
        /// </summary>
        /// <param name="Option"></param>
        public override void OnActivateWidget(ModalOption Option)
        {
            AudioSystem.Common_WindowOpenSe();
            ModalResult = false;
            // Keeps the first OnPlaySelectingSE call after opening silent.
            skipSeOnceAtFirstIntoModal = true;
            var param = (RewardResultsParam)Option.Param;

            this.GachaModal = param.Modal;
            // The reward count is cast straight to TurnTime, so the enum value is the number of
            // draws. (int)TurnTime is later sent back as the turn count to the confirmation modal
            // and the cost check.
            this.TurnTime = (TurnTime)param.RewardList.Count;
            SetAgainBtnMessage();

            // Tiles must be filled and activated before BindBtnNavigate, which only links tiles
            // that are active in the hierarchy.
            SetResultsList(param.RewardList);
            BindBtnNavigate();

            ChangeRewardButtonsTransitionIfIsTouchMode();
            SetCoin();

            StartCoroutine(RewardsFadeIn());
            
            //ロード完了でパッド操作のフラグを立てる
            SGPC.BindDefaultButtonAndAutoSelect(AgainBtn, waitTime: .5f);
            // Back on the gamepad closes the whole gacha modal, but only after the fade-in has
            // finished.
            SGPC.Cancel_ButtonDownAction = () => {
                if(!isFade)
                    DoClose();
            };
        }
        #region ==== tool ====
        private void ChangeRewardButtonsTransitionIfIsTouchMode()
        {
            if (GameSetting.IsTouchMode)
            {
                RewardBaseList.ForEach(x =>
                {
                    x.ChangeButtonSettingToTouchMode();
                });
            }
        }

        private void SetAgainBtnMessage()
        {
            var key = TurnTime == TurnTime.OneTurn ? "gacha1_again" : "gacha10_again";
            AgainText.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, key);
        }

        private void BindBtnNavigate()
        {
            List<Button> btnList = new List<Button>();
            // Inactive tiles are skipped, so the list holds only the shown tiles, in list order.
            RewardBaseList.Where(x => x.gameObject.activeInHierarchy).ToList().ForEach(x =>
            {
                btnList.Add(x.Button);
            });
            SetNavigation(5, btnList);
        }

        private void SetNavigation(int MaxColumn, List<Button> buttons)
        {
            #region 个人定义： MaxColumn 为选择按键时横向排列的个数
            // Buttons are laid out row by row, with MaxColumn buttons per row, using the one-based
            // position num. With ten buttons and five columns, num 3 links down to buttons[7], num
            // 6 is both left-most and bottom-most, and the last button is always right-most.
            for (var i = 0; i < buttons.Count; i++)
            {
                var num = i + 1;
                var MaxIndex = buttons.Count;
                bool isLeftMost = num % MaxColumn == 1;
                bool isRightMost = (num % MaxColumn == 0) || ((num < MaxIndex) == false);
                bool isTopMost = num <= MaxColumn;
                bool isBottomMost = (num + MaxColumn) > MaxIndex;

                var nav = buttons[i].navigation;
                nav.selectOnRight = isRightMost ? null : buttons[i + 1];
                nav.selectOnLeft = isLeftMost ? null : buttons[i - 1];
                nav.selectOnUp = isTopMost ? null : buttons[i - MaxColumn];
                nav.selectOnDown = isBottomMost ? null : buttons[i + MaxColumn];

                //最下段のボタンは下入力で、左半分は（戻る）、それ以外は（もう一度引く）へ移動する
                if (isBottomMost)
                {
                    // Bottom-row buttons in the left half of a row (remainder 1 up to MaxColumn /
                    // 2, which is 2 for five columns) go down to Back, and the rest go to Again.
                    // With ten buttons, the 6th and 7th go to Back and the 8th to 10th go to
                    // Again. A lone button has remainder 1 and goes to Back.
                    nav.selectOnDown = num % MaxColumn != 0 && num % MaxColumn <= MaxColumn / 2 ? BackBtn : AgainBtn;
                }
                buttons[i].navigation = nav;
            }
            #endregion

            #region 2個のボタンの設置
            if (TurnTime == TurnTime.OneTurn)
            {
                var backNav = BackBtn.navigation;
                backNav.selectOnUp = buttons[0];
                BackBtn.navigation = backNav;

                var againNav = AgainBtn.navigation;
                againNav.selectOnUp = buttons[0];
                AgainBtn.navigation = againNav;
            }
            else
            {
                var backNav = BackBtn.navigation;
                // For a multi-draw, Back leads up to the seventh button and Again to the ninth,
                // both in the second row of five. This path indexes buttons[8], so it needs at
                // least nine active tiles.
                backNav.selectOnUp = buttons[6];
                BackBtn.navigation = backNav;

                var againNav = AgainBtn.navigation;
                againNav.selectOnUp = buttons[8];
                AgainBtn.navigation = againNav;
            }
            #endregion
        }

        private void SetCoin()
        {
            // The three coin texts are filled by CoinType index 0 to 2. Then only the coin object
            // at the gacha type's index stays visible, so CoinCountObj needs an entry for every
            // gachaType.
            for (var i = 0; i < 3; i++)
            {
                CoinCountTM[i].text = DRACoinManager.Instance.GetDataByEnum_S((CoinType)i);
            }
            CoinCountObj.ToList().ForEach(x => x.SetActive(false));
            CoinCountObj[GachaModal.gachaType].SetActive(true);
        }

        private void SetResultsList(List<Reward> rewardList)
        {
            if (TurnTime == TurnTime.OneTurn)
            {
                // For a single draw, every tile but the first is hidden. The other branch fills
                // tiles by index without changing their active state, so RewardBaseList needs at
                // least as many entries as there are rewards.
                RewardBaseList.ForEach(x => x.gameObject.SetActive(false));
                RewardBaseList[0].gameObject.SetActive(true);
                RewardBaseList[0].SetRewardInfo(rewardList[0]);
            }
            else
            {
                for (var i = 0; i < rewardList.Count; i++)
                {
                    var rewardData = rewardList[i];
                    RewardBaseList[i].SetRewardInfo(rewardData);

                }
            }
        }

        IEnumerator RewardsFadeIn()
        {
            isFade = true;
            yield return new WaitForSeconds(delayDuration);
            // Alpha is reset only after the delay, so the panel keeps its previous alpha while it
            // waits.
            RewardsPanel.alpha = 0;
            DOTween.To(() => RewardsPanel.alpha
                        , x => RewardsPanel.alpha = x
                        , 1, FadeDuration)
                    .SetEase(Ease.InCirc)
                    .OnComplete(() => { isFade = false; });
        }

        /// <summary>
        /// Again Buttonを押した時
        /// </summary>
        public void OnTenTurnAgain()
        {
            // Ignores the press while gamepad input is locked.
            if (SGPC.IsOnLockInput)
            {
                return;
            }
            
            // Pointer and gamepad input stay blocked while the confirmation is open. On No they
            // are restored right here; on Yes the coin path either closes this modal or restores
            // them after the failure message.
            CanvasGroup.blocksRaycasts = CanvasGroup.interactable = false;
            SGPC.LockGamePadInputAndClearSelect(false);
            AudioSystem.PlaySe("V3_SE_001");
            var myOption = new ModalOption { Param = GachaModal.gachaType};
            Browser.ShowModal<bool>($"DraGachaMachineConfirmationModal?turn={(int)TurnTime}&defaultBtn=No",myOption)
                   .Done(res =>
                   {
                       if (res)
                       {
                           Ok();
                       }
                       else
                       {
                           Cancle();
                           CanvasGroup.blocksRaycasts = CanvasGroup.interactable = true;
                       }
                   });
        }

        void Ok()
        {
            if (IsCoinEnoughTenTurn())
            {
                CoinEnough();
            }
            else
            {
                CoinNotEnough();
            }
        }

        /// <summary>
        /// gacha/medal回数があるかどうかチェック
        /// </summary>
        /// <returns></returns>
        bool IsCoinEnoughTenTurn()
        {
            bool result = false;
            // The cost check takes the machine type and the number of draws, read from
            // (int)TurnTime.
            result = GachaModal.gacha.GachaMachine.CheckCostMedalIsEnough((GachaType)GachaModal.gachaType, (int)TurnTime);
            return result;
        }

        private void CoinNotEnough()
        {
            AudioSystem.PlaySe("V3_SE_000");
            // The failure message key comes from the parent modal's per-type list, indexed by
            // gachaType.
            var LKey = GachaModal.FailLanguageKey[GachaModal.gachaType];
            var messageStr = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase, LKey);
            var purchaseResultParam = new PurchaseResultParam { Message = messageStr, IsUseOtherMsg = true };

            Browser.ShowModal<bool>("DraVendingPurchaseResultModal", new ModalOption { Param = purchaseResultParam })
                   .Done(_res =>
                   {
                       SGPC.UnlockGamePadInput();
                       CanvasGroup.blocksRaycasts = CanvasGroup.interactable = true;
                   });
        }

        private void CoinEnough()
        {
            StartCoroutine(DoCoinEnough());
        }


        System.Collections.IEnumerator DoCoinEnough()
        {
            // This local flag shadows the field of the same name, so only this coroutine waits on
            // it. The field read by the cancel action is left unchanged.
            bool isFade = true;
            MainPanel.alpha = 1;
            DOTween.To(() => MainPanel.alpha
                        , x => MainPanel.alpha = x
                        , 0, FadeDuration)
                    .SetEase(Ease.InCirc)
                    .OnComplete(() => { isFade = false; });

            yield return new WaitUntil(() => !isFade);

            //DRA checkCoin需放到DRA结果modal之前，要不然会发生奖励模态窗口打开之后，卡币模型才显示的异常状况
            GachaModal.CoinEnough((int)TurnTime, false);

            SGPC.LockGamePadInputAndClearSelect(true);

            //清除modal里的RawImage图片
            GachaCardAndPresentManager.Instance.ClearWakuCardThumbnailSprite();
            // Both sprite caches are cleared after the parent modal has been asked to draw again
            // and before this modal closes.
            GachaCardAndPresentManager.Instance.ClearCharacterSprite();
            Close(null);
        }

        public void ShowRewardDetail(DraGachaMachineRewardBase rewardBase)
        {
            #region 向下覆盖CursorHide默认会出现的问题
            // Only the other tiles hide their cursor, so the chosen tile keeps the one its
            // OnClicked showed.
            RewardBaseList.Where(x => x != rewardBase).ToList().ForEach(x =>
            {
                x.HideCursorIfNeed();
            });
            #endregion

            SGPC.LockGamePadInput();
            CanvasGroup.blocksRaycasts = CanvasGroup.interactable = false;
            // For any rarity other than REWARD_CARD_S, the guide is hidden and its next showing is
            // skipped before the detail modal opens. REWARD_CARD_S cards leave the guide as it is.
            if (rewardBase.reward.Rarity != RewardType.REWARD_CARD_S)
            {
                SimpleGuideController.Instance.SkipShowGuideOnce();
                SimpleGuideController.Instance.HideGuide();
            }

            var showDrawnCardModalOption = new ModalOption {Param = rewardBase.reward, ClearHistory = true};
            
            
            Browser.ShowModal<bool>("DraGachaShowDrawnCardModal", showDrawnCardModalOption)
                   .Then(res =>
                   {
                       // Input comes back only when the detail modal's promise resolves, so the
                       // grid stays frozen while the card is shown.
                       SGPC.UnlockGamePadInput();
                       CanvasGroup.blocksRaycasts = CanvasGroup.interactable = true;
                   });
        }

        void Cancle() {
            AudioSystem.Common_MenuCloseSe();
            SGPC.UnlockGamePadInput();
        }


        bool skipSeOnceAtFirstIntoModal = false;


        /// <summary>
        /// goBackボタンをクリックしてからmodalで終了する
        /// </summary>
        public void DoClose()
        {
            AudioSystem.Common_WindowCloseSe();
            // ModalResult becomes true only on this close through Back, while OnActivateWidget
            // starts it at false.
            ModalResult = true;

            GachaModal.DoClose(false);
        }

        #endregion
        #endregion

        #region === PlaySE for common use to call function ===
        public void OnPlaySelectingSE()
        {
            // Plays the select sound on every call except the first after opening, because the
            // flag is cleared whether or not the sound played.
            if (!skipSeOnceAtFirstIntoModal)
            {
                AudioSystem.Common_SelectSe();
            }
            skipSeOnceAtFirstIntoModal = false;
        }
        #endregion

    }
}
