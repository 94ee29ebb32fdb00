/// <summary>
/// Turn sides: PLAYER is 0 and ENEMY is 1.
/// </summary>
public enum TurnSet
{
	PLAYER,
	ENEMY
}
