/*
 * Base behaviour for one reward slot in a vending machine UI. It records the purchased item into
 * the owned-card, frame-card or present collections, and drives the slot's slanted-UI animations.
 * DoBuy branches on Rarity to pick the collection to update. Subclasses supply GetPurchaseItemData
 * and may override Buy, ClearAni, Selecting, Unlock and VisableCursor. Selecting, PlayOnClickAni
 * and PlayDeslectAni share skipOnceDeselect, so the first deselect after a select or click keeps
 * the hold animation. While IsUnlock is true, the animation helpers do nothing, so the disabled
 * look stays.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DraVending {
    [System.Serializable]
    public abstract class DraVendingMachineSimpleReward : MonoBehaviour {
        public string uId;
        public string Name;
        public string ListIndex = "";
        public RewardType Rarity;
        /// <summary>
        /// Read only by the frame-card branch of DoBuy, which adds it to that character's list.
        /// </summary>
        public int WakuId = -1;
        public bool IsUnlock;
        public bool IsSelecting;
        public Button BuyBtn;

        [Header("=====【 For slanted 】=====")]
        public SlantedUiItem SlantedUI;
        /// <summary>
        /// Set by a select, or by a click in AUTO mode; consumed and cleared by the next
        /// PlayDeslectAni.
        /// </summary>
        private bool skipOnceDeselect;

        public abstract PurchaseItemData[] GetPurchaseItemData();
        
        public void DoBuy() {
            // Types not listed fall to the default case and change no collection.
            switch (Rarity) {
                case RewardType.REWARD_CARD_N:
                case RewardType.REWARD_CARD_R:
                case RewardType.REWARD_CARD_S:
                case RewardType.REWARD_CARD_U: {
                    // Here uId is a sprite id; the list stores the mapped character's m_ID, not
                    // uId.
                    var characterId = CharacterDataManager.Instance.GetCharacterBySpriteId(uId).m_ID;
                    var cardList = GachaCardAndPresentManager.Instance.GetOwnedCardListByRarity(Rarity);
                    // 此卡片已被購買
                    cardList.Add(characterId);
                    GachaCardAndPresentManager.Instance.SetOwnedCardListByRarity(Rarity, cardList);
                    // Each branch calls Flush right after its Set call.
                    GachaCardAndPresentManager.Instance.Flush();
                    break;
                }

                case RewardType.REWARD_WAKU_CARD:
                case RewardType.REWARD_WAKU_CARD_RARITY: {
                    var characterId = CharacterDataManager.Instance.GetCharacterBySpriteId((uId).ToString()).m_ID;
                    var cardList = GachaCardAndPresentManager.Instance.GetOwnedWakuCardById(characterId);
                    // 此卡片已被購買
                    cardList.Add(WakuId);
                    GachaCardAndPresentManager.Instance.SetOwnedWakuCardById(characterId, cardList);
                    GachaCardAndPresentManager.Instance.Flush();
                    break;
                }

                case RewardType.REWARD_PRESENT:
                case RewardType.REWARD_PRESENT_RARITY: {
                    // For presents uId must be numeric; int.Parse throws FormatException
                    // otherwise. The count is read first only for the log line below.
                    var count = GachaCardAndPresentManager.Instance.GetOwnedPresentCountByID(int.Parse(uId));
                    
                    // Adds one to the owned count, so buying an owned present keeps the earlier
                    // copies.
                    GachaCardAndPresentManager.Instance.SetOwnedPresentListById(int.Parse(uId), 1);

                    GachaCardAndPresentManager.Instance.Flush();
                    Debug.Log($"preCount = {count}  ,NewCount = {GachaCardAndPresentManager.Instance.GetOwnedPresentCountByID(int.Parse(uId))}");
                    break;
                }
                
                default:
                    break;
            }
        }

        public virtual void Buy()
        {
        }

        public virtual void ClearAni()
        {
        }

        public virtual void Selecting(bool selecting)
        {
            // An unlocked slot re-applies Unlock(true) and leaves IsSelecting unchanged.
            if (IsUnlock) {
                Unlock(true);
                return;
            }
            
            IsSelecting = selecting;

            if (IsSelecting) {
                skipOnceDeselect = true;
                // The null check is needed because PlayAni dereferences SlantedUI without one.
                if (SlantedUI != null)
                    PlayAni("fl_hold");
            } else {
                skipOnceDeselect = false;
                if (SlantedUI != null)
                    PlayAni("fl_wait");
            }
        }


        public virtual void Unlock(bool unlock)
        {
            // Only the exact REWARD_PRESENT type stays purchasable; REWARD_PRESENT_RARITY can
            // still be unlocked.
            if(Rarity == RewardType.REWARD_PRESENT) {
                return;
            }

            IsUnlock = unlock;

            if (unlock)
            {
                // After this, BuyBtn clicks invoke nothing, and Unlock(false) does not restore the
                // listeners.
                BuyBtn.onClick.RemoveAllListeners();
                if (SlantedUI != null)
                {
                    PlayDisableAni();
                }
            }
        }

        public void SetSlantedUI(SlantedUiItem slantedUI) {
            SlantedUI = slantedUI;
        }

        public void PlayAni(string str) {
            if (IsUnlock)
                return;
            SlantedUI.UIPlayable.Play(str);
        }

        public void PlayOnClickAni()
        {
            if (IsUnlock)
                return;
            // Only AUTO mode shows the hold animation on click.
            if(DraVendingMachineModal.Instance.VendingMachineSystem.CurrentPurchaseMode == PurchaseMode.AUTO) {
                skipOnceDeselect = true;
                SlantedUI.UIPlayable.Play("fl_hold");
            }
        }

        public void PlayDeslectAni()
        {
            if (IsUnlock)
                return;
            // Example: Selecting(true) sets the flag, so the next deselect skips fl_wait and just
            // clears the flag.
            if (SlantedUI != null && !skipOnceDeselect && !IsSelecting)
                SlantedUI.UIPlayable.Play("fl_wait");

            skipOnceDeselect = false;
        }

        public void PlayDisableAni()
        {
            SlantedUI.UIPlayable.Play("fl_disable");
        }
        
        /// <summary>
        /// fl_hold is played after the wait or disable clip, so a selected slot ends on hold.
        /// </summary>
        public virtual void VisableCursor(bool enable)
        {
            SlantedUI.Cursor.SetActive(enable);
            if (enable)
            {
                if (!IsUnlock)
                {
                    SlantedUI.UIPlayable.Play("fl_wait_on");
                }
                else
                {
                    SlantedUI.UIPlayable.Play("fl_disable");
                }
                if (IsSelecting)
                {
                    SlantedUI.UIPlayable.Play("fl_hold");
                }
            }
        }
    }
}
