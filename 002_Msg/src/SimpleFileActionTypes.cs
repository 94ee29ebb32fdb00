/// <summary>
/// Three file action kinds, numbered 0 to 2 in declared order.
/// </summary>
public enum SimpleFileActionTypes
{
	Byte,
	Direct,
	Binary
}
