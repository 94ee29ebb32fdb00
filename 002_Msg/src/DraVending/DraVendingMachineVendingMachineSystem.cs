/*
 * Runs the vending machine's two purchase modes. In Common mode, BuyItem sends one locked card
 * through a store confirmation and PurchaseManager, then shows a result modal. In Unified mode,
 * each press toggles the card in SelectingItem until ItemCountMax entries are held; at that point
 * the confirmation modal runs the purchase. ChangePurchaseMode flips between the modes: entering
 * Unified goes through ShowUnifiedCountWindow, which sets ItemCountMax from the chosen pattern,
 * and leaving goes through SetToCommonMode, which clears the selection. Game-pad lock, canvas
 * state and the guide live on DraVendingMachineModal.Instance; they are switched off while a modal
 * is open and switched back on in its callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RSG;
using TMPro;
using UnityEngine;

namespace DraVending
{
    /// <summary>
    /// Step by step purchase mode.
    /// </summary>
    public class DraVendingMachineVendingMachineSystem : MonoBehaviour
    {
        /// <summary>
        /// SetToCommonMode removes the highlight from every card in the AllRewardBtn list that it
        /// reaches through DraVendingMachineModal.Instance.VendingMachineSystem.
        /// </summary>
        public List<DraVendingMachineSimpleReward> AllRewardBtn = new List<DraVendingMachineSimpleReward>(); // Step by step purchase mode's button selecting item collector(List)
        [Header("=====【 Purchase Mode's 】=====")]
        public PurchaseMode CurrentPurchaseMode;
        /// <summary>
        /// Pattern chosen in the count-select modal; it is passed to the confirmation modal, which
        /// sends it with the transaction.
        /// </summary>
        public UnifiedPattern PurchasePattern;
        public GameObject RemainQuantityObj;
        /// <summary>
        /// The card added last; when the final confirmation is declined or cannot run, its
        /// highlight is removed to match the entry dropped from SelectingItem.
        /// </summary>
        public DraVendingMachineSimpleReward LastSelectObj = null; // Step by step purchase mode's button selecting item collector(1 Element)
        /// <summary>
        /// Number of cards a Unified purchase needs, set to 3 or 5 in ShowUnifiedCountWindow;
        /// SetRemainQuantityText shows it minus SelectingItem.Count.
        /// </summary>
        public int ItemCountMax = -1;
        public TextMeshProUGUI RemainBtnText;
        public TextMeshProUGUI RemainQuantityText;

        // Unified purchase mode's button selecting item collector
        public List<PurchaseItemData> SelectingItem = new List<PurchaseItemData>();

        /// <summary>
        /// Vending machine system initialize
        /// </summary>
        public void InitializeVendingMachineSystem()
        {
            // Shows the platform-specific label on the mode button; SetToCommonMode writes the
            // same text when leaving Unified mode.
            RemainBtnText.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase,
                DraVendingPage.Instance.GetPlatformMsgKey("lot_buying"));
        }

        /// <summary>
        /// This method will play other method only once by DraVendingMachineCharacterSelectButton.cs BuyBtn's event.
        /// </summary>
        /// <param name="obj"></param>
        public void BuyItem(DraVendingMachineSimpleReward obj)
        {
            // When item is purchased, play selectSe.
            if (obj.IsUnlock)
            {
                // An unlocked card cannot be bought again; pressing it only plays the select
                // sound, and only outside touch mode.
                if (!GameSetting.IsTouchMode)
                {
                    AudioSystem.PlaySe("V3_SE_000");
                }
                return;
            }

            // Common buys this one card at once, while Unified only toggles it into or out of the
            // pending selection.
            if (CurrentPurchaseMode == PurchaseMode.Common)
            {
                BuyItemCommon(obj);
            }
            else
            {
                SelectItem(obj);
            }
        }

        /// <summary>
        /// Be sure that VendingSystem.BuyItem() do not play twice.
        /// </summary>
        /// <param name="obj"></param>
        private void BuyItemCommon(DraVendingMachineSimpleReward obj)
        {
            // Input stays locked and the canvas stays non-interactable until a callback below
            // restores them; after a success, the result modal's close callback unlocks the game
            // pad instead.
            DraVendingMachineModal.Instance.SGPC.LockGamePadInput();

            var descriptionMessage = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.Purchase,
                DraVendingPage.Instance.GetPlatformMsgKey("eShop")
            );
            DraVendingMachineModal.Instance.CanvasGroup.interactable = false;

            Browser.ShowModal<bool>(
                "DraVendingPurchaseGotoEshopComfirmModal",
                new ModalOption { Param = descriptionMessage }
            )
            .Delay(0.3f)
            .Done((res) =>
            {
                // Declined: nothing is bought, so input, interactability and the guide are
                // restored right away.
                if (!res)
                {
                    DraVendingMachineModal.Instance.SGPC.UnlockGamePadInput();
                    DraVendingMachineModal.Instance.CanvasGroup.interactable = true;
                    SimpleGuideController.Instance.ShowGudieByPageOrModalChange(nameof(DraVendingMachineModal));
                    return;
                }

                // A single card goes through as pattern One, with the card's own PurchaseItemData
                // array as the rewards.
                var transaction = new PurchaseManager.Transaction()
                {
                    Pattern = UnifiedPattern.One,
                    Rewards = obj.GetPurchaseItemData()
                };

                // Without network the purchase is not attempted, and the same connection error
                // dialog as for a failed purchase is shown.
                if (PlatformSpecial.Instance.CheckNetWorkAbility())
                {
                    Singleton<PurchaseManager>.Instance.Purchase(transaction).Done(res2 =>
                    {
                        if (res2 == global::PlatformSpecial.Result.Success)
                        {
                            // Buy unlocks the card before the result modal opens; the game pad
                            // stays locked here and ShowCommonResultModal unlocks it when its
                            // modal closes.
                            obj.Buy();
                            AudioSystem.PlaySe("V3_SE_204");
                            ShowCommonResultModal(obj);
                            DraVendingMachineModal.Instance.CanvasGroup.interactable = true;
                            return;
                        }
                        else if (res2 == global::PlatformSpecial.Result.UserCancel)
                        {
                            // The player cancelled on the store side: the card's selection
                            // animation is reversed and input is restored without a dialog.
                            obj.PlayDeslectAni();
                            SimpleGuideController.Instance.ShowGudieByPageOrModalChange(nameof(DraVendingMachineModal));
                            DraVendingMachineModal.Instance.SGPC.UnlockGamePadInput();
                            DraVendingMachineModal.Instance.CanvasGroup.interactable = true;
                            return;
                        }
                        else
                        {
                            // Any other result is treated as a connection error; input is restored
                            // first, and the guide is refreshed once the dialog closes.
                            DraVendingMachineModal.Instance.SGPC.UnlockGamePadInput();
                            DraVendingMachineModal.Instance.CanvasGroup.interactable = true;
                            ShowErrorDialog((DraVendingPage.Instance.GetPlatformMsgKey("connection_error"))).Done(() =>
                            {
                                SimpleGuideController.Instance.ShowGudieByPageOrModalChange(
                                    nameof(DraVendingMachineModal));
                            });
                            return;
                        }
                    });
                    return;
                }

                DraVendingMachineModal.Instance.SGPC.UnlockGamePadInput();
                DraVendingMachineModal.Instance.CanvasGroup.interactable = true;
                ShowErrorDialog((DraVendingPage.Instance.GetPlatformMsgKey("connection_error"))).Done(() =>
                {
                    SimpleGuideController.Instance.ShowGudieByPageOrModalChange(nameof(DraVendingMachineModal));
                });
                return;
            });
        }

        /// <summary>
        /// Shows the result modal in its free-message mode with the localized text for msgKey. It
        /// resolves once the modal closes and discards the modal's result, so callers get a plain
        /// IPromise.
        /// </summary>
        private IPromise ShowErrorDialog(string msgKey)
        {
            var description =
                CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase, msgKey);

            PurchaseResultParam param = new PurchaseResultParam()
                {Message = description, IsUseOtherMsg = true};

            return Browser.ShowModal("DraVendingPurchaseResultModal", new ModalOption {Param = param})
                .Then(res => { return Promise.Resolved(); });
        }

        /// <summary>
        /// This method will play other method repeatly by all ButtonSet.buttonDownAction.
        /// </summary>
        /// <param name="obj"></param>
        private void SelectItem(DraVendingMachineSimpleReward obj)
        {
            // Selection is keyed on uId, Rarity and WakuId, so pressing a selected card again
            // removes it.
            bool isSelected = IsItemSelected(obj);
            // Highlight and list change together: a selected card is unhighlighted and removed, an
            // unselected one is highlighted and added.
            obj.Selecting(!isSelected);
            if (isSelected) SubItem(obj);
            else AddItem(obj);
        }

        /// <summary>
        /// Adds an item to the selection.(Unified mode)
        /// </summary>
        /// <param name="item">The item to be added</param>
        private void AddItem(DraVendingMachineSimpleReward item)
        {
            // A full selection takes no more cards.
            if (SelectingItem.Count >= ItemCountMax) return;

            // Only the card's identity values are stored, not the card object, so the list can be
            // handed to the purchase modals.
            PurchaseItemData param = new PurchaseItemData()
            {
                uId = item.uId,
                ListIndex = item.ListIndex,
                Name = item.Name,
                Rarity = (int) item.Rarity,
                WakuId = item.WakuId
            };

            SelectingItem.Add(param);
            LastSelectObj = item;

            // The remaining count drops by one with each add; for example, it shows 4 after the
            // first pick of a five-card purchase.
            SetRemainQuantityText();

            // Reaching the target count opens the purchase confirmation immediately; for example,
            // this happens on the third pick when ItemCountMax is 3.
            if (SelectingItem.Count == ItemCountMax)
            {
                if (PlatformSpecial.Instance.CheckNetWorkAbility())
                {
                    DraVendingMachineModal.Instance.SkipRewardSeOnce();

                    DraVendingMachineModal.Instance.SGPC.LockGamePadInput();
                    // Pointer input to the cards is cut off until the confirmation callback sets
                    // blocksRaycasts back to true.
                    DraVendingMachineModal.Instance.CanvasGroup.blocksRaycasts = false;

                    // Prepare purchase confirm modal param.
                    List<string> nameList = new List<string>();
                    foreach (var selecting in SelectingItem)
                    {
                        // To check whether same gatcha is selecting when using this param.
                        var name = GachaCardAndPresentManager.Instance.GetNameWithRarity(
                            selecting.Name, selecting.uId, selecting.ListIndex, (RewardType) selecting.Rarity,
                            selecting.WakuId.ToString());
                        nameList.Add(name);
                    }

                    var confirmationParam = new PurchaseConfirmParam()
                    {
                        PurchasePattern = PurchasePattern,
                        NameList = nameList,
                        SelectingItem = SelectingItem
                    };

                    // The confirmation modal runs the purchase itself and resolves true only when
                    // the purchase succeeded.
                    Browser.ShowModal<bool>(
                        "DraVendingPurchaseConfirmationModal",
                        new ModalOption{Param = confirmationParam}
                    )
                    .Delay(0.5f)
                    .Done((res) =>
                    {
                        // Purchase Confirmation.
                        if (res)
                        {
                            // Show result and change to common mode.
                            ShowUnifiedResultModal(SelectingItem);
                            // Input is left locked here because ShowUnifiedResultModal locked it
                            // and unlocks it when the result modal closes.
                            SetToCommonMode(false);
                            DraVendingMachineModal.Instance.UnifiedBuyBtnText.text =
                                CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.GamePad,
                                    "lot_buying");
                            SelectingItem.Clear();

                            // Refresh.
                            string currSelectCharaSpriteId = DraVendingMachineModal.Instance.CharacterVendingMachine.CurrSelectCharaSpriteId;
                            // Rebuilds the card list for the character that is currently selected,
                            // after the purchase.
                            DraVendingMachineModal.Instance.CharacterVendingMachine.SetupMachineCardList(currSelectCharaSpriteId);
                        }
                        else
                        {
                            // Declined or failed: only the card that completed the set is dropped.
                            // With ItemCountMax 3 the list goes back to two entries, so the next
                            // pick reopens the confirmation.
                            SelectingItem.RemoveAt(SelectingItem.Count - 1);
                            SetRemainQuantityText();

                            DraVendingMachineModal.Instance.SGPC.UnlockGamePadInput(0.15f);
                            LastSelectObj.Selecting(false);
                        }

                        DraVendingMachineModal.Instance.CanvasGroup.blocksRaycasts = true;
                    });
                    return;
                }

                // Offline at the final pick: the purchase is not attempted, and after the error
                // dialog the same rollback runs as for a declined confirmation.
                DraVendingMachineModal.Instance.SGPC.LockGamePadInput();
                AudioSystem.Common_ErrorSe();
                ShowErrorDialog((DraVendingPage.Instance.GetPlatformMsgKey("connection_error"))).Done(() =>
                {
                    SelectingItem.RemoveAt(SelectingItem.Count - 1);
                    SetRemainQuantityText();

                    DraVendingMachineModal.Instance.SGPC.UnlockGamePadInput(0.15f);
                    LastSelectObj.Selecting(false);
                });
                return;
            }

            // This sound plays only for picks that do not complete the set.
            AudioSystem.Common_DecideSe();
        }

        /// <summary>
        /// Removes an item to the selection.(Unified mode)
        /// </summary>
        /// <param name="item">The item to be removed</param>
        private void SubItem(DraVendingMachineSimpleReward item)
        {
            // An empty selection has nothing to remove, so no cancel sound or animation plays.
            if (SelectingItem.Count == 0) return;

            // Matches on the same three keys as IsItemSelected; ListIndex is not compared, and
            // only the first match is removed.
            var targetItem = SelectingItem.Find(x =>
                x.uId == item.uId && x.Rarity == (int) item.Rarity && x.WakuId == item.WakuId);
            SelectingItem.Remove(targetItem);
            SetRemainQuantityText();

            item.PlayDeslectAni();
            AudioSystem.Common_CancelSe();
        }

        /// <summary>
        /// Change purchase mode
        /// </summary>
        public void ChangePurchaseMode()
        {
            // Toggles the mode; the CurrentPurchaseMode field itself is changed inside
            // ShowUnifiedCountWindow or SetToCommonMode.
            switch (CurrentPurchaseMode)
            {
                case PurchaseMode.Common:
                    // The info buttons are hidden during Unified mode and shown again when leaving
                    // it.
                    DraVendingMachineModal.Instance.PurchaseInfoButtons.SetActive(false);
                    ShowUnifiedCountWindow();
                    break;
                case PurchaseMode.Unified:
                    DraVendingMachineModal.Instance.PurchaseInfoButtons.SetActive(true);
                    AudioSystem.Common_CancelSe();
                    DraVendingMachineModal.Instance.UnifiedBuyBtnText.text =
                        CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.GamePad,
                            "lot_buying");
                    SetToCommonMode();
                    break;
            }
        }

        /// <summary>
        /// Change to common mode
        /// </summary>
        private void SetToCommonMode(bool unlockInput = true)
        {
            // Resets all Unified state: every card's highlight, the selection list and the
            // remaining-count display.
            CurrentPurchaseMode = PurchaseMode.Common;
            RemainQuantityObj.SetActive(false);
            DraVendingMachineModal.Instance.PurchaseInfoButtons.SetActive(true);
            RemainBtnText.text =
                CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase,
                    DraVendingPage.Instance.GetPlatformMsgKey("lot_buying"));

            DraVendingMachineModal.Instance.VendingMachineSystem.AllRewardBtn
                .ForEach(x => { x.Selecting(false); });

            SelectingItem.Clear();
            SimpleGuideController.Instance.ShowGudieByPageOrModalChange(nameof(DraVendingMachineModal));
            DraVendingMachineModal.Instance.SkipRewardSeOnce();
            
            // Callers pass false when a result modal still holds the game-pad lock and will
            // release it itself.
            if (unlockInput)
                DraVendingMachineModal.Instance.SGPC.UnlockGamePadInput(0.15f);
        }

        /// <summary>
        /// Open unified count windows
        /// </summary>
        private void ShowUnifiedCountWindow()
        {
            // The mode switches to Unified before the count modal answers; backing out, or having
            // too few cards, returns through SetToCommonMode.
            CurrentPurchaseMode = PurchaseMode.Unified;

            DraVendingMachineModal.Instance.SGPC.LockGamePadInput();

            SelectingItem.Clear();

            RemainBtnText.text =
                CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase, "buy_cancel");

            // Three is the smallest set size among the patterns handled below, so with two or
            // fewer unlockable cards left no Unified purchase can be filled.
            if (GachaCardAndPresentManager.Instance.GetRemainUnlockCardCount() < 3)
            {
                // Remaining unlockable cards are below 3.
                var noticeMsg = new PurchaseResultParam()
                {
                    Message =
                        CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase, "no_buying"),
                    IsUseOtherMsg = true
                };

                Browser.ShowModal<bool>(
                        "DraVendingPurchaseResultModal", new ModalOption {Param = noticeMsg})
                    .Done((_res) => SetToCommonMode());
                return;
            }

            // Tells the count modal whether to offer the one-time pack.
            var param = new PurchaseOptionParam()
            {
                IsPurchasedOneTimePack = Singleton<PurchaseManager>.Instance.IsOnetimePackPurchased()
            };

            Browser.ShowModal(
                    "DraVendingPurchaseCountSelectModal",
                    new ModalOption {Param = param}
                )
                .Done(res =>
                {
                    // The modal result arrives untyped and is cast to the pattern; None means the
                    // player backed out.
                    UnifiedPattern res_ = (UnifiedPattern) res;
                    if (res_ == UnifiedPattern.None)
                    {
                        SetToCommonMode();
                        return;
                    }

                    DraVendingMachineModal.Instance.SkipRewardSeOnce();
                    DraVendingMachineModal.Instance.SGPC.UnlockGamePadInput();
                    PurchasePattern = res_;

                    // Maps the pattern to a set size: Five needs 5 cards and both three-card
                    // patterns need 3. Any other pattern only logs a warning, and ItemCountMax
                    // keeps its previous value.
                    switch (res_)
                    {
                        case UnifiedPattern.Five:
                            ItemCountMax = 5;
                            break;
                        case UnifiedPattern.Three:
                        case UnifiedPattern.Three_Onetime:
                            ItemCountMax = 3;
                            break;
                        default:
                            Debug.LogWarning("Purchase pattern is not match");
                            break;
                    }

                    SetRemainQuantityText();

                    // Unified mode uses its own guide key, and returning to Common switches back
                    // to the modal's name.
                    SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraVendingMachineModalMulti");

                    DraVendingMachineModal.Instance.UnifiedBuyBtnText.text =
                        CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.GamePad,
                            "cancel_lot_buying");
                });
        }

        /// <summary>
        /// When item's state changed,remain quantity will refresh.
        /// </summary>
        private void SetRemainQuantityText()
        {
            var quantity2LocalizeText = CommonTextManager.Instance.GetLanguageDataByGroupAndKey
                (LanguageDataGroup.Purchase, "buy_quantity2");
            
            // Fills the ${quantity} placeholder with the number of cards still to pick; for
            // example, ItemCountMax 5 with 2 selected shows 3.
            RemainQuantityText.text = quantity2LocalizeText.Replace("${quantity}", (ItemCountMax - SelectingItem.Count).ToString());
            
            RemainQuantityObj.SetActive(true);
        }

        /// <summary>
        /// Check selecting list when character changed. 
        /// </summary>
        public void CheckSelectingList()
        {
            // Not unified,no need to check.
            if (CurrentPurchaseMode == PurchaseMode.Common) return;

            // Check top three cards.
            var topThreeCard = DraVendingMachineModal.Instance.CharacterVendingMachine.TopThreeCard;
            // When the character changes, highlights are reapplied from SelectingItem; top-three
            // cards are also unhighlighted when they are not in it.
            foreach (var item in topThreeCard)
            {
                if (IsItemSelected(item)) item.Selecting(true);
                else item.Selecting(false);
            }

            // Check floor cards.
            var wakuCards = DraVendingMachineModal.Instance.CharacterVendingMachine.WakuCards;
            // Frame cards are only highlighted here, never unhighlighted.
            foreach (var item in wakuCards.Values)
            {
                if (IsItemSelected(item)) item.Selecting(true);
            }
        }

        /// <summary>
        /// Is item selecting or not.(Unified mode)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool IsItemSelected(DraVendingMachineSimpleReward obj)
        {
            // True when any entry shares the card's uId, Rarity and WakuId.
            var sameList = SelectingItem.FindAll(x =>
                x.uId == obj.uId && x.Rarity == (int) obj.Rarity && x.WakuId == obj.WakuId);

            if (sameList.Count > 0) return true;
            return false;
        }

        /// <summary>
        /// Show result about common mode 
        /// </summary>
        /// <param name="RarityBase">Purchased item</param>
        public void ShowCommonResultModal(DraVendingMachineSimpleReward RarityBase)
        {
            // The result text is the card's name with its rarity, built by the same call as the
            // Unified confirmation names.
            string msg = GachaCardAndPresentManager.Instance.GetNameWithRarity(RarityBase.Name, RarityBase.uId,
                RarityBase.ListIndex, RarityBase.Rarity, RarityBase.WakuId.ToString());

            var commonParam = new PurchaseResultParam()
            {
                PurchaseMode = PurchaseMode.Common,
                Message = msg
            };

            Browser.ShowModal("DraVendingPurchaseResultModal", new ModalOption {Param = commonParam}).Done(rex =>
            {
                // This close callback releases the game-pad lock taken in BuyItemCommon after a
                // successful purchase.
                DraVendingMachineModal.Instance.SGPC.UnlockGamePadInput();
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange(nameof(DraVendingMachineModal));
                RarityBase.ClearAni();
            });
        }

        /// <summary>
        /// Show result about unified mode
        /// </summary>
        /// <param name="selectingItem">Purchased item</param>
        public void ShowUnifiedResultModal(List<PurchaseItemData> selectingItem, bool isPurchedAtCheck = false)
        {
            // Input stays locked until the result closes; the callback below unlocks it and moves
            // focus back to a card.
            DraVendingMachineModal.Instance.SGPC.LockGamePadInput();

            var param = new PurchaseResultParam()
            {
                PurchaseMode = PurchaseMode.Unified,
                SelectingItem = selectingItem
            };

            Browser.ShowModal("DraVendingPurchaseResultModal", new ModalOption {Param = param})
                .Done(res =>
                {
                    DraVendingMachineModal.Instance.SGPC.UnlockGamePadInput();
                    SimpleGuideController.Instance.ShowGudieByPageOrModalChange(nameof(DraVendingMachineModal));

                    if (DraVendingMachineModal.Instance.SlantedUiCatcher != null)
                    {
                        DraVendingMachineModal.Instance.SlantedUiCatcher.Init();
                    }

                    // Focus goes to the first top card, or to the first character button when
                    // isPurchedAtCheck is set.
                    var autoSelectBtn = DraVendingMachineModal.Instance.CharacterVendingMachine.TopThreeCard[0].BuyBtn;
                    if (isPurchedAtCheck)
                    {
                        autoSelectBtn = DraVendingMachineModal.Instance.CharacterVendingMachine.CharaBtnDic.Values.FirstOrDefault().Button;
                    }

                    DraVendingMachineModal.Instance.SGPC.BindDefaultButtonAndAutoSelect(autoSelectBtn, 0.1f);
                });
        }
    }
}
