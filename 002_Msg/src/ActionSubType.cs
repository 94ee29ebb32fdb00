/// <summary>
/// Action subtypes: NONE or NORMAL_ATTACK.
/// </summary>
public enum ActionSubType
{
	NONE,
	NORMAL_ATTACK
}
