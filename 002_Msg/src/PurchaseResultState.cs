/// <summary>
/// Purchase results; Error is 0, so an unset value reads as Error.
/// </summary>
public enum PurchaseResultState
{
	Error,
	Empty,
	Successed
}
