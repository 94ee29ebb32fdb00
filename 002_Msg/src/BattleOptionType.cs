/// <summary>
/// Stored under "LastIkuseiBattleAutoSystemSetting": 0 manual, 1 auto.
/// </summary>
public enum BattleOptionType
{
	MANUAL,
	AUTO
}
