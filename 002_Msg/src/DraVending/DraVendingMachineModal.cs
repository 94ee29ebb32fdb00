/*
 * Opens the card shop with input locked, initialises the store's consumables and restores pending
 * transactions. It then either shows an error and closes, or builds the machine and binds the
 * gamepad actions. CurrentPanel tracks which panel is active: Back returns from the card panel to
 * the character list, and from the list closes the modal behind a half-second black fade. Instance
 * points at the most recently activated modal.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace DraVending
{
    /// <summary>
    /// Card shop screen opened from DraVendingPage: characters on the left, their cards on the
    /// right. The store's items are loaded and an interrupted purchase finished before any card
    /// can be bought.
    /// </summary>
    public class DraVendingMachineModal : Modal
    {
        public static DraVendingMachineModal Instance;

        public SimpleGamePadCatcher SGPC;
        public CanvasGroup CanvasGroup;
        public GameObject PurchaseInfoButtons;
        public TextMeshProUGUI UnifiedBuyBtnText;
        public DraVendingMachineVendingMachineSystem VendingMachineSystem;
        public DraVendingMachineCharacterVendingMachine CharacterVendingMachine;
        public SlantedUiCatcher SlantedUiCatcher;
        /// <summary>
        /// Indexed by CoinType cast from the position, so the order must match that enum's first
        /// three values.
        /// </summary>
        [Tooltip("M,G,Y")] public TextMeshProUGUI[] CoinCountTexts = new TextMeshProUGUI[3];

        [HideInInspector]
        public Panel CurrentPanel;

        /// <summary>
        /// Fixed at V1 and passed to SetupCharacterList.
        /// </summary>
        private DraIkuseiEnums.ProductTag productTag = DraIkuseiEnums.ProductTag.V1;

        public override void OnActivateWidget(ModalOption Option)
        {
            Instance = this;
            CurrentPanel = Panel.LeftPanel;
            // The UI and the gamepad both stay locked until Setup enables them again.
            CanvasGroup.interactable = false;
            SGPC.LockGamePadInput();
            SetAmountOfCoin();
            Browser.FadeIn(0.5f, null).Done();

            PlatformSpecial.Instance.InitializeConsumable().Done(res =>
            {
                if (res == PlatformSpecial.Result.Success)
                {
                    // Restore runs only after a successful init. Its result replaces the init
                    // result, so a restore network error reaches the check below.
                    res = Singleton<PurchaseManager>.Instance.RestoreTransaction();
                }

                // A pending purchase the store never took restores as UserCancel: nothing to finish.
                if (res == PlatformSpecial.Result.NetworkError)
                {
                    AudioSystem.Common_ErrorSe();
                    var param = new PurchaseResultParam
                    {
                        Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase,
                            DraVendingPage.Instance.GetPlatformMsgKey("connection_error")),
                        IsUseOtherMsg = true
                    };
                    Browser.ShowModal("DraVendingPurchaseResultModal", new ModalOption { Param = param })
                        .Done(_ => DoClose(false));
                    return;
                }

                Setup();
            });
        }

        private void Setup()
        {
            VendingMachineSystem.InitializeVendingMachineSystem();
            // Unlocked first: the unlock binds again the selection saved at the lock, which would
            // replace the list's first character.
            SGPC.UnlockGamePadInput();
            CharacterVendingMachine.SetupCharacterList(productTag);

            SGPC.Cancel_ButtonDownAction = OnBack;
            // Up toggles the purchase mode. Left opens the selected card, but only on the right
            // panel.
            SGPC.Up_ButtonDownAction = () => VendingMachineSystem.ChangePurchaseMode();
            SGPC.Left_ButtonDownAction = ShowSelectingCard;

            CanvasGroup.interactable = true;
            SimpleGuideController.Instance.ShowGudieByPageOrModalChange(nameof(DraVendingMachineModal));
        }

        public void SetAmountOfCoin()
        {
            for (int i = 0; i < CoinCountTexts.Length; i++)
            {
                CoinCountTexts[i].text = DRACoinManager.Instance.GetDataByEnum_S((CoinType)i);
            }
        }

        public void OnPurchaseInfoBtnClick(string modalName)
        {
            SGPC.LockGamePadInput();
            // Input comes back only when the info modal's promise resolves.
            Browser.ShowModal(modalName).Then(res => SGPC.UnlockGamePadInput(0.15f));
        }

        public void SkipRewardSeOnce()
        {
            CharacterVendingMachine.skipPlaySelectingSeOnce_reward = true;
        }

        private void ShowSelectingCard()
        {
            var selected = EventSystem.current != null ? EventSystem.current.currentSelectedGameObject : null;
            // Requires the right panel and a selected object. The card component may sit on a
            // parent of the selection.
            if (CurrentPanel != Panel.RightPanel || selected == null) return;

            var card = selected.GetComponentInParent<DraVendingMachineSimpleReward>();
            if (card != null)
            {
                CharacterVendingMachine.ShowCharacterCard(card.gameObject);
            }
        }

        public void OnBack()
        {
            if (CurrentPanel == Panel.RightPanel)
            {
                CurrentPanel = Panel.LeftPanel;
                CharacterVendingMachine.BackToLeftPanel();
                // The guide follows the purchase mode: the Multi guide for Unified, otherwise the
                // modal's own.
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange(
                    VendingMachineSystem.CurrentPurchaseMode == PurchaseMode.Unified ? "DraVendingMachineModalMulti" : nameof(DraVendingMachineModal));
                SGPC.BindDefaultButtonAndAutoSelect(CharacterVendingMachine.GetSelectingButton(), 0.1f);
                return;
            }

            DoClose();
        }

        public void DoClose(bool playSE = true)
        {
            // While any SimpleFadeModal exists, closing is ignored, so a second Back cannot start
            // a second fade.
            if (Browser.ExistModal("SimpleFadeModal")) return;

            if (playSE)
            {
                AudioSystem.Common_CancelSe();
            }

            // Input is locked and the selection cleared before the fade, so nothing can be picked
            // during the transition.
            SGPC.LockGamePadInputAndClearSelect(true);
            StartCoroutine(TransitionAndCloseModal());
        }

        private IEnumerator TransitionAndCloseModal()
        {
            Browser.ShowModal(string.Format("SimpleFadeModal?SimpleFadeType={0}&Duration={1}&SimpleFadeColorType={2}", (int)SimpleFadeType.Out, 0.5f, (int)SimpleFadeColorType.Black), null);
            // Waits the same 0.5 seconds as the fade's Duration, so Close runs behind a black
            // screen.
            yield return new WaitForSeconds(0.5f);
            Close(null);
        }
    }
}
