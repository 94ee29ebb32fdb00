/// <summary>
/// Holds two number limits and a power value, defaulting to 1, 7 and 1.
/// </summary>
public class ThrowDiceContorl
{
	public int MinNumber = 1;

	public int MaxNumber = 7;

	public int Power = 1;
}
