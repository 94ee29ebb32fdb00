/// <summary>
/// Automatic battle strategies; STRATEGY_POWER is the only one.
/// </summary>
public enum BattleAutoStrategy
{
	STRATEGY_POWER
}
