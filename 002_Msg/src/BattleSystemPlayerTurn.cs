/*
 * Starts the player side of a turn and routes control by each character's condition. PreUpdate
 * starts the Action coroutine, which waits out any yes/no dialog and applies the auto-battle
 * settings through CheckAutoSystemSetting. It then runs each living character's turn-start check
 * and sorts the characters into the host's unaction or random-action queue. If no character is
 * alive, it revives with a card or ends the battle as a loss. Otherwise it logs the turn-start
 * messages and moves to enemy action, command selection or the next random action.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BattleSystemPlayerTurn : State
{
    public override void PreUpdate(StateSetter setter)
    {
        var state = (BattleSystemState)setter;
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
        // Escaping during a dialog ends the coroutine with no state change. The wait and the check
        // repeat after the settings step and its delay, so an escape made meanwhile is also
        // caught.
        yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));

        if (state_.host_.battleModal.IsBattleEscape)
        {
            yield break;
        }

        // This runs as a nested coroutine, so Action resumes only after CheckAutoSystemSetting's
        // own dialog wait and speed update finish.
        yield return CheckAutoSystemSetting(state_);
        yield return new WaitForSeconds(state_.host_.ShowLogWaitTime * 0.5f);
        yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));

        if (state_.host_.battleModal.IsBattleEscape)
        {
            yield break;
        }

        // SkipTurn is set by a live character at 0 HP or with SkipAction or ForceRandomAction, and
        // cleared again by a force-random one. For example, [SkipAction, ForceRandomAction] ends
        // false and [ForceRandomAction, SkipAction] ends true. Characters with none of these flags
        // never touch it.
        var SkipTurn = false;
        List<string> turnStartStricMessage = new List<string>();
        for (var i = 0; i < state_.host_.battleModal.BattleCharacterSlots.Count; i++)
        {
            var slot = state_.host_.battleModal.BattleCharacterSlots[i];

            if (slot.IsAlive() == false) 
                continue;

            turnStartStricMessage = turnStartStricMessage.Concat(slot.Property.DoTurnStartCheck(state_, state_.host_.battleModal.BattleCharacterSlots[i].Name.text)).ToList();
            slot.UpdateStatus();

            // A character at 0 HP after its turn-start check, or one with SkipAction, joins
            // neither queue.
            if (slot.Property.GetBP().GetCurrentHp() == 0 || slot.Property.SkipAction || slot.Property.ForceRandomAction)
            {
                SkipTurn = true;

                // ForceRandomAction counts only while the character has HP and no SkipAction. Such
                // a character is queued for a random action instead of a command.
                if (slot.Property.GetBP().GetCurrentHp() != 0 && !slot.Property.SkipAction && slot.Property.ForceRandomAction)
                {
                    SkipTurn = false;
                    state_.host_.CharacterRandomActionQueue.Enqueue(new BattleSystem.ActionData()
                    {
                        ActionIndex = slot.Position,
                        CharacterSlot = slot,
                        ActionMessage = new BattleMessage()
                    });
                }
            }
            else
            {
                state_.host_.CharacterUnActionQueue.Enqueue(new BattleSystem.ActionData()
                {
                    ActionIndex = slot.Position,
                    CharacterSlot = slot,
                    ActionMessage = new BattleMessage()
                });
            }

        }

        var hasUnActionCharacter = state_.host_.CharacterUnActionQueue.Count != 0;
        var hasRandomActionCharacter = state_.host_.CharacterRandomActionQueue.Count != 0;

        //  카드 체크
        if (!hasUnActionCharacter && !hasRandomActionCharacter && !SkipTurn)
        {
            // This branch is reached when both queues are empty and SkipTurn is false, which
            // happens when no character slot passes IsAlive.
            var cardBag = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag;

            var battleCardId = 20;
            // With card 20 in the bag, the card is used and the first slot's battle property is
            // rewritten from its property field by Set(property, true). Its skill states are also
            // cleared.
            if (cardBag.CheckCardInCardBag(battleCardId))
            {
                cardBag.UseCard(battleCardId);
                var property = state_.host_.battleModal.BattleCharacterSlots[0].Property.property;
                state_.host_.battleModal.BattleCharacterSlots[0].Property.GetBP().Set(property, true);
                state_.host_.battleModal.BattleCharacterSlots[0].Property.currentSkillStates = new List<CharacterPropertyBase.SkillState>();
                state_.host_.battleModal.BattleCharacterSlots[0].UpdateStatus();
                yield return new WaitForSeconds(state_.host_.ShowLogWaitTime);
                yield return DRAGameMaster.Instance.StartCoroutine(DRAGameMaster.Instance.ShowAutoUsedCardMessage(DraIkuseiEnums.AutoUsedCardType.CARD_Fuukatsu));
                yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
                // Action restarts as a new coroutine and this one ends. The whole sequence reruns
                // from the dialog wait, so slot 0 is checked and queued like any other slot.
                state_.host_.StartCoroutine(Action(state_));
            }
            else
            {
                // Without the card the battle is lost. Time scale returns to 1 before the lose
                // message, and BattleFinished is set before the wait and the result state.
                Time.timeScale = 1f;
                state_.host_.battleModal.AddBattleMessage(DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Battle, "battle_end_lose"), -1);
                state_.host_.battleModal.BattleResultData.IsBattleWin = false;
                state_.host_.battleModal.BattleFinished = true;
                yield return new WaitForSeconds(state_.host_.OneSecWaitTime);
                state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemShowResult);
            }

        }
        else
        {
            // Enemy turn-start logs are only read here, via GetTurnStartCheckLog, and appended
            // after the characters' messages. Each non-empty message gets its own ShowLogWaitTime
            // pause.
            for (var i = 0; i < state_.host_.battleModal.BattleEnemySlots.Count; i++)
            {
                if (state_.host_.battleModal.BattleEnemySlots[i].IsAlive())
                {
                    turnStartStricMessage = turnStartStricMessage.Concat(state_.host_.battleModal.BattleEnemySlots[i].Property.GetTurnStartCheckLog(state_, state_.host_.battleModal.BattleEnemySlots[i].Name.text)).ToList();
                }
            }

            foreach (var item in turnStartStricMessage)
            {
                if (item.Length > 0)
                {
                    state_.host_.battleModal.AddBattleMessage(item, -1);
                    yield return new WaitForSeconds(state_.host_.ShowLogWaitTime);
                }
            }

            // Here every living character is at 0 HP or has SkipAction, so the enemies act at
            // once. The move to ActionCommand is skipped when the previous state was
            // ActionCommandResult.
            if (!hasUnActionCharacter && !hasRandomActionCharacter && SkipTurn)
            {
                state_.host_.CheckEnemyActionCharacter();
                state_.host_.EnemyDoSetAction();
                state_.host_.battleModal.ClearBattleLogMessage(false);
                state_.host_.battleModal.BattleLogContainer.SetActive(true);

                if (state_.LastState != BattleSystemState.BattleSystemStates.BattleSystemActionCommandResult.ToString())
                {
                    state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemActionCommand);
                }
            }
            else
            {
                for (var i = 0; i < state_.host_.battleModal.BattleCharacterSlots.Count; i++)
                {
                    state_.host_.battleModal.BattleCharacterSlots[i].SetAction(false, state_.host_.battleModal.CurrentOptionType == BattleOptionType.AUTO);
                }
                yield return new WaitForSeconds(state_.host_.ShowLogWaitTime);

                // Command characters go first, and only the head of the unaction queue is taken
                // while the rest stay queued. With only random actors queued, ActionStepNext is
                // started instead.
                if (hasUnActionCharacter)
                {
                    state_.host_.SetActionCharacter(state_.host_.CharacterUnActionQueue.Dequeue());
                    state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemGetCommand);
                }
                else
                {
                    state_.host_.StartCoroutine(state_.host_.ActionStepNext());
                }
            }
        }
    }

    /// <summary>
    /// Applies the stop-at-boss auto setting for this turn, then waits out dialogs and refreshes
    /// battle speed. turnStart is true while the host's TurnLog is empty.
    /// </summary>
    IEnumerator CheckAutoSystemSetting(BattleSystemState state_)
    {
        var turnStart = state_.host_.TurnLog.Count == 0;

        var battleAutoCheck = false;

        //마인드 스캐너 보스전
        var isMindScannerBoss = state_.host_.battleModal.waveIndex == 4;

        //자동전투 스탑
        var battleAutoSystemSetting_ = state_.host_.battleModal.battleAutoSystemSettng;

        var newBoss = state_.host_.battleModal.BattleData.isNPCBattle;

        // Outside ikusei mode STOPATBOSS is treated as ON, so the boss check below runs only in
        // ikusei mode.
        if (!state_.host_.battleModal.isIkuseiMode && battleAutoSystemSetting_ == BattleAutoSystemSettng.STOPATBOSS)
        {
            battleAutoSystemSetting_ = BattleAutoSystemSettng.ON;
        }

        if (battleAutoSystemSetting_ == BattleAutoSystemSettng.STOPATBOSS)
        {
            List<string> newBossKeys = new List<string>();
            //보스 행성목 목
            {
                newBossKeys.Add("NAME_046");
                newBossKeys.Add("NAME_098");
            }

            //보스 행성식 식
            {
                newBossKeys.Add("NAME_048");
                newBossKeys.Add("NAME_104");
            }

            //보스 오상법 상
            {
                newBossKeys.Add("NAME_050");
                newBossKeys.Add("NAME_100");
            }

            //보스 구세기 세
            {
                newBossKeys.Add("NAME_052");
                newBossKeys.Add("NAME_102");
            }

            //보스 과밀신앙 과
            {
                newBossKeys.Add("NAME_054");
                newBossKeys.Add("NAME_106");
            }

            //뇌하나 마인트 스캐너
            {
                newBossKeys.Add("NAME_108");
            }

            // Once BattleAutoContinueCheck is false the loop exits at once, so the switch to
            // manual happens at most once until that flag is set again. An enemy matches with a
            // listed key after Trim, or with any non-null key when waveIndex is 4 or isNPCBattle
            // is set.
            for (int i = 0; i < state_.host_.battleModal.BattleEnemySlots.Count; i++)
            {
                if (!state_.host_.battleModal.BattleAutoContinueCheck)
                    break;

                var enemySlot = state_.host_.battleModal.BattleEnemySlots[i];

                if (enemySlot != null && enemySlot.EnemyData != null && enemySlot.EnemyData.LanguageKey != null && (newBossKeys.Contains(enemySlot.EnemyData.LanguageKey.Trim()) || isMindScannerBoss || newBoss))
                {
                    state_.host_.battleModal.BattleAutoContinueCheck = false;
                    battleAutoCheck = false;
                    state_.host_.battleModal.CurrentOptionType = BattleOptionType.MANUAL;
                    state_.host_.battleModal.AutoButton.gameObject.SetActive(false);
                    state_.host_.battleModal.ManualButton.gameObject.SetActive(true);

                    // On the first turn the switch to manual is made without playing the
                    // transition animation.
                    if(turnStart)
                    {                        
                        break;
                    }

                    state_.host_.battleModal.SPSC.TopLevelDoPlay("BattleOperation", "fl_switch_to_manual", false);
                    break;
                }
            }

         


            
        }

        state_.host_.battleModal.SPSC.BindNewSelectSe(AudioSystem.BattleCursorSelectSe);

        if (battleAutoCheck)
        {
            state_.host_.battleModal.AutoButton.gameObject.SetActive(true);
            state_.host_.battleModal.ManualButton.gameObject.SetActive(false);
            state_.host_.battleModal.CurrentOptionType = BattleOptionType.AUTO;

            state_.host_.battleModal.SPSC.TopLevelDoPlay("BattleOperation", "fl_switch_to_auto", false);
            yield return new WaitForSeconds(0.125f); 
        }

        // An escape during this wait ends only this nested coroutine and skips the speed update.
        // Action checks IsBattleEscape again after its own wait.
        yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));

        if (state_.host_.battleModal.IsBattleEscape)
        {
            yield break;
        }

        state_.host_.battleModal.UpdateBattleSpeed();
    }
}
