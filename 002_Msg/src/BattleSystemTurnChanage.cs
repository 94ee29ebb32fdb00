/// <summary>
/// On entry, starts a new turn on the host, hides the battle log container and requests the
/// player-turn state at once. Update and PostUpdate only cast the setter.
/// </summary>
public class BattleSystemTurnChanage : State
{
    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState battleSystemState = (BattleSystemState)setter;
        battleSystemState.host_.NewTurn();
        battleSystemState.host_.battleModal.BattleLogContainer.SetActive(false);
        battleSystemState.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemPlayerTurn);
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
