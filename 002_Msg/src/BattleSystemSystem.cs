/// <summary>
/// Battle state system that builds one state per BattleSystemStates value on Awake.
/// </summary>
public class BattleSystemSystem : BaseStateSystem<BattleSystemSystem, BattleSystemState.BattleSystemStates>
{
}
