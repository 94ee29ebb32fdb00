/*
 * Character reward entry of one card rarity. Initialize stores the sprite id, resolves the
 * localized name, sets Rarity from cardRarity and then applies the unlock state. Buying unlocks
 * the entry once and recolors its slanted UI, and its purchase data is a single item.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DraVending
{
    public class DraVendingMachineCharacterRarityBase : DraVendingMachineSimpleReward
    {
        public DraIkuseiEnums.CardRarity cardRarity;

        public void Initialize(string spriteId, bool unlock)
        {
            uId = spriteId;
            SetRewardInfo();
            Unlock(unlock);
        }

        private void SetRewardInfo()
        {
            var name = DataConvertBase<CharacterDataManager>.Instance.GetCharacterBySpriteId(uId).Name;
            Name = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, name);
            // The cast relies on CardRarity values matching RewardType numbering.
            Rarity = (RewardType)cardRarity;
        }

        public override void Buy()
        {
            // Buying an entry that is already unlocked does nothing.
            if (IsUnlock) return;
            Unlock(true);
            ((SlantedCharacterUiItem)SlantedUI).ChangeCharacterImgColor(true);
        }

        public override void VisableCursor(bool enable)
        {
            base.VisableCursor(enable);
            if (enable && !DraVendingMachineModal.Instance.CharacterVendingMachine.skipPlaySelectingSeOnce_reward && DraVendingMachineModal.Instance.VendingMachineSystem.CurrentPurchaseMode != PurchaseMode.Unified)//一鍵購入では再生しない
                AudioSystem.Common_SelectSe();
            // The skip flag is cleared on every call, so it suppresses the selection sound for one
            // cursor change only.
            DraVendingMachineModal.Instance.CharacterVendingMachine.skipPlaySelectingSeOnce_reward = false;
        }

        public override PurchaseItemData[] GetPurchaseItemData()
        {
            var data = new PurchaseItemData
            {
                uId = uId,
                Rarity = (int)Rarity,
                WakuId = WakuId,
            };
            return new[] { data };
        }


    }
}
