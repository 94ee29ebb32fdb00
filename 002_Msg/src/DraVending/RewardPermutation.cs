/*
 * Same member names as RewardType but in another order, so equal names differ in value:
 * REWARD_WAKU_CARD is 1 here and 4 in RewardType.
 */
namespace DraVending
{
	public enum RewardPermutation
	{
		REWARD_CARD_N,
		REWARD_WAKU_CARD,
		REWARD_PRESENT,
		REWARD_CARD_R,
		REWARD_CARD_S,
		REWARD_PRESENT_RARITY,
		REWARD_WAKU_CARD_RARITY,
		REWARD_CARD_U,
		REWARD_TYPE_COUNTER
	}
}
