/// <summary>
/// Confirm modal kinds: Tower, Tougi, their result forms, and CheckMission.
/// </summary>
public enum ConfirmModalType
{
	Tower,
	Tougi,
	TowerResult,
	TougiResult,
	CheckMission
}
