/// <summary>
/// 育成メイン画面のSystem
/// </summary>
public class IkuseiMainSystem : BaseStateSystem<IkuseiMainSystem, IkuseiMainState.IkuseiMainStates>
{
}
