/*
 * Carries the Unified selection into a confirmation modal that lists the chosen card names and
 * runs the PurchaseManager transaction when OK is pressed. The modal closes with true only when
 * the platform reports success. AddItem in the vending system builds the PurchaseConfirmParam and
 * waits on this result. Back, a user cancel and errors all close with false; errors do so only
 * after a message dialog.
 */
using System.Collections.Generic;
using RSG;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DraVending
{
    public class PurchaseConfirmParam
    {
        /// <summary>
        /// Transfer unified pattern type to service side item's id.
        /// </summary>
        public Dictionary<UnifiedPattern, int> patternToId = new Dictionary<UnifiedPattern, int>()
        {
            {UnifiedPattern.One,          0},
            {UnifiedPattern.Three,        1},
            {UnifiedPattern.Five,         2},
            {UnifiedPattern.Three_Onetime,3},
        };
        
        /// <summary>
        /// None has no id entry, so CheckPatternExist returns false until a pattern is set.
        /// </summary>
        public UnifiedPattern PurchasePattern = UnifiedPattern.None;

        /// <summary>
        /// Confirmation modal is showing, need to initialize many objects.
        /// Collect output name to better performance when initialize objects.
        /// </summary>
        public List<string> NameList = new List<string>();

        /// <summary>
        /// Send to result model and check when use SC.
        /// </summary>
        public List<PurchaseItemData> SelectingItem = new List<PurchaseItemData>();

        public bool CheckPatternExist()
        {
            return patternToId.ContainsKey(PurchasePattern);
        }

        /// <summary>
        /// The Dictionary indexer throws KeyNotFoundException for a pattern that is not in the map,
        /// such as None; check with CheckPatternExist first.
        /// </summary>
        public int GetId()
        {
            return patternToId[PurchasePattern];
        }
    }

    public class DraVendingPurchaseConfirmationModal : Modal
    {
        public PoolBehaviour ItemBase;
        public Button OkBtn;

        [Header("=====【 Other 】=====")] [Space(10)]
        public UIPlayable UIPlayable;

        public SimpleGamePadCatcher SGPC;
        public TextMeshProUGUI MessageText;

        private PurchaseConfirmParam confirmParam;

        private List<Button> ItemBtnList = new List<Button>();

        // Set output item name collector.
        private List<string> itemNameList;

        /// <summary>
        /// Set on each activation, so the first select sound after opening is swallowed.
        /// </summary>
        private bool skipSeOnceAtFirstIntoModal;

        public override void OnActivateWidget(ModalOption Option)
        {
            AudioSystem.Common_MenuOpenSe();

            confirmParam = (PurchaseConfirmParam) Option.Param;
            itemNameList = confirmParam.NameList;
            
            skipSeOnceAtFirstIntoModal = true;

            Initialize();
            SettingMessageText();

            // OK is the default focus, and the cancel button behaves like Back.
            SGPC.BindDefaultButtonAndAutoSelect(OkBtn, 0.2f);
            SGPC.Cancel_ButtonDownAction = () => { OnBack(); };
        }

        private void Initialize()
        {
            // Cleared on each activation; then one pooled row is loaded per name, and its text is
            // set to that name.
            ItemBtnList.Clear();

            foreach (var name in itemNameList)
            {
                var item = ItemBase.LoadOrCreate();

                var itemDesText = item.GetComponentInChildren<TextMeshProUGUI>();
                var itemButus = item.GetComponent<Button>();

                itemDesText.text = name;
                ItemBtnList.Add(itemButus);
            }
        }

        private void SettingMessageText()
        {
            var platformKeyName = DraVendingPage.Instance.GetPlatformMsgKey("eShop");
            MessageText.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.Purchase, platformKeyName);
        }

        /// <summary>
        /// 確認セッティング
        /// </summary>
        public void OnOk()
        {
            UIPlayable.Play("fl_stop");
            AudioSystem.PlaySe("DRA_SE_001");

            // Sends the stored pattern, with every selected card as the reward array.
            var transaction = new PurchaseManager.Transaction()
            {
                Pattern = confirmParam.PurchasePattern,
                Rewards = confirmParam.SelectingItem.ToArray()
            };

            Singleton<PurchaseManager>.Instance.Purchase(transaction).Done(res =>
            {
                if (res == PlatformSpecial.Result.Success)
                {
                    AudioSystem.PlaySe("V3_SE_204");
                    // Only Success yields true, which makes the vending system show the result and
                    // leave Unified mode.
                    ModalResult = true;
                    Close();
                    return;
                }
                else if (res == PlatformSpecial.Result.UserCancel)
                {
                    AudioSystem.Common_CancelSe();
                    ModalResult = false;
                    Close();
                    return;
                }
                else
                {
                    // Errors also close with false, but only after the error dialog is dismissed.
                    AudioSystem.Common_CancelSe();
                    ModalResult = false;
                    ShowErrorDialog((DraVendingPage.Instance.GetPlatformMsgKey("connection_error"))).Done(() =>
                    {
                        Close();
                    });
                    return;
                }
            });
        }

        private IPromise ShowErrorDialog(string msgKey)
        {
            var description =
                CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Purchase, msgKey);

            PurchaseResultParam param = new PurchaseResultParam()
                {Message = description, IsUseOtherMsg = true};

            return Browser.ShowModal("DraVendingPurchaseResultModal", new ModalOption {Param = param})
                .Then(res => { return Promise.Resolved(); });
        }

        public void OnBack()
        {
            AudioSystem.Common_MenuCloseSe();
            // Input is locked and the selection cleared before closing, so no further presses
            // reach this modal.
            SGPC.LockGamePadInputAndClearSelect();
            ModalResult = false;
            Close();
        }

        public void OnPlaySelectingSE()
        {
            // Silent on the first call after activation and in touch mode; the flag is cleared on
            // every call.
            if (!skipSeOnceAtFirstIntoModal && !GameSetting.IsTouchMode)
            {
                AudioSystem.Common_SelectSe();
            }

            skipSeOnceAtFirstIntoModal = false;
        }
    }
}
