/// <summary>
/// Four float edge values; as a struct, a Position is copied on assignment.
/// </summary>
internal struct Position
{
	public float Top;

	public float Bottom;

	public float Left;

	public float Right;
}
