/// <summary>
/// Entered once the battle modal has loaded. The first turn is opened through the turn change.
/// </summary>
public class BattleSystemBattleStart : State
{
    public override void PreUpdate(StateSetter setter)
    {
        var state = (BattleSystemState)setter;
        state.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemTurnChanage);
    }

    public override void Update(StateSetter setter)
    {
        var state = (BattleSystemState)setter;
    }

    public override void PostUpdate(StateSetter setter)
    {
        var state = (BattleSystemState)setter;
    }
}
