/// <summary>
/// Trophy grades, from Bronze at 0 up to Platinum at 3.
/// </summary>
public enum TrophyType
{
	Bronze,
	Sliver,
	Gold,
	Platinum
}
