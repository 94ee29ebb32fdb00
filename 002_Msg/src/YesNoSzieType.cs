/// <summary>
/// Window sizes; None is -1, and ENUM_COUNT is 10, the number of explicit sizes numbered 0 to 9.
/// </summary>
public enum YesNoSzieType
{
	None = -1,
	X800_Y360 = 0,
	X800_Y500 = 1,
	X800_Y800 = 2,
	X1000_Y360 = 3,
	X1000_Y500 = 4,
	X1000_Y650 = 5,
	X1000_Y800 = 6,
	X1200_Y360 = 7,
	X1200_Y500 = 8,
	X1200_Y800 = 9,
	ENUM_COUNT = 10
}
