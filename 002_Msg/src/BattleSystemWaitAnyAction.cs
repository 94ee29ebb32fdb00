/// <summary>
/// On entry, requests an immediate switch to the turn-change state. Update and PostUpdate only cast
/// the setter to BattleSystemState and have no effect.
/// </summary>
public class BattleSystemWaitAnyAction : State
{
    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState battleSystemState = (BattleSystemState)setter;

        battleSystemState.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemTurnChanage);
    }

    public override void Update(StateSetter setter)
    {
        BattleSystemState battleSystemState = (BattleSystemState)setter;
    }
    public override void PostUpdate(StateSetter setter)
    {
        BattleSystemState battleSystemState = (BattleSystemState)setter;
    }
}
