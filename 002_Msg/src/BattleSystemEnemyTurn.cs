/*
 * Decides where the battle goes at the start of the enemy turn. PreUpdate refreshes the option
 * display and starts the Action coroutine on the host. After half a second, Action runs each
 * living enemy's turn-start check and then changes state. It goes to command selection if some
 * enemy can act, to turn change if every living enemy is blocked, and to the next wave or a win
 * result if no enemy passed IsAlive. Update and PostUpdate do no work.
 */
using System.Collections;
using UnityEngine;

public class BattleSystemEnemyTurn : State
{
    public override void PreUpdate(StateSetter setter)
    {
        var state = (BattleSystemState)setter;
        state.host_.battleModal.UpdateOptionType();
        state.host_.StartCoroutine(Action(state));
    }

    public override void Update(StateSetter setter)
    {
        var state = (BattleSystemState)setter;
    }

    public override void PostUpdate(StateSetter setter)
    {
        var state = (BattleSystemState)setter;
    }

    IEnumerator Action(BattleSystemState state_)
    {
        yield return new WaitForSeconds(0.5f);

        CharacterPropertyBase.BattleProperty CurrentActionProperty = null;
        var skipTurn = false;

        // skipTurn is set by any living enemy that cannot act, but it is cleared when the first
        // able enemy is found. For example, slots [SkipAction, able] give an actor with skipTurn
        // false, and [able, SkipAction] give an actor with skipTurn true. Both lead to GetCommand.
        for (var i = 0; i < state_.host_.battleModal.BattleEnemySlots.Count; i++)
        {
            if (state_.host_.battleModal.BattleEnemySlots[i].IsAlive() == false) 
                continue;

            state_.host_.battleModal.BattleEnemySlots[i].Property.DoTurnStartCheck(state_, state_.host_.battleModal.BattleEnemySlots[i].Name.text);
            state_.host_.battleModal.BattleEnemySlots[i].UpdateStatus();

            if (state_.host_.battleModal.BattleEnemySlots[i].Property.GetBP().GetCurrentHp() == 0 || state_.host_.battleModal.BattleEnemySlots[i].Property.SkipAction)
            {
                skipTurn = true;
            }
            else if (CurrentActionProperty == null)
            {
                skipTurn = false;
                CurrentActionProperty = state_.host_.battleModal.BattleEnemySlots[i].Property;
            }
        }

        // This branch is reached only when no slot passed IsAlive, since every checked enemy
        // either sets skipTurn or becomes the actor. If waveIndex + 1 is missing from
        // BattleWaveEnemyDatas, the last wave is cleared and the battle is won.
        if (CurrentActionProperty == null && !skipTurn)
        {
            var nextWave = state_.host_.battleModal.waveIndex + 1;
            if (state_.host_.battleModal.BattleData.BattleWaveEnemyDatas.ContainsKey(nextWave))
            {
                state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemWaveChange);
            }
            else
            {
                state_.host_.battleModal.BattleResultData.IsBattleWin = true;
                state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemShowResult);
            }
        }
        else if (CurrentActionProperty == null && skipTurn)
        {
            state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemTurnChanage);
        }
        else
        {
            state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemGetCommand);
        }
    }
}
