/// <summary>
/// Default and Black both equal 0, so they compare equal, Gray is 1 and Magenta is 10.
/// </summary>
public enum SeparatorColor
{
	Default,
	Black = 0,
	Gray,
	White,
	Red,
	Orange,
	Yellow,
	YellowGreen,
	Green,
	Cyan,
	Blue,
	Magenta
}
