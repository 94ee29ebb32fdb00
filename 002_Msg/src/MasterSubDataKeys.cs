/// <summary>
/// Keys for master sub-data: MapTileList is 0 and AudioRenamer is 1.
/// </summary>
public enum MasterSubDataKeys
{
	MapTileList,
	AudioRenamer
}
