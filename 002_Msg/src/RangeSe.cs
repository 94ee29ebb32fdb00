/// <summary>
/// Sounds of the skill range picker, each equal to its constant's name.
/// </summary>
public static class RangeSe
{
	public const string DRA_SE_140 = "DRA_SE_140";
	public const string DRA_SE_141 = "DRA_SE_141";
	public const string V3_SE_000 = "V3_SE_000";
}
