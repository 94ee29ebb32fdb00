/// <summary>
/// Three window shapes, numbered 0 to 2 in declared order.
/// </summary>
public enum YesNoWindowType
{
	Square,
	Rectangle,
	Shop
}
