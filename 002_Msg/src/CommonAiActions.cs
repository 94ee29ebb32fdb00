/// <summary>
/// Action ids of the common AI sheet. SKIP_TURN comes before NORMAL_ATTACK because every value above
/// NORMAL_ATTACK is a skill category; UNKNOW is one past the last id.
/// </summary>
public enum CommonAiActions
{
	SKIP_TURN,
	NORMAL_ATTACK,
	SKILL_ATTACK,
	SKILL_ATTACK_ENCHANT,
	SKILL_BADSTATUS,
	SKILL_DEFENSE,
	SKILL_DEFENSE_WALL,
	SKILL_HEAL,
	SKILL_RECOVERY,
	SKILL_REVIVE,
	SKILL_UCHIKESHI,
	SKILL_JIBAKU,
	SKILL_RANDOM,
	UNKNOW
}
