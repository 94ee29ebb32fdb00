/*
 * Describes one item that can be bought and grants it. DoBuy casts Rarity to a RewardType and adds
 * to a different owned collection in GachaCardAndPresentManager for each group, then calls Flush.
 * Reward types outside the three groups do nothing.
 */
using DraVending;
using UnityEngine;

namespace DraVending
{
	using System;

	[Serializable]
	public class PurchaseItemData
	{
		//カード:SpriteId
		//新プレゼント:listindex
		//神殿配置アイテム:UID?
		public string uId;
		public string ListIndex;//Listのなか何番目か、プレゼント:プレゼントリストの中の何番目か
		public string Name;//カードの名前。新プレゼント:name、神殿配置アイテムはキー？
		public int Rarity; //RewardType
		/// <summary>
		/// Stays -1 unless a frame item sets it, and only the frame branch of DoBuy reads it.
		/// </summary>
		public int WakuId = -1;

		public void DoBuy()
		{
			RewardType rewardType = (RewardType)Rarity;
			switch (rewardType)
			{
				case RewardType.REWARD_CARD_N:
				case RewardType.REWARD_CARD_R:
				case RewardType.REWARD_CARD_S:
				case RewardType.REWARD_CARD_U:
					{
						// For card rewards, uId is a sprite ID that is mapped to a character ID.
						// That ID is appended to the owned list of that rarity, and the list is
						// stored back.
						var charaId = DataConvertBase<CharacterDataManager>.Instance.GetCharacterBySpriteId(uId).m_ID;
						var ownedCardList = GachaCardAndPresentManager.Instance.GetOwnedCardListByRarity(rewardType);
						ownedCardList.Add(charaId);
						GachaCardAndPresentManager.Instance.SetOwnedCardListByRarity(rewardType, ownedCardList);
						GachaCardAndPresentManager.Instance.Flush();
					}
					break;
				case RewardType.REWARD_WAKU_CARD:
				case RewardType.REWARD_WAKU_CARD_RARITY:
					{
						// For frame rewards, WakuId is appended to the owned frame list of the
						// character found through uId.
						var charaId = DataConvertBase<CharacterDataManager>.Instance.GetCharacterBySpriteId(uId.ToString()).m_ID;
						var ownedWakuCardList = GachaCardAndPresentManager.Instance.GetOwnedWakuCardById(charaId);
						ownedWakuCardList.Add(WakuId);
						GachaCardAndPresentManager.Instance.SetOwnedWakuCardById(charaId, ownedWakuCardList);
						GachaCardAndPresentManager.Instance.Flush();
					}
					break;
				case RewardType.REWARD_PRESENT:
				case RewardType.REWARD_PRESENT_RARITY:
					{
						// For present rewards, uId must parse as an integer, otherwise int.Parse
						// throws FormatException. preCount is used only in the log line.
						var preCount = GachaCardAndPresentManager.Instance.GetOwnedPresentCountByID(int.Parse(uId));
						GachaCardAndPresentManager.Instance.SetOwnedPresentListById(int.Parse(uId), 1);
						GachaCardAndPresentManager.Instance.Flush();
						Debug.Log($"preCount = {preCount}  ,NewCount = {GachaCardAndPresentManager.Instance.GetOwnedPresentCountByID(int.Parse(uId))}");
					}
					break;
				default:
					break;
			}
		}
	}
}
