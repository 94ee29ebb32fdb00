/// <summary>
/// Gacha state system that builds one state per GachaStates value on Awake.
/// </summary>
public class GachaSystem : BaseStateSystem<GachaSystem, GachaState.GachaStates>
{
}
