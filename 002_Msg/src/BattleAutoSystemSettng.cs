/// <summary>
/// Stored under "AutoSystemSetting" with the values DraOption writes there: off, boss only, on.
/// Troop is the default the battle seeds, the option screen's default (boss only).
/// </summary>
public enum BattleAutoSystemSettng
{
	InstInit = 0,
	STOPATBOSS = 1,
	ON = 2,
	Troop = STOPATBOSS
}
