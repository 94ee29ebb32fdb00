/// <summary>
/// Audio names, each equal to its constant's name.
/// </summary>
public static class SEName
{
	public const string DRA_SE_034 = "DRA_SE_034";
	public const string DRA_SE_038 = "DRA_SE_038";
	public const string DRA_SE_041 = "DRA_SE_041";
	public const string V3_BGM_079 = "V3_BGM_079";
	public const string V3_BGM_080 = "V3_BGM_080";
	public const string V3_BGM_081 = "V3_BGM_081";
	public const string V3_SE_161 = "V3_SE_161";
}
