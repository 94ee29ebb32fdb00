/// <summary>
/// Lists the named actions that a pad button can be assigned to.
/// </summary>
public class HidAssign
{
	public enum AssignNameEnum
	{
		None,
		Attack,// 攻撃
		Cancel,
		ItemMenu,
		FaceADirection,
		ShotArrow,// 遠距離装備の発射
		Diagonal,
		MinimapChange,// UI切り替え
		FangUseSkill,
		Minimap,
		Help,
		BirdEyeView,
	}
}
