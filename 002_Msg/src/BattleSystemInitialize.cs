/*
 * Waits for battle loading: each Update polls the modal's isLoadEnd flag and moves to the
 * battle-start state on the first frame it is set. PreUpdate and PostUpdate do nothing.
 */
using UnityEngine;

public class BattleSystemInitialize : State
{
    public override void PreUpdate(StateSetter setter)
    {
        var state = (BattleSystemState)setter;
    }

    public override void Update(StateSetter setter)
    {
        var state = (BattleSystemState)setter;

        if (state.host_.battleModal.isLoadEnd)
        {
            state.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemBattleStart);
        }
    }

    public override void PostUpdate(StateSetter setter)
    {
        var state = (BattleSystemState)setter;

    }
}
