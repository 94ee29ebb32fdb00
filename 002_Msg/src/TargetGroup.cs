/// <summary>
/// Target groups: ENEMY is 0, ALLIES is 1 and ALL is 2.
/// </summary>
public enum TargetGroup
{
	ENEMY,
	ALLIES,
	ALL
}
