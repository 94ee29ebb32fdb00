/// <summary>
/// Directory roots; None is 0, so an unset value names no root.
/// </summary>
public enum SimpleDirRoot
{
	None,
	PersistentDataPath,
	StreamingAssetsPath,
	TemporaryCachePath
}
