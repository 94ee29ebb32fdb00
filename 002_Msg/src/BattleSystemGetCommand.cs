/*
 * Hands control to command input once an actor has been chosen. PreUpdate refreshes the option
 * display on player turns only, then starts CheckAutoState. After 0.75 seconds, CheckAutoState
 * lets the host play automatically while autoplaying. Otherwise it resets the action display on
 * every character slot except the current actor.
 */
using System.Collections;
using UnityEngine;

public class BattleSystemGetCommand : State
{
    public override void PreUpdate(StateSetter setter)
    {
        var state = (BattleSystemState)setter;

        if (state.host_.CurrentTurnSet == TurnSet.PLAYER)
        {
            state.host_.battleModal.UpdateOptionType();
        }

        state.host_.StartCoroutine(CheckAutoState(state));
    }

    public override void Update(StateSetter setter)
    {
        var state = (BattleSystemState)setter;
    }

    public override void PostUpdate(StateSetter setter)
    {
        var state = (BattleSystemState)setter;
    }

    IEnumerator CheckAutoState(BattleSystemState state_)
    {
        yield return new WaitForSeconds(.75f);

        if (state_.host_.AutoPlayState != BattleAutoPlay.AUTOPLAYING)
        {
            for (var i = 0; i < state_.host_.battleModal.BattleCharacterSlots.Count; ++i)
            {
                // With no current action nothing is reset, because the break leaves the loop on
                // the first slot.
                if (state_.host_.CurrentActionData == null)
                    break;

                if (state_.host_.battleModal.BattleCharacterSlots[i] != state_.host_.CurrentActionData.CharacterSlot)
                {
                    state_.host_.battleModal.BattleCharacterSlots[i].SetAction(false, state_.host_.battleModal.CurrentOptionType == BattleOptionType.AUTO);
                      
                }
                else
                {
                    // A forced random actor is played automatically even when autoplay is off.
                    if (state_.host_.CurrentActionData.CharacterSlot.Property.ForceRandomAction)
                    {
                        state_.host_.PlayerAutoPlay();
                    }
                }
            }
        }
        else
        {
            state_.host_.PlayerAutoPlay();
        }

    }
}
