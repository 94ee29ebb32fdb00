/// <summary>
/// 育成メイン画面の機能
/// </summary>
public class IkuseiMainState : BaseState<IkuseiMain, IkuseiMainState.IkuseiMainStates>
{
    public enum IkuseiMainStates
    {
        /// <summary>
        /// This is the only value, so BaseStateSystem registers just this one state.
        /// </summary>
        IkuseiMainInitialize,
    }
}
