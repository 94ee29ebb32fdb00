/*
 * Holds the full list of drawn rewards for the machine's reveal sequence and preloads the
 * character sprites for the card rewards as soon as the list is set. For each index it switches
 * between the card display and the present display and fills the one that matches.
 * SetShowRewardList must run before SetNextReward or PlayShowRewardSe, since both index into the
 * stored list. PlayShowRewardSe ranks the reward through the shared card manager and picks one of
 * three sound effects by comparing that rank with two inspector thresholds.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DraVending
{
    public class DraGachaMachineTimelineShowRewardManager : MonoBehaviour
    {
        //是否顯示Log
        public bool isShowLog;

        //卡片
        public GameObject CardObj;
        //道具
        public GameObject PresentObj;

        //顯示卡片用
        public DraGachaCardImage CardImage;
        //顯示道具用
        public DraGachaPresentImage PresentImage;

        //完整的抽獎list
        private List<Reward> rewardDataList;

        //SE可以調整的最低等級
        public RewardPermutation UrUpperSE = RewardPermutation.REWARD_PRESENT_RARITY;
        /// <summary>
        /// Both thresholds are compared by enum order, and UrUpperSE is tested first, so it must
        /// rank above SrUpperSE or the middle sound effect can never play.
        /// </summary>
        public RewardPermutation SrUpperSE = RewardPermutation.REWARD_CARD_R;

        //設定要顯示的Rewards
        public void SetShowRewardList(List<Reward> rewards)
        {
            rewardDataList = rewards;
            PreLoadSprite();
        }

        //預先載入所有要顯示的圖片
        private void PreLoadSprite()
        {
            //把他全部拆開，為了著色
            foreach (Reward reward in rewardDataList)
            {
                //之後都是道具，沒有要載入的卡片
                if (reward.Rarity >= RewardType.REWARD_PRESENT)
                    return;

                // Reaching here means the reward ranks below REWARD_PRESENT. The return above ends
                // the whole loop rather than skipping one item, so every card must come before all
                // presents or the later cards are not preloaded.
                RewardType rewardType = reward.Rarity;
                int id = reward.RewardID;
                // The character lookup runs for every card reward before the switch, including
                // rarities the switch then ignores.
                string spriteId = DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(id).SpriteId;
                switch (rewardType)
                {
                    //設定抽出的是什麼稀有度的卡片
                    case RewardType.REWARD_CARD_N:
                    case RewardType.REWARD_CARD_R:
                    case RewardType.REWARD_CARD_S:
                    case RewardType.REWARD_CARD_U:
                        // The cast relies on CardSpriteType sharing its numeric values with these
                        // four RewardType members.
                        GachaCardAndPresentManager.Instance.LoadNeededCharacterSprite((CardSpriteType)rewardType, spriteId);
                        break;
                    case RewardType.REWARD_WAKU_CARD:
                    case RewardType.REWARD_WAKU_CARD_RARITY:
                        // Waku cards load under the w sprite type and also pass their WakuCardID
                        // as text.
                        GachaCardAndPresentManager.Instance.LoadNeededCharacterSprite(CardSpriteType.w, spriteId, reward.WakuCardID.ToString());
                        break;
                }

            }
        }

        //設定下一個
        public void SetNextReward(int index)
        {
            int rewardCount = rewardDataList.Count;
            // An index past the end is ignored, so the previous reward stays on screen.
            if (index >= rewardCount)
                return;

            Reward reward = rewardDataList[index];
            bool isCard = reward.isCard;
            //切換要顯示的是卡片 or 道具(顯示誰徹底分開，之後比較好調整)
            CardObj.SetActive(isCard);
            PresentObj.SetActive(!isCard);

            //設定真實卡片
            if (isCard)
            {
                if (isShowLog)
                    Debug.Log("【Reward】 Rarity = " + reward.Rarity.ToString() + "   ,ID = " + reward.RewardID.ToString() + "   ,waID = " + reward.WakuCardID.ToString());
                CardImage.Initialize(reward);
            }
            //設定真實道具
            else
            {
                if (isShowLog)
                    Debug.Log("【Reward】 ID = " + reward.RewardID.ToString() + "   ,count = " + GachaCardAndPresentManager.Instance.GetOwnedPresentCountByID(reward.RewardID).ToString());
                PresentImage.Initialize(reward);
            }
        }

        public void PlayShowRewardSe(int index) {
            var reward = rewardDataList[index];
            // Presents have no character, so the fixed id "-1" is passed and the character lookup
            // is skipped; every other rarity needs RewardID to resolve to a character.
            var spriteID = reward.Rarity == RewardType.REWARD_PRESENT || reward.Rarity == RewardType.REWARD_PRESENT_RARITY ? "-1" : DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(reward.RewardID).SpriteId;

            var card = GachaCardAndPresentManager.Instance.ConvertRewardTypeToPermutation(reward.Rarity, spriteID, reward.WakuCardID);
            // Example with the default thresholds: a rank at or above REWARD_PRESENT_RARITY plays
            // DRA_SE_194, a rank from REWARD_CARD_R up to that plays DRA_SE_193, and anything
            // below REWARD_CARD_R plays DRA_SE_192.
            if (card >= UrUpperSE)
            {
                AudioSystem.PlaySe("DRA_SE_194");
            }
            else if (card >= SrUpperSE)
            {
                AudioSystem.PlaySe("DRA_SE_193");
            }
            else
            {
                AudioSystem.PlaySe("DRA_SE_192");
            }
        }
    }
}
