/*
 * 狀態機設定狀態
 * 將此類更改為所需的State
 * 並加入State enum
 */
public class GachaState : BaseState<Gacha, GachaState.GachaStates>
{
    /// <summary>
    /// Each member's name becomes a state ID and is passed to StateManager.CrateState.
    /// </summary>
    public enum GachaStates
    {
        GachaInitialize,
        GachaMenu,
        GachaStartGacha,
        GachaPutCoin,
        GachaTurnHandle,
        GachaShowResult,
        GachaEndGacha,
    }
}
