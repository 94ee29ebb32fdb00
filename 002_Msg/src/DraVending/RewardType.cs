/*
 * Reward kinds with the cards first; REWARD_TYPE_COUNTER is 8, the number of reward kinds before
 * it.
 */
namespace DraVending
{
	public enum RewardType
	{
		REWARD_CARD_N,
		REWARD_CARD_R,
		REWARD_CARD_S,
		REWARD_CARD_U,
		REWARD_WAKU_CARD,
		REWARD_WAKU_CARD_RARITY,
		REWARD_PRESENT,
		REWARD_PRESENT_RARITY,
		REWARD_TYPE_COUNTER
	}
}
