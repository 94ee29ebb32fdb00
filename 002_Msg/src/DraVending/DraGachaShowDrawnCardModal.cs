/*
 * Modal that shows one drawn reward, either a card or a present, passed in as the option's Param.
 * Activation reads the options and stores the reward, then sets up the swim-suit button and the
 * displayed image from it, so the reward must be assigned before those steps. Keyboard and gamepad
 * input go through SGPC: cancel closes the modal and left opens the swim-suit detail. From here
 * the user can open the waku effect modal or the swim-suit detail modal, and each of those locks
 * gamepad input until it returns.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace DraVending
{
    // 抽出カード表示モーダル
    public class DraGachaShowDrawnCardModal : Modal
    {
        public DraGachaCardImage CardImage;
        public DraGachaPresentImage PresentImage;

        public Button FullScreenBtn;
        public GameObject ShowWakuEffectBtn;
        public GameObject ShowSwimSuitBtn;
        public CanvasGroup CanvasGroup;

        private Reward reward;

        public SimpleGamePadCatcher SGPC;

        private bool playShowCardSE_ = true;

        public void Awake()
        {
            // The listener is added once per instance in Awake, so repeated activations reuse it.
            FullScreenBtn.onClick.AddListener(() => OnCheck());
        }

        public override void OnActivateWidget(ModalOption Option)
        {
            ModalResult = false;

            var ShowWakuBtn = Option.GetBoolParam("ShowWakuBtn");

            SetWakuBtn(ShowWakuBtn);

            // Param must hold a Reward; any other type makes this cast throw.
            reward = (Reward)Option.Param;
            //顯示比基尼按鈕判定
            SetShowSwimSuitBtn();

            // The card sound stays on when the option leaves out ShowCardSE.
            playShowCardSE_ = Option.GetBoolParam("ShowCardSE", true);
            ShowCard();

            //操控鍵盤用
            SGPC.BindDefaultButtonAndAutoSelect(FullScreenBtn);
            SGPC.Cancel_ButtonDownAction = () => OnCheck();
            // This path opens the swim-suit detail directly, without the touch-mode check that the
            // on-screen button applies.
            SGPC.Left_ButtonDownAction = () => DraGachaShowSwimDetailModal();
        }

        public override void OnFinishWidget(ModalOption Option)
        {
            // The count includes this instance, so the shared character sprites are cleared only
            // when no other drawn-card modal remains. With two stacked, the first one to close
            // keeps the sprites for the other.
            if (FindObjectsOfType<DraGachaShowDrawnCardModal>().Length < 2)
            {
                Debug.Log("Clear character sprite");
                GachaCardAndPresentManager.Instance.ClearCharacterSprite();
            }
        }

        private void SetWakuBtn(bool active) {
            // SetActive is skipped when the state already matches.
            if (ShowWakuEffectBtn.activeSelf != active)
                ShowWakuEffectBtn.SetActive(active);
        }

        #region show Waku

        public void OnShowWakuBtnClick()
        {
            // Interaction and gamepad input stay off while the effect modal is open and are
            // restored in its callback, with the gamepad coming back after a short delay.
            CanvasGroup.interactable = false;
            AudioSystem.PlaySe("DRA_SE_009");
            SGPC.LockGamePadInput();
            Browser.ShowModal($"IkuseiWakuwakuEffectModal?Id={reward.RewardID}")
            .Then(res =>
            {
                SGPC.UnlockGamePadInput(.15f);
                AudioSystem.PlaySe("DRA_SE_007");
                CanvasGroup.interactable = true;
            });
        }
        #endregion

        #region show Card
        private void ShowCard()
        {
            if (playShowCardSE_)
                AudioSystem.PlaySe("V3_SE_167");
            CardImage.gameObject.SetActive(reward.isCard);
            PresentImage.gameObject.SetActive(!reward.isCard);

            // Rarities outside these cases initialize neither image, though one of the two objects
            // was still activated above.
            switch (reward.Rarity)
            {
                case RewardType.REWARD_CARD_N:
                case RewardType.REWARD_CARD_R:
                case RewardType.REWARD_CARD_S:
                case RewardType.REWARD_CARD_U:
                case RewardType.REWARD_WAKU_CARD:
                case RewardType.REWARD_WAKU_CARD_RARITY:
                    CardImage.Initialize(reward);
                    break;
                case RewardType.REWARD_PRESENT:
                case RewardType.REWARD_PRESENT_RARITY:
                    PresentImage.Initialize(reward);
                    break;
            }
        }

        #endregion

        #region show Swim Suits
        private void SetShowSwimSuitBtn()
        {
            //只有touch mode && S卡才出現比基尼按鈕
            if (GameSetting.IsTouchMode && reward.Rarity == RewardType.REWARD_CARD_S)
            {
                ShowSwimSuitBtn.SetActive(true);
            }
            else
            {
                ShowSwimSuitBtn.SetActive(false);
            }
        }

        //Btn功能
        public void OnShowSwimSuitBtnClick()
        {
            if (GameSetting.IsTouchMode)
                DraGachaShowSwimDetailModal();
        }

        //show 比基尼
        private void DraGachaShowSwimDetailModal()
        {
            // Only S cards have the detail; for any other card the call just hides the guide.
            if (reward.Rarity == RewardType.REWARD_CARD_S)
            {
                SGPC.LockGamePadInput();
                var swimParam = new DraGachaShowSwimDetailModal.SwimDetailParam()
                {
                    SpriteId = DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(reward.RewardID).SpriteId,
                    IsUnlock = reward.isUnlock
                };
                Browser.ShowModal("DraGachaShowSwimDetailModal", new ModalOption { Param = swimParam }).Done(res =>
                {
                    // --- 關閉背後的UI時不會觸發 ShowGudieByPageOrModalChange
                    // --- 所以需要在這裡重新顯示
                    SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraGachaShowDrawnCardModal");
                    SGPC.UnlockGamePadInput(.15f);
                });
            }
            else
            {
                SimpleGuideController.Instance.HideGuide();
            }

        }
        #endregion

        //關掉
        public void OnCheck()
        {
            // Closes whichever modal is on top, with a null result; ModalResult stays false as set
            // on activation.
            CloseHighestModal(null);
        }
    }
}
