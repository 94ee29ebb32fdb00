/// <summary>
/// Row order of the common AI sheet: data rows 1-12 are these statuses in order, rows 13-22 are more
/// turn rows.
/// </summary>
public enum CommonAiStatus
{
	SKIP_TURN,
	BADSTATUS_CONFUSE,
	DEAD_ALLIES,
	LOW_HP_SELF,
	LOW_HP_ENEMY,
	LOW_HP_ALLIES,
	BADSTATUS_OTHER,
	BADSTATUS_ALLIES,
	TMP_POWER_UP,
	CAN_USE_KAKUSEI,
	NORMAL,
	TURN,
	UNKNOW
}
