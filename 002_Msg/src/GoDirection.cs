/// <summary>
/// Four move directions, plus None.
/// </summary>
public enum GoDirection
{
	None,
	Up,
	Down,
	Left,
	Right
}
