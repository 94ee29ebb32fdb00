/// <summary>
/// What a queued action does. NOMAL is the unset value.
/// </summary>
public enum ActionType
{
	NOMAL,
	ATTACK,
	SKILL,
	ITEM,
	INCLINATIONSKILL,
	KAKUSEI,
	DONOTHING
}
