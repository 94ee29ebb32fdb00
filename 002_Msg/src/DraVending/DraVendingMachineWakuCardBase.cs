/*
 * Represents one character frame card on the vending machine. Initialize takes the character's
 * sprite id and frame number, derives rarity from the WR check and the name from the localized
 * character name, then sets the unlocked state. Buying, purchase data and the cursor sound
 * override the shared reward behaviour for this card type.
 */
using System;
using UnityEngine;

namespace DraVending
{
    public class DraVendingMachineWakuCardBase : DraVendingMachineSimpleReward
    {
        public bool IsWr = false;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="spriteId">キャラクターのスプライトID</param>
        /// <param name="wakuId">枠番号</param>
        /// <param name="unlock">アンロック可能か</param>
        public void Initialize(int spriteId, int wakuId, bool unlock)
        {
            // uId holds the sprite id as text, which CopyFrom parses back with Int32.Parse.
            this.uId = spriteId.ToString();
            this.WakuId = wakuId;
            SetRewardInfo();
            Unlock(unlock);
        }

        private void SetRewardInfo()
        {
            // Rarity depends on sprite id and frame together; WR cards get
            // REWARD_WAKU_CARD_RARITY.
            IsWr = GachaCardAndPresentManager.Instance.CheckIsWRCard(uId.ToString(), WakuId.ToString());

            Rarity = IsWr ? RewardType.REWARD_WAKU_CARD_RARITY : RewardType.REWARD_WAKU_CARD;
            var character = CharacterDataManager.Instance.GetCharacterBySpriteId(uId);
            var key = character.Name;
            var name = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, key);
            Name = name;
        }

        public override void Buy()
        {
            // Buying an unlocked card does nothing, so neither the unlock nor the image colour
            // change repeats.
            if(IsUnlock) return;
            
            Unlock(true);
            ((SlantedCharacterUiItem)SlantedUI).ChangeCharacterImgColor(true);
        }

        public override void VisableCursor(bool enable)
        {
            base.VisableCursor(enable);

            // Change to step by step mode in unified mode will not play Se.
            if (enable 
                && !DraVendingMachineModal.Instance.CharacterVendingMachine.skipPlaySelectingSeOnce_reward
                && DraVendingMachineModal.Instance.VendingMachineSystem.CurrentPurchaseMode != PurchaseMode.Unified)
            {
                AudioSystem.Common_SelectSe();
            }

            // Cleared on every call, so a skip request silences only the next cursor sound; no
            // sound plays in Unified mode either.
            DraVendingMachineModal.Instance.CharacterVendingMachine.skipPlaySelectingSeOnce_reward = false;
        }

        public override PurchaseItemData[] GetPurchaseItemData()
        {
            PurchaseItemData param = new PurchaseItemData()
            {
                uId = uId,
                Rarity = (int) this.Rarity,
                WakuId = WakuId
            };

            // Only uId, Rarity and WakuId are filled in; Name and ListIndex stay unset here.
            return new PurchaseItemData[] {param};
        }

        /// <summary>
        /// Check other script about this.
        /// </summary>
        /// <param name="sample"></param>
        public void CopyFrom(DraVendingMachineWakuCardBase sample)
        {
            this.gameObject.name = sample.gameObject.name;
            Initialize(Int32.Parse(sample.uId), sample.WakuId, sample.IsUnlock);
            this.SetSlantedUI(sample.SlantedUI);
            // ListIndex is copied after Initialize, which does not set it.
            this.ListIndex = sample.ListIndex;
        }
    }
}
