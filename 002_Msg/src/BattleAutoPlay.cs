/// <summary>
/// Battle play modes: MANUAL, AUTO and AUTOPLAYING.
/// </summary>
public enum BattleAutoPlay
{
	MANUAL,
	AUTO,
	AUTOPLAYING
}
