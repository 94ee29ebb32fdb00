/// <summary>
/// Six map names, numbered 0 to 5 in declared order.
/// </summary>
public enum MapName
{
	MainMap,
	Cottage,
	BeachHouse,
	Hospital,
	DokkiriHouse,
	Factory
}
