/*
 * Plays back one battle turn's logged actions as timed animations and battle messages, then moves
 * the battle state machine on. BattleSystemActionCommand merges the party's and the enemies'
 * actioned collections into the turn log under the current turn counter and switches to
 * BattleSystemActionCommandResult. That state starts the ShowBattleAction coroutine on the
 * BattleSystem host. The coroutine runs turn-end status checks, then dequeues each logged action
 * and animates it by action type while applying the precomputed results to the slots. It updates
 * mission and progress counters along the way and finally picks the next state from whether any
 * enemy is still alive.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Cinemachine;
using GabrielBigardi.SpriteAnimator;
using UnityEngine.Video;
using DG.Tweening;
using Slider = GabrielBigardi.SpriteAnimator.Slider;


/// <summary>
/// State-machine setter hosted by BattleSystem and keyed by BattleSystemStates; each state class
/// below casts its StateSetter argument to this type to reach host_ and ChangeState.
/// </summary>
public class BattleSystemState : BaseState<BattleSystem, BattleSystemState.BattleSystemStates>
{
    /// <summary>
    /// The keys the battle flow switches between; this file itself only moves into
    /// ActionCommandResult, EnemyTurn and WaitAnyAction.
    /// </summary>
    public enum BattleSystemStates
    {
        BattleSystemInitialize, BattleSystemBattleStart, BattleSystemWaitAnyAction,
        BattleSystemTurnChanage, BattleSystemPlayerTurn, BattleSystemEnemyTurn,
        BattleSystemGetCommand, BattleSystemSelectTarget, BattleSystemActionCommand,
        BattleSystemActionCommandResult, BattleSystemWaveChange, BattleSystemBattleEnd,
        BattleSystemShowResult
    }
}

/// <summary>
/// Transient state that builds the current turn's action log and hands off at once to result
/// playback.
/// </summary>
public class BattleSystemActionCommand : State
{
    /// <summary>
    /// All the work happens on entry: the log is built and ChangeState is called before any Update
    /// runs in this state.
    /// </summary>
    public override void PreUpdate(StateSetter setter)
	{
		var state_ = (BattleSystemState)setter;

        // Party actions are enqueued ahead of enemy actions, so playback in ShowBattleAction shows
        // every party action of the turn before any enemy action.
        foreach (var item in state_.host_.CharacterActionedStack)
        {
            state_.host_.TurnActionLogQueue.Enqueue(item);
        }
        foreach (var item in state_.host_.EnemyActionedStack)
        {
            state_.host_.TurnActionLogQueue.Enqueue(item);
        }

        // Overwriting an existing entry instead of calling Add avoids a duplicate-key Add when the
        // same turn counter is logged again; the entry then holds the queue just filled.
        if (state_.host_.TurnLog.ContainsKey(state_.host_.TurnCounter))
		{
			state_.host_.TurnLog[state_.host_.TurnCounter] = state_.host_.TurnActionLogQueue;
		}
		else
		{
			state_.host_.TurnLog.Add(state_.host_.TurnCounter, state_.host_.TurnActionLogQueue);
		}

        // ShowBattleAction reads TurnLog at this same TurnCounter, so the counter must not change
        // between here and the start of playback.
        state_.ChangeState(BattleSystemState.BattleSystemStates.BattleSystemActionCommandResult);
    }

    /// <summary>
    /// Update and PostUpdate only cast the setter; this state leaves during PreUpdate.
    /// </summary>
    public override void Update(StateSetter setter)
    {
        var state_ = (BattleSystemState)setter;
    }

    public override void PostUpdate(StateSetter setter)
    {
        var state_ = (BattleSystemState)setter;
    }
}
public partial class BattleSystemActionCommandResult : State
{
	/// <summary>
	/// Both timings are read from the BattleSystem singleton on every access, so a change to those
	/// fields takes effect at the next wait.
	/// </summary>
	private float ShowLogWaitTime => BattleSystem.Instance.ShowLogWaitTime;
	private float OneSecWaitTime => BattleSystem.Instance.OneSecWaitTime;
    /// <summary>
    /// Entry starts playback as a coroutine on the host; progress and the final state change come
    /// from that coroutine, not from Update.
    /// </summary>
    public override void PreUpdate(StateSetter setter)
    {
        var state_ = (BattleSystemState)setter;

        Debug.Log("State Start");
        // Sound-effect playback is locked with this argument for the whole playback; PostUpdate
        // releases it when the state is left.
        AudioSystem.LockPlaySeByTimeScaleOrTargetSpeed(-99);

        // Process log and show battle animation
		state_.host_.StartCoroutine(ShowBattleAction(state_));

        
    }
    /// <summary>
    /// Nothing to poll: ShowBattleAction ends by calling ChangeState itself.
    /// </summary>
    public override void Update(StateSetter setter)
    {
        var state_ = (BattleSystemState)setter;
        
    }

    /// <summary>
    /// Runs when the coroutine changes state, pairing the unlock with the lock taken in PreUpdate.
    /// </summary>
    public override void PostUpdate(StateSetter setter)
    {
        var state_ = (BattleSystemState)setter;
        AudioSystem.UnLockPlaySeByTimeScale();
        Debug.Log("========NEXT ATTACK ROUND=========");
    }

	/// <summary>
	/// Drives the whole playback. Turn-end status checks run first for living party members and
	/// enemies. Then each queued action plays in order, followed by the barrier check, per-member
	/// turn-end checks, cleanup of dead party statuses and enemy drops. Every wait is a
	/// WaitForSeconds, so total playback time grows with the number of messages and hits.
	/// </summary>
	IEnumerator ShowBattleAction(BattleSystemState state_)
	{
        
        // Queue<T> is a reference type and this is the queue held in TurnLog, so each Dequeue
        // below also empties the logged entry for this turn.
        Queue<BattleSystem.ActionData> actionData = state_.host_.TurnLog[state_.host_.TurnCounter];
        CharacterPropertyBase.SkillCalculate CalculateResult = new CharacterPropertyBase.SkillCalculate(null);

        // Shared by every action of the turn and never reset between actions, so kills from
        // earlier actions count toward the fly_voice thresholds of later ones.
        int deadCharacterCount = 0;

        //check and show state heal and dead
        #region CheckState
        foreach (var character in state_.host_.battleModal.BattleCharacterSlots)
        {
            // Dead party members get no turn-end check; their statuses are cleared instead.
            if (character.IsAlive())
            {
                // Each returned message is shown on its own, with a ShowLogWaitTime pause after
                // it.
                var statusMsg = character.Property.DoTurnEndCheck(state_, character.Name.text, character);
                foreach (var item in statusMsg)
                {
                    state_.host_.battleModal.AddBattleMessage(item);
                    yield return new WaitForSeconds(ShowLogWaitTime);
                }
                character.UpdateStatus();
            }
            else
            {
                // Dead party members lose all statuses here so they are not processed again.
                character.clearAllStatus();
            }
        }
        
        // Starts true and is cleared only by a living enemy slot whose group is ENEMY. If the
        // queue is empty, this value alone decides the final state.
        var isAllEnemyDead = true;
        foreach (var enemy in state_.host_.battleModal.BattleEnemySlots)
        {
            if (enemy.IsAlive())
            {
                var statusMsg = enemy.Property.DoTurnEndCheck(state_, enemy.Name.text, enemy);
                foreach (var item in statusMsg)
                {
                    state_.host_.battleModal.AddBattleMessage(item);
                    yield return new WaitForSeconds(ShowLogWaitTime);
                }
                enemy.UpdateStatus();
                // The explicit bool conversion of the slot gates the group check; only a slot
                // passing it can clear isAllEnemyDead.
                if ((bool)enemy)
                {
                    switch (enemy.CharacterGroup)
                    {
                        case TurnSet.PLAYER:
                            break;
                        case TurnSet.ENEMY:
                            isAllEnemyDead = false;
                            break;
                        default:
                            break;
                    }
                }
            }
            else if (enemy.Property != null)
            {
                // Dead enemies are only checked; their statuses are not cleared here. A slot left
                // empty by a wave of fewer than three enemies has nothing to check.
                enemy.CheckIsDead();
            }
        }
        #endregion

        // One pass per logged action; the loop ends once the turn's queue is drained.
        while (actionData.Count > 0)
        {
            #region Check Now Attacker
            // Removing the action here means it is never replayed, even if the loop body leaves
            // early with continue.
            var CurrentActionData = actionData.Dequeue();
            // Snapshot of the enemies alive before this action. It lets targets killed by this
            // same action still play their hits, and lets the felled enemies be found again after
            // the action.
            var enemiesAlive = state_.host_.battleModal.BattleEnemySlots.Where(e => e.IsAlive()).ToList();

            // A dead actor's action is skipped; a dead party member's is replaced by a death message.
            if (!CurrentActionData.CharacterSlot.IsAlive())
            {
                // Enemy actors that died earlier in the turn are dropped without a message.
                if (CurrentActionData.ActionMessage.turnSet == TurnSet.PLAYER)
                {
                    var battleMsg = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Battle, "party_death");
                    battleMsg = battleMsg.Replace("${target}", $"{CurrentActionData.CharacterSlot.GetCharacterName()}");
                    state_.host_.battleModal.AddBattleMessage(battleMsg);
                }
                continue;
            }
            #endregion
            yield return CheckCharacterAttackerAliveMsg(CurrentActionData);
            // DoAction runs before CharacterDamageResults is read below, so the results this
            // switch plays come after the action has been carried out.
            CurrentActionData.ActionMessage.DoAction();
            
            #region Process State
            // Only ATTACK, SKILL, INCLINATIONSKILL and KAKUSEI have playback; ITEM and any other
            // type fall through to the after-action checks with nothing shown.
            switch (CurrentActionData.ActionMessage.actionType)
            {
                case ActionType.ATTACK:

                    // Attacks of any other subtype show nothing but still go through the
                    // after-action checks.
                    if (CurrentActionData.ActionMessage.actionSubType == ActionSubType.NORMAL_ATTACK)
                    {
                        
                        // Each entry's key is the target's slot index, used for effect placement;
                        // Item1 holds the calculated result and new properties, Item2 holds the
                        // follow-up messages.
                        foreach (var dc in CurrentActionData.ActionMessage.CharacterDamageResults)
                        {
                            // Each result plays on its target's own slot. For party attackers,
                            // targets dead before this action are skipped silently.
                            if (CurrentActionData.CharacterSlot.CharacterGroup == TurnSet.PLAYER && !dc.Value.Item1.TargetNewProperty.BattleSlot.IsAlive() && !enemiesAlive.Contains(dc.Value.Item1.TargetNewProperty.BattleSlot))
                            {
                                //死人
                                continue;
                            }
                            else
                            {
                                var TargetSlot = dc.Value.Item1.TargetNewProperty.BattleSlot;
                                var Host = CurrentActionData.CharacterSlot;

                                Debug.Log(dc.Value.Item1);


                                // Mission bookkeeping runs before the hit or miss is known, so
                                // misses reach CheckBattleMission too; that method only records
                                // when AttackResult is true.
                                CheckBattleMission(dc.Value.Item1, CurrentActionData.ActionMessage.targetGroup, CurrentActionData.ActionMessage.actionType, state_.host_);
                                CheckIkuseiMission(dc.Value.Item1);

                                // A disabled target skill or a failed attack counts as a miss: no
                                // damage is applied, and the loop moves to the next target after
                                // one pause.
                                if (!dc.Value.Item1.CalculateResult.EnableTargetSkill || !dc.Value.Item1.AttackResult)
                                {
                                    //Dodge
                                    if (!string.IsNullOrEmpty(dc.Value.Item1.SkillResultText[0]))
                                    {
                                        // A miss with text shows the target's acting sprite and
                                        // the text; a miss without text plays only a slide-bounce
                                        // on the target image.
                                        TargetSlot.StartCoroutine(TargetSlot.CharacterImage.ChangeImage(TargetSlot.BattleSystemActingSpriteAnimation));
                                        state_.host_.battleModal.AddBattleMessage(dc.Value.Item1.SkillResultText[0]);
                                    }
                                    else
                                    {
                                        state_.host_.StartCoroutine(Slider.SlideAndBounceRx(TargetSlot.CharacterImage.transform, delegate
                                        {
                                            
                                        }));
                                    }

                                    yield return new WaitForSeconds(ShowLogWaitTime);
                                    continue;
                                }

                                

                                // The precomputed new battle properties are written to the target
                                // before the damage number appears, so the IsAlive checks below
                                // see the post-hit state.
                                TargetSlot.Property.SetCharacterBattlePropertyBase(dc.Value.Item1.TargetNewProperty.GetBP());

                                // A fully awakened attacker animates through its KakuseiImage, and
                                // that image becomes Host for the attack sprite chosen below.
                                if (CurrentActionData.CharacterSlot.IsOnKakuseiMode && CurrentActionData.CharacterSlot.IsOnFullKakuseiMode)
                                {
                                    Host = CurrentActionData.CharacterSlot.KakuseiImage;
                                    Host.StartCoroutine(Host.Property.BattleSystemActingSpriteAnimation.ActiveLoopAnimation());
                                    state_.host_.StartCoroutine(CurrentActionData.CharacterSlot.SetCurrentImage(Host.Property.BattleSystemActingSpriteAnimation, true));
                                }

                                // Only enemy attackers lunge. The target's acting-sprite change is
                                // queued in runtimeCoroutines from the slide's completion
                                // callback, not started at once.
                                if (CurrentActionData.CharacterSlot.CharacterGroup == TurnSet.ENEMY)
                                {
                                    var hostSlider = Host.CharacterImage;

                                    state_.host_.StartCoroutine(Slider.SlideAndBounceRx(hostSlider.transform, delegate
                                    {
                                        state_.host_.runtimeCoroutines.Add(TargetSlot.CharacterImage.ChangeImage(TargetSlot.BattleSystemActingSpriteAnimation));
                                    }));

                                    // The one-second wait lets the lunge play before the knockout
                                    // check.
                                    yield return new WaitForSeconds(1f);
                                    

                                    // A knocked-out target grows to 1.06 scale over 0.1 s and then
                                    // shrinks to zero over 0.36 s; the 0.5 s wait that follows
                                    // covers most of that 0.46 s sequence.
                                    if (dc.Value.Item1.TargetNewProperty.GetBP().GetCurrentHp() <= 0)
                                    {
                                        var scaleSeq = DOTween.Sequence();
                                        scaleSeq.Append(TargetSlot.transform.DOScale(new Vector3(1.06f, 1.06f, 1.06f), 0.1f)).Append(TargetSlot.transform.DOScale(new Vector3(0, 0, 0), 0.36f));
                                    }

                                    yield return new WaitForSeconds(0.5f);
                                }
                                    
                                // The last argument marks the damage number as lethal when the new
                                // properties show the target dead.
                                BattleSystem.Instance.BattleEffectController.ShowDamageImage(TargetSlot.transform.position, dc.Value.Item1.CalculateResult.DisplayDamage, dc.Value.Item1.CalculateResult.CriticalDamage, !dc.Value.Item1.TargetNewProperty.IsAlive());
                                TargetSlot.CharacterImage.StartCoroutine(Slider.HurtNRx(TargetSlot.CharacterImage.transform, delegate {  }, 0.1f, 0.5f));
                                
                                // The attack sprite follows the attacker's awakening state; in
                                // full awakening Host is the KakuseiImage chosen above.
                                if (CurrentActionData.CharacterSlot.IsOnKakuseiMode)
                                {
                                    state_.host_.StartCoroutine(Host.SetCurrentImage(Host.Property.KakuseiSkillSpriteAttack, CurrentActionData.CharacterSlot.IsOnKakuseiMode));
                                }
                                else
                                {
                                    state_.host_.StartCoroutine(Host.SetCurrentImage(Host.Property.NormalSkillSpriteAttack, CurrentActionData.CharacterSlot.IsOnKakuseiMode));
                                }
                                
                                float waitTime = Host.Property.NormalSkillSpriteAttack.currentState.Name.Length;

                                yield return new WaitForSeconds(waitTime * 0.13f - 0.45f);

                                // Only survivors go back to their normal image after
                                // ShowLogWaitTime; knocked-out targets keep their current image.
                                if (dc.Value.Item1.TargetNewProperty.GetBP().GetCurrentHp() > 0)
                                {
                                    state_.host_.StartCoroutine(TargetSlot.SetImageDelayToNormalState(ShowLogWaitTime));
                                }

                                if (!TargetSlot.IsAlive())
                                {
                                    deadCharacterCount++;
                                    // With 3 enemy slots the threshold is 2. The second death
                                    // counted this turn plays a single fly_voice effect at the
                                    // enemy AoE position instead of a per-target down effect, and
                                    // skips the half-length wait.
                                    if (deadCharacterCount >= state_.host_.battleModal.BattleEnemySlots.Count - 1)
                                    {
                                        ShowEffectByTargetGroupAndIndex(state_, "fly_voice", TargetGroup.ENEMY, 0, true);

                                        
                                    }
                                    else
                                    {
                                        // The down effect is placed by the result's key, which
                                        // indexes the slot list of the target's own group.
                                        ShowEffectByTargetGroupAndIndex(state_, "down", TargetSlot.CharacterGroup == TurnSet.PLAYER ? TargetGroup.ALLIES : TargetGroup.ENEMY, dc.Key);
                                        yield return new WaitForSeconds(ShowLogWaitTime * 0.5f);
                                    }
                                }

                                
                                
                                yield return new WaitForSeconds(waitTime * 0.13f - 0.5f + ShowLogWaitTime);

                                // Empty strings in the follow-up messages are skipped; each shown
                                // message gets its own pause.
                                foreach (var item in dc.Value.Item2.ActionResult)
                                {
                                    if (item == "")
                                        continue;
                                    state_.host_.battleModal.AddBattleMessage(item);
                                    yield return new WaitForSeconds(ShowLogWaitTime);
                                
                                }

                                yield return new WaitForSeconds(ShowLogWaitTime);
                            }
                        }
                    }
                    break;

                // Item actions have no playback here.
                case ActionType.ITEM:
                    {
                        
                    }
                    break;
                case ActionType.SKILL:
                case ActionType.INCLINATIONSKILL:
                    {

                        // An ALL target group is played as ENEMY for the hit-reaction rules below.
                        var actionGroup = CurrentActionData.ActionMessage.targetGroup == TargetGroup.ALL ? TargetGroup.ENEMY : CurrentActionData.ActionMessage.targetGroup;
                        var actionType = CurrentActionData.ActionMessage.actionType;
                        var actionCharacterSkill = CurrentActionData.ActionMessage.skill;

                        KakuseiSkill kakuseiSkill = null;

                        var battleKakuseiImageIndex = 0;

                        // An inclination skill first plays the awakening intro: the sound effect,
                        // a half-second pause of the acting loop and the cut-in when an awakening
                        // state is active.
                        if (actionType == ActionType.INCLINATIONSKILL)
                        {
                            // The matching awakening skill is found by the action's skill m_ID;
                            // when nothing matches, kakuseiSkill stays null and HitCount below
                            // stays 1.
                            foreach (var item in CurrentActionData.CharacterSlot.Property.KakuseiSkillList)
                            {
                                if (item.KakuseiSkillId == actionCharacterSkill.m_ID)
                                {
                                    kakuseiSkill = item;
                                    break;
                                }
                            }

                            AudioSystem.PlaySe("battle_se_burst_bgm_kaika");

                            // Yielding on the started coroutine makes the intro wait until the
                            // pause animation finishes.
                            yield return state_.host_.StartCoroutine(CurrentActionData.CharacterSlot.Property.BattleSystemActingSpriteAnimation.PauseLoopAnimation(0.5f));
                            yield return new WaitForSeconds(0.13f);
                            Debug.Log("Kakusei Start");
                            // True when any of the actor's current skill states is in awakening
                            // mode; only then are the cut-in effects, top image, black light and
                            // video shown.
                            var isKakuseiOn = false;
                            foreach (var item in CurrentActionData.CharacterSlot.Property.currentSkillStates)
                            {
                                if (item.IsOnKakuseiMode)
                                {
                                    isKakuseiOn = true;
                                }
                            }
                            // The effect id is looked up before the wait so the post-wait effect
                            // can use it.
                            var effectId = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(actionCharacterSkill.m_SkillID).m_EffectId;
                            if (isKakuseiOn)
                            {
                                MonoSingleton<EffectSpawnManager>.Instance.SpawnEffect(
                                            kakuseiSkill.effectName,
                                            CurrentActionData.CharacterSlot.transform.position,
                                            false,
                                            CurrentActionData.CharacterSlot.transform
                                        );
                                BattleSystem.Instance.BattleEffectController.TopChangeImage.SetImage(kakuseiSkill.effectName);

                                BattleSystem.Instance.battleModal.CharacterKakuseiCutInBattleTopBlackLight.ChangeBlacklightColor(new Color32(0xFB, 0xE3, 0xFD, 0xFF));
                                BattleSystem.Instance.battleModal.PlayKakuseiCutInBattleTopBlackLight("int_kakusei_main", 0, 0f);

                                var kakuseiCharacterCG = BattleSystem.Instance.battleModal.BattleCharacter.KakuseiImage.CharacterImage;
                                // battleKakuseiImageIndex stays 0 in this method, so the video
                                // path is always built with index 1.
                                kakuseiCharacterCG.GetComponent<VideoPlayer>().url = BattleEffectController.GetKakuseiCharacterVideoPath(battleKakuseiImageIndex+1);
                            }


                            // 5/6f is float division because of the 6f literal, about 0.833 s; an
                            // int division 5/6 would give 0.
                            yield return new WaitForSeconds(5/6f);

                            // The awakening attack sprite starts after the cut-in wait, whether or
                            // not the cut-in was shown.
                            state_.host_.StartCoroutine(CurrentActionData.CharacterSlot.SetCurrentImage(CurrentActionData.CharacterSlot.Property.KakuseiSkillSpriteAttack, CurrentActionData.CharacterSlot.IsOnKakuseiMode));
                            
                            // The second effect is placed two units above the KakuseiImage and
                            // parented to it.
                            if (isKakuseiOn)
                            {
                                MonoSingleton<EffectSpawnManager>.Instance.SpawnEffect(
                                            DataConvertBase<SkillDataManager>.Instance.GetEffectNameById(effectId),
                                            CurrentActionData.CharacterSlot.KakuseiImage.transform.position + new Vector3(0, 2, 0),
                                            false,
                                            CurrentActionData.CharacterSlot.KakuseiImage.transform
                                        );
                            }
                        }

                        TargetGroup targetGroup = CurrentActionData.ActionMessage.targetGroup;
						DraIkuseiEnums.SkillTarget skillTargetType = CurrentActionData.ActionMessage.skill.m_SkillTarget;
						//スキル使用者へのエフェクトか
						if (skillTargetType == DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND || 
							skillTargetType == DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND_ALL || 
							skillTargetType == DraIkuseiEnums.SkillTarget.SKILL_TARGET_SELF)
						{
							targetGroup = TargetGroup.ALLIES;
						}
						// The skill animation plays once before the hits, at the first listed
						// target; FirstOrDefault gives 0 when the target list is empty.
						ShowEffectByTargetGroupAndIndex(state_, DataConvertBase<SkillDataManager>.Instance.GetEffectNameById(DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(actionCharacterSkill.m_SkillID).m_SkillAnimationId), targetGroup, CurrentActionData.ActionMessage.targets.FirstOrDefault());


                        // HitCount comes from skill data only when an awakening skill was matched;
                        // every other skill plays a single round of hits.
                        int HitCount = 1;
                        if (kakuseiSkill != null) { HitCount = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(CurrentActionData.ActionMessage.skill.m_SkillID).m_HitCount; }
                        // HitCountCopy counts down, so HitCount - HitCountCopy walks the hit index
                        // upward. With HitCount 3 the rounds use indices 0, 1, 2.
                        for(int HitCountCopy = HitCount; HitCountCopy > 0; HitCountCopy--)
                        {
                            // Each round replays the hit on every target in the damage results.
                            foreach (var tc in CurrentActionData.ActionMessage.CharacterDamageResults)
                            {
                                var TargetSlot = tc.Value.Item1.TargetNewProperty.BattleSlot;

                                // An enemy this action killed still plays its hit.
                                if (CurrentActionData.CharacterSlot.CharacterGroup == TurnSet.PLAYER && !TargetSlot.IsAlive() && !enemiesAlive.Contains(TargetSlot))
                                {
                                    continue;
                                }
                                else
                                {
                                    //Kakusei
                                    if (CurrentActionData.ActionMessage.actionType == ActionType.INCLINATIONSKILL)
                                    {
                                        // The awakening result is read from the member of the
                                        // stored result whose name kakuseiSkill.DamagePropertyName
                                        // holds.
                                        var kakuseiSkillCalresult = OdinUtil.ResolveValue<CharacterPropertyBase.BattleSkillCalculateResult>(tc.Value.Item1, kakuseiSkill.DamagePropertyName);

                                        KakuseiSkillCalculateResult plosoResult = DRAPlosoCore.Instance.KakuseiCalcResult(CurrentActionData.ActionMessage.targetGroup, tc.Key, OdinUtil.ResolveValue<List<CharacterPropertyBase.BattleSkillCalculateResult>>(tc.Value.Item1, kakuseiSkill.OtherEffectImageListPropertyName))
                                                .SetKakuseiInfo(kakuseiSkillCalresult);

                                        //check each state value
                                        var TargetProperty = tc.Value.Item1.TargetNewProperty;
                                        // For ally-targeted awakenings the user's new property,
                                        // not the target's, has its states logged.
                                        if (CurrentActionData.ActionMessage.targetGroup == TargetGroup.ALLIES) TargetProperty = tc.Value.Item1.HostNewProperty;
                                        foreach (var state in TargetProperty.currentSkillStates)
                                        {
                                            Debug.Log($"ふつうこうか： ${state.statusEffectValue} 名前: ${state.statusEffectKind}");
                                        }

                                        // The awakening branch updates the growth and SMDM
                                        // counters but not the battle mission record.
                                        CheckIkuseiMission(tc.Value.Item1);
                                        
                                        state_.host_.CheckIkuseiSMDM();

						
                                        var hitSkillSlider = TargetSlot.CharacterImage.transform;

                                        // A hit plays a stronger slide-bounce on the target (the
                                        // extra arguments); a miss goes through the dodge
                                        // messages.
                                        if (kakuseiSkillCalresult.AttackResult)
                                        {

                                            TargetSlot.StartCoroutine(Slider.SlideAndBounceRx(hitSkillSlider, 
                                                delegate
                                                {
                                                }, 4, 0.5f, default(AnimationCurve), 0.4f));
                                        }
                                        else
                                        {
                                            //DODGE
                                            TargetSlot.StartCoroutine(TargetSlot.CharacterImage.ChangeImage(TargetSlot.BattleSystemActingSpriteAnimation));

                                            // A kagigoden state is chosen first by its attribute
                                            // flag, otherwise by a nonzero kagigoden damage with a
                                            // nonempty skill name; the attribute match wins when
                                            // both exist.
                                            var state1 = kakuseiSkillCalresult.TargetNewProperty.currentSkillStates.Find(i => i.IsKagigodenAttribute == true);
                                            var state2 = kakuseiSkillCalresult.TargetNewProperty.currentSkillStates.Find(i => i.KagigodenSkillDamage != 0 && i.KagigodenSkillName != "");
                                            var kagiState = new[] { state1, state2 }.FirstOrDefault(i => i != null);
                                            if (kagiState != null)
                                            {
                                                // The kagigoden text takes the target's name and the
                                                // localized skill name, and it replaces any dodge
                                                // text the result carries.
                                                var kagiMsg = getBattleText("kagigoden_ie_battle_text")
                                                        .Replace("${target}", TargetSlot.Name.text)
                                                        .Replace("${code_name}",  getSkillNameText(kagiState.KagigodenSkillName));
                                                state_.host_.battleModal.AddBattleMessage(kagiMsg);
                                            }
                                            else if (!string.IsNullOrEmpty(kakuseiSkillCalresult.SkillResultText[0]))
                                            {
                                                state_.host_.battleModal.AddBattleMessage(kakuseiSkillCalresult.SkillResultText[0]);
                                            }
                                            else
                                            {
                                                TargetSlot.StartCoroutine(Slider.SlideAndBounceRx(hitSkillSlider, delegate
                                                {

                                                }));
                                            }
                                            // Only misses pause here; hits move straight on.
                                            yield return new WaitForSeconds(0.5f);
                                        }

                                        var hostSkillSlider = TargetSlot.CharacterImage.transform;

                                        //TO ATTACK

                                        if (actionGroup == TargetGroup.ENEMY && actionType == ActionType.INCLINATIONSKILL)
                                        {
                                            // One slide-bounce starts on the target's image for
                                            // each living party member, so all of them run on the
                                            // same transform at once.
                                            foreach (var item in state_.host_.battleModal.BattleCharacterSlots)
                                            {
                                                if (!item.IsAlive())
                                                {
                                                    continue;
                                                }
                                                TargetSlot.StartCoroutine(Slider.SlideAndBounceRx(hostSkillSlider, delegate
                                                {
                                                    }));
                                            }
                                            // One shared pause after the lunges, not one per party
                                            // member.
                                            yield return new WaitForSeconds(ShowLogWaitTime * 0.4f);
                                        }
                                    }
                                    else
                                    {


                                        // The skill data is looked up twice here, once for its
                                        // attribute and once for its target kind.
                                        var skillAttribute = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(CurrentActionData.ActionMessage.skill.m_SkillID).m_Attribute;
                                        var skillTarget = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(CurrentActionData.ActionMessage.skill.m_SkillID).m_SkillTarget;

                                        //BUFF
                                        if ((skillAttribute == DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_BAD_STATUS ||
                                            skillAttribute == DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_STATUS_CHANGE) &&
                                            skillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY_ALL) { actionGroup = TargetGroup.ENEMY; }

                                        // Regular skills update the growth counter per hit; the
                                        // battle mission record is not touched on this path.
                                        CheckIkuseiMission(tc.Value.Item1);

                                        // actionType is declared outside the hit loops, so this
                                        // assignment carries over to later targets and rounds.
                                        actionType = kakuseiSkill != null ? ActionType.INCLINATIONSKILL : CurrentActionData.ActionMessage.actionType;
                                        // The regular calculation is always made. It is then
                                        // replaced by an awakening calculation built on a KAKUSEI
                                        // calculation's multi-hit results, or handed to
                                        // SkillTurnCalcResult in REUSE mode.
                                        var plosoResult = DRAPlosoCore.Instance.SkillCalcResult(CurrentActionData.ActionMessage.actionType, CurrentActionData.ActionMessage.targetGroup, tc.Key);
                                        if (kakuseiSkill != null)
                                            plosoResult = DRAPlosoCore.Instance.KakuseiCalcResult(CurrentActionData.ActionMessage.targetGroup, tc.Key, DRAPlosoCore.Instance.SkillCalcResult(ActionType.KAKUSEI, CurrentActionData.ActionMessage.targetGroup, tc.Key).multiHitCalculateResult);
                                        else plosoResult = DRAPlosoCore.Instance.SkillTurnCalcResult(actionType, CurrentActionData.ActionMessage.targetGroup, tc.Key, plosoResult, out TargetGroup actionGroup_turnToAttack,out CharacterPropertyBase.BattleSkillCalculateResult calculateResult, DRAPlosoCore.TurnType.REUSE);
                                        var skillBase = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(CurrentActionData.ActionMessage.skill.m_SkillID);

                                        // The shared damage-result entry takes this hit's values,
                                        // so later reads of tc in this round see the current hit.
                                        if (plosoResult.multiHitCalculateResult[HitCount - HitCountCopy] != null)
                                            tc.Value.Item1.CalculateResult = plosoResult.multiHitCalculateResult[HitCount - HitCountCopy].CalculateResult;
                                        // The else pairs with the inner if. The aggregate
                                        // TargetNewProperty is used only when this hit's result
                                        // exists but has no property; when the hit result is null,
                                        // nothing is overwritten.
                                        if (plosoResult.multiHitCalculateResult[HitCount - HitCountCopy] != null)
                                            if (plosoResult.multiHitCalculateResult[HitCount - HitCountCopy].TargetNewProperty != null)
                                                tc.Value.Item1.TargetNewProperty = plosoResult.multiHitCalculateResult[HitCount - HitCountCopy].TargetNewProperty;
                                                else tc.Value.Item1.TargetNewProperty = plosoResult.TargetNewProperty;

                                        var TargetProperty = tc.Value.Item1.TargetNewProperty;
                                        if (CurrentActionData.ActionMessage.targetGroup == TargetGroup.ALLIES) TargetProperty = tc.Value.Item1.HostNewProperty;

                                        var hitSkillSlider = TargetSlot.CharacterImage.transform;

                                        // A hit plays slide-bounces on the target; a miss goes
                                        // through the same kagigoden and dodge-text choice as the
                                        // awakening branch.
                                        if (plosoResult.AttackResult)
                                        {

                                            // An all-enemy skill starts one slide-bounce on this
                                            // target's image per enemy that is alive with nonzero
                                            // HP.
                                            if (actionGroup == TargetGroup.ENEMY && skillBase.m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY_ALL)
                                            {
                                                
                                                
                                                
                                                // Both conditions below must pass: the slot must
                                                // report alive and its HP must not be exactly 0.
                                                foreach (var item in state_.host_.battleModal.BattleEnemySlots)
                                                {
                                                    if (!item.IsAlive())
                                                    {
                                                        continue;
                                                    }
                                                    if (item.Property.GetBP().GetCurrentHp() == 0)
                                                    {
                                                        continue;
                                                    }
                                                    TargetSlot.StartCoroutine(Slider.SlideAndBounceRx(hitSkillSlider, delegate
													{
													}));
                                                }
                                            }
                                            else
                                            {
                                                // Single-target and ally skills play a single
                                                // slide-bounce.
                                                TargetSlot.StartCoroutine(Slider.SlideAndBounceRx(hitSkillSlider, delegate
                                                {
                                                }));
                                            }
                                        }
                                        else
                                        {
                                            //DODGE
                                            TargetSlot.StartCoroutine(TargetSlot.CharacterImage.ChangeImage(TargetSlot.BattleSystemActingSpriteAnimation));

                                            // Same kagigoden precedence as the awakening branch,
                                            // read from this hit's result.
                                            var state1 = plosoResult.TargetNewProperty.currentSkillStates.Find(i => i.IsKagigodenAttribute == true);
                                            var state2 = plosoResult.TargetNewProperty.currentSkillStates.Find(i => i.KagigodenSkillDamage != 0 && i.KagigodenSkillName != "");
                                            var kagiState = new[] { state1, state2 }.FirstOrDefault(i => i != null);
                                            if (kagiState != null)
                                            {

                                                var kagiMsg = getBattleText("kagigoden_ie_battle_text")
                                                        .Replace("${target}", TargetSlot.Name.text)
                                                        .Replace("${code_name}",  getSkillNameText(kagiState.KagigodenSkillName));

                                                state_.host_.battleModal.AddBattleMessage(kagiMsg);
                                            }
                                            else if (!string.IsNullOrEmpty(plosoResult.SkillResultText[HitCount - HitCountCopy]))
                                            {
                                                // The dodge text is indexed by hit, matching the
                                                // multi-hit index above.
                                                state_.host_.battleModal.AddBattleMessage(plosoResult.SkillResultText[HitCount - HitCountCopy]);
                                            }
                                            else
                                            {
                                                TargetSlot.StartCoroutine(Slider.SlideAndBounceRx(hitSkillSlider, delegate
                                                {

                                                }));
                                            }


                                            // Misses pause half a second before the effect step.
                                            yield return new WaitForSeconds(0.5f);
                                        }

                                        var hostSkillSlider = TargetSlot.CharacterImage.transform;

                                        //TO ATTACK
                                        if (actionGroup == TargetGroup.ENEMY)
                                        {
                                                // Enemy-side skills get an extra pause of 40% of
                                                // ShowLogWaitTime before the effects.
                                                yield return new WaitForSeconds(ShowLogWaitTime * 0.4f);
                                        }
                                        // An awakening skill shows its own result and per-hit
                                        // effect, then goes to the next target, skipping the
                                        // regular effect display below.
                                        if (kakuseiSkill != null)
                                        {
                                            // The awakening skill object receives the hit result,
                                            // the target slot and the state to show the outcome.
                                            kakuseiSkill.ShowSkillResult(plosoResult, TargetSlot, state_);

                                            ShowEffectByTargetGroupAndIndex(state_, plosoResult.multiHitCalculateResult[HitCount - HitCountCopy].CalculateResult.SkillBase.Effect_Name, CurrentActionData.ActionMessage.targetGroup, tc.Key);
                                            
                                            if (!tc.Value.Item1.TargetNewProperty.IsAlive()) deadCharacterCount++;
                                            // This threshold is the full enemy slot count, unlike
                                            // the count-minus-one threshold of normal attacks.
                                            // With 3 slots, fly_voice plays on the third death
                                            // counted this turn.
                                            if (deadCharacterCount >= state_.host_.battleModal.BattleEnemySlots.Count)
                                            {
                                                ShowEffectByTargetGroupAndIndex(state_, "fly_voice", TargetGroup.ENEMY, 0, true);

                                            }
                                            else if (!tc.Value.Item1.TargetNewProperty.IsAlive())
                                            {
                                                ShowEffectByTargetGroupAndIndex(state_, "down", TargetGroup.ENEMY, tc.Key);
                                                yield return new WaitForSeconds(ShowLogWaitTime * 0.5f);
                                            }
                                            // After the wait, continue skips the regular effect
                                            // step for this target.
                                            yield return new WaitForSeconds(ShowLogWaitTime);
                                            continue;
                                        }

                                        // Enumerable.First throws when the list holds no non-null
                                        // filename, so a regular skill needs at least one.
                                        string pick = Enumerable.First(plosoResult.CalculateResult.SkillStateStatusEffectImageFilenameList.Where(x => x != null));

                                        // An empty picked filename falls back to the skill's
                                        // effect id; otherwise the first status-effect value is
                                        // used as the animation id.
                                        int animationId = string.IsNullOrEmpty(pick) ? plosoResult.CalculateResult.SkillBase.m_EffectId : plosoResult.CalculateResult.SkillStateStatusEffectValueList[0];
                                        // Ally-side skills show the effect on the enemy group at
                                        // the first target index plus one; with targets [0] that
                                        // is enemy slot 1.
                                        if (actionGroup == TargetGroup.ALLIES)
                                            ShowEffectByTargetGroupAndIndex(state_,
                                                                      DataConvertBase<SkillDataManager>.Instance.GetEffectNameById(animationId),
                                                                        TargetGroup.ENEMY,
                                                                      CurrentActionData.ActionMessage.targets.FirstOrDefault() + 1);
                                        // Skills that are not all-enemy also show the effect at
                                        // this target's own index on the enemy side, so an
                                        // ally-side single-target skill can show it twice.
                                        if (DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(CurrentActionData.ActionMessage.skill.m_SkillID).m_SkillTarget != DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY_ALL)
                                            ShowEffectByTargetGroupAndIndex(state_,
                                                                      DataConvertBase<SkillDataManager>.Instance.GetEffectNameById(animationId),
                                                                      TargetGroup.ENEMY,
                                                                      tc.Key);
                                    }
                                }
                            }
                        }

                        
                    }
                    break;
                // Awakening actions replay each damage result once, with a pause before each
                // target.
                case ActionType.KAKUSEI:
                    {
                        // HitCount is fixed at 1 here, so the outer loop runs exactly once.
                        var HitCount = 1;

                        for (int j = HitCount; j > 0; j--)
                            foreach (var t in CurrentActionData.ActionMessage.CharacterDamageResults)
                            {
                                // Each awakening target starts with a ShowLogWaitTime pause.
                                yield return new WaitForSeconds(ShowLogWaitTime);

                                var TargetSlot = t.Value.Item1.TargetNewProperty.BattleSlot;
                                // TargetProperty starts as the user's new property but is replaced
                                // by the target's in both branches below before use.
                                var TargetProperty = t.Value.Item1.HostNewProperty;
                                //Update turn skill
                                CheckBattleMission(t.Value.Item1, CurrentActionData.ActionMessage.targetGroup, CurrentActionData.ActionMessage.actionType, state_.host_);
                                // The battle mission record and the SMDM check run once per target
                                // in this branch.
                                state_.host_.CheckIkuseiSMDM();
                                {
                                    var hitSkillSlider = TargetSlot.CharacterImage.transform;

                                    // A hit plays the stronger slide-bounce; a miss shows its
                                    // dodge text, or a plain slide-bounce when there is none, and
                                    // then pauses half a second.
                                    if (t.Value.Item1.AttackResult)
                                    {
                                        TargetSlot.StartCoroutine(Slider.SlideAndBounceRx(hitSkillSlider, delegate
                                        {
                                        }, 4, 0.5f, default(AnimationCurve), 0.4f));

                                    }
                                    else
                                    {

                                        if (!string.IsNullOrEmpty(t.Value.Item1.SkillResultText[0]))
                                        {
                                            state_.host_.battleModal.AddBattleMessage(t.Value.Item1.SkillResultText[0]);
                                        }
                                        else
                                        {
                                            TargetSlot.StartCoroutine(Slider.SlideAndBounceRx(hitSkillSlider, delegate
                                            {

                                            }));
                                        }
                                        yield return new WaitForSeconds(0.5f);

                                    }
                                }

                                // The flag on the BattleSystem singleton splits player awakenings,
                                // which animate the attacker, from awakenings where the target is
                                // animated instead.
                                if (BattleSystem.Instance.isKakuseiPlayerAttacking)
                                {
                                    TargetProperty = t.Value.Item1.TargetNewProperty;

                                    // The attack sprite depends on full awakening, and the chosen
                                    // sprite is played with the current awakening flag.
                                    if (CurrentActionData.CharacterSlot.IsOnKakuseiMode && CurrentActionData.CharacterSlot.IsOnFullKakuseiMode)
                                    {
                                        state_.host_.StartCoroutine(CurrentActionData.CharacterSlot.SetCurrentImage(CurrentActionData.CharacterSlot.Property.KakuseiSkillSpriteAttack, CurrentActionData.CharacterSlot.IsOnKakuseiMode));
                                    }
                                    else
                                    {
                                        state_.host_.StartCoroutine(CurrentActionData.CharacterSlot.SetCurrentImage(CurrentActionData.CharacterSlot.Property.NormalSkillSpriteAttack, CurrentActionData.CharacterSlot.IsOnKakuseiMode));
                                    }

                                    // The target's new properties are applied before the death
                                    // check, so IsAlive reflects this hit.
                                    TargetSlot.Property.SetCharacterBattlePropertyBase(TargetProperty.GetBP());
                                    if (!TargetSlot.IsAlive())
                                    {
                                        deadCharacterCount++;
                                        // For ENEMY_ALL skills (the only all-enemy target) the threshold
                                        // drops by one. With 3 enemy slots, an all-target
                                        // awakening triggers "fly_voice" on the second death and a
                                        // single-target one on the third.
                                        if (deadCharacterCount >= state_.host_.battleModal.BattleEnemySlots.Count - (CurrentActionData.ActionMessage.skill.m_SkillTarget == DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY_ALL ? 1 : 0))
                                        {
                                            ShowEffectByTargetGroupAndIndex(state_, "fly_voice", TargetGroup.ENEMY, 0, true);
                                            
                                        }
                                        else
                                        {
                                            ShowEffectByTargetGroupAndIndex(state_, "down", TargetGroup.ENEMY, t.Key);
                                            yield return new WaitForSeconds(ShowLogWaitTime * 0.5f);
                                        }
                                    }
                                    // Every player-awakening target ends with a ShowLogWaitTime
                                    // pause, after any down-effect wait.
                                    yield return new WaitForSeconds(ShowLogWaitTime);

                                    
                                }
                                else
                                {
                                    TargetProperty = t.Value.Item1.TargetNewProperty;
                                    // In this branch the sliding image is the target's, not the
                                    // attacker's.
                                    var Host = TargetSlot.CharacterImage;
                                    // Only a fully awakened enemy attacker switches the animated
                                    // image to the target's KakuseiImage.
                                    if (CurrentActionData.CharacterSlot.IsOnKakuseiMode && CurrentActionData.CharacterSlot.IsOnFullKakuseiMode && CurrentActionData.CharacterSlot.CharacterGroup == TurnSet.ENEMY)
                                    {
                                        Host = TargetSlot.KakuseiImage.CharacterImage;
                                        TargetSlot.KakuseiImage.Property.BattleSystemActingSpriteAnimation.ActiveLoopAnimation();
                                        state_.host_.StartCoroutine(TargetSlot.KakuseiImage.SetCurrentImage(TargetSlot.KakuseiImage.Property.BattleSystemActingSpriteAnimation));
                                    }


                                    // The target's acting-sprite change is queued into
                                    // runtimeCoroutines when the slide completes, as in enemy
                                    // normal attacks.
                                    state_.host_.StartCoroutine(Slider.SlideAndBounceRx(Host.transform, delegate
                                    {
                                        state_.host_.runtimeCoroutines.Add(TargetSlot.CharacterImage.ChangeImage(TargetSlot.BattleSystemActingSpriteAnimation));
                                    }));
                                    // Recovery and damage numbers are both shown at the target's
                                    // position, with the lethal flag taken from the new
                                    // properties.
                                    BattleSystem.Instance.BattleEffectController.ShowRecoverImage(TargetSlot.transform.position, t.Value.Item1.CalculateResult.HpRecover);
                                    BattleSystem.Instance.BattleEffectController.ShowDamageImage(TargetSlot.transform.position, t.Value.Item1.CalculateResult.DisplayDamage, t.Value.Item1.CalculateResult.CriticalDamage, !t.Value.Item1.TargetNewProperty.IsAlive());
                                    TargetSlot.CharacterImage.StartCoroutine(Slider.HurtNRx(TargetSlot.CharacterImage.transform, delegate {  }, 0.1f, 0.5f));
                                    yield return new WaitForSeconds(ShowLogWaitTime);

                                    // Properties are applied after the pause, so the damage shows
                                    // while the slot still holds the old values.
                                    TargetSlot.Property.SetCharacterBattlePropertyBase(TargetProperty.GetBP());
                                    if (!TargetSlot.IsAlive())
                                    {
                                        deadCharacterCount++;
                                        // Here the threshold is the party slot count: once that
                                        // many deaths have been counted this turn, fly_voice plays
                                        // on the allies side instead of down.
                                        if (deadCharacterCount >= state_.host_.battleModal.BattleCharacterSlots.Count)
                                        {
                                            ShowEffectByTargetGroupAndIndex(state_, "fly_voice", TargetGroup.ALLIES, CurrentActionData.ActionMessage.targets.FirstOrDefault(), true);
                                            
                                        }
                                        else
                                        {
                                            ShowEffectByTargetGroupAndIndex(state_, "down", TargetGroup.ALLIES, t.Key);
                                        }
                                    }
                                    Debug.Log("Target id: " + CurrentActionData.ActionMessage.targetGroup + ", " + CurrentActionData.ActionMessage.targets.FirstOrDefault());

                                    yield return new WaitForSeconds(ShowLogWaitTime);
                                }


                                yield return new WaitForSeconds(ShowLogWaitTime);
                                // Follow-up messages come after a ShowLogWaitTime pause; empty
                                // strings are skipped and each shown message gets its own pause.
                                foreach (var item in t.Value.Item2.ActionResult)
                                {
                                    if (item == "")
                                        continue;
                                    state_.host_.battleModal.AddBattleMessage(item);
                                    yield return new WaitForSeconds(ShowLogWaitTime);
                                }

                                yield return new WaitForSeconds(ShowLogWaitTime);

                            }

                    }
                    break;
                default:
                    break;
            }



            #endregion
            // The barrier check reads the enemies' group from a slot the wave fills (a wave of two
            // leaves the middle slot empty). Since CalculateResult is never filled in this method,
            // the check returns early whenever target_Property is null.
            yield return CheckBaria(CalculateResult, state_.host_.battleModal.BattleEnemySlots.First(e => e.Property != null).Property.TargetGroup, 0, state_.host_.battleModal);

            // Living party members get their turn-end status check again after every action, not
            // once per turn.
            var characters = state_.host_.battleModal.BattleCharacterSlots.FindAll(c => c.IsAlive() == true);
            foreach (var character in characters)
            {
                var statusMsg = character.Property.DoTurnEndCheck(state_,  character.Name.text, character);
                foreach (var item in statusMsg)
                {
                    state_.host_.battleModal.AddBattleMessage(item);
                    yield return new WaitForSeconds(ShowLogWaitTime);
                }
                character.UpdateStatus();

                //Dead
                if (!character.IsAlive()) { character.CheckIsDead(); yield return new WaitForSeconds(ShowLogWaitTime); }
            }

            #region CheckBalcksScreenDead
            // Party members dead after this action lose their statuses, as in the opening check.
            foreach (var character in state_.host_.battleModal.BattleCharacterSlots)
            {
                if (!character.IsAlive())
                {
                    character.clearAllStatus();
                }
            }
            // Recomputed after every action, so the final state depends on the enemies alive after
            // the last played action. Unlike the opening check, any living enemy slot clears the
            // flag, whatever its group.
            isAllEnemyDead = true;
            foreach (var enemy in state_.host_.battleModal.BattleEnemySlots)
            {
                if (enemy.IsAlive())
                {
                    isAllEnemyDead = false;
                }
            }
            #endregion
            // The enemies this action felled show their HP at 0.
            foreach (var enemy in enemiesAlive.Where(e => !e.IsAlive()))
            {
                enemy.UpdateStatus();
            }
            // Yielding on the IEnumerator makes the next action wait until it finishes.
            yield return DropFallenEnemiesElements(enemiesAlive, state_.host_.battleModal);
        }

        // The enemy turn moves a cleared wave on to the next wave or the result.
        state_.ChangeState(isAllEnemyDead ? BattleSystemState.BattleSystemStates.BattleSystemEnemyTurn : BattleSystemState.BattleSystemStates.BattleSystemWaitAnyAction);
    }

    /// <summary>
    /// Removes the barrier status from one party slot and announces it, but only when the
    /// calculated target still has its variety skill active and the current target group is ALLIES.
    /// </summary>
    IEnumerator CheckBaria(CharacterPropertyBase.SkillCalculate CalculateResult, TargetGroup currentTargetGroup, int playerIndex, BattleModal battleModal)
    {
        Debug.Log("Check バリア");
        // A missing target property or a player index past the party slot list ends the check with
        // no effect.
        if (CalculateResult.target_Property == null || playerIndex >= battleModal.BattleCharacterSlots.Count)
            yield break;
        if (CalculateResult.target_Property.VarietySkillActive && currentTargetGroup == TargetGroup.ALLIES)
        {
            // Every barrier state of that slot is removed, not just one.
            battleModal.BattleCharacterSlots[playerIndex].Property.currentSkillStates.RemoveAll(i => i.statusEffectKind == DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_BARIA);
            yield return AddBattleMessage(LanguageDataGroup.Battle, "strong_badstatus_clear",
                new List<KeyValuePair<string, string>>{
                    new KeyValuePair<string, string>("${target}", battleModal.BattleCharacterSlots[playerIndex].Name.text),
                    new KeyValuePair<string, string>("${badstatus}", DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.BattleBadstatus, "NAME_020"))
                });
            // The flag is cleared after the message, so a later call with the same result does
            // nothing.
            CalculateResult.target_Property.VarietySkillActive = false;
        }
    }

    /// <summary>
    /// Yields a party-death message with its default half-second wait, only for a dead attacker on
    /// the PLAYER turn side; enemy attackers never produce one.
    /// </summary>
    IEnumerator CheckCharacterAttackerAliveMsg(BattleSystem.ActionData CurrentActionData)
    {
        if (!CurrentActionData.CharacterSlot.IsAlive() && CurrentActionData.ActionMessage.turnSet == TurnSet.PLAYER)
        {
            yield return AddBattleMessage(LanguageDataGroup.Battle, "party_death", new List<KeyValuePair<string, string>>{
                    new KeyValuePair<string, string>("${target}", $"{CurrentActionData.CharacterSlot.GetCharacterName()}")
            });
        }
    }

    /// <summary>
    /// Updates the battle mission record from one hit result. Nothing is recorded when the battle's
    /// hierarchy has no mission list, when the result has no calculation, or when the attack did
    /// not land.
    /// </summary>
    private void CheckBattleMission(CharacterPropertyBase.BattleSkillCalculateResult result, TargetGroup actionGroup, ActionType actionType, BattleSystem battleSystem)
    {
        // The mission list is looked up from the battle's hierarchy id on every call.
        var hierarchy_Group_Id = DataConvertBase<MissionDataManager>.Instance.GetBattleNameList(battleSystem.battleModal.BattleData.hierarchyID);
        if (hierarchy_Group_Id == null)
        {
            return;
        }

        if (result.CalculateResult == null)
        {
            return;
        }

        var battleMissionRecord = battleSystem.MissionRecord;
        // Despite the name, this holds the target's group and decides whether damage counts as
        // taken or dealt.
        var targetCharacterID = result.TargetNewProperty.BattleSlot.CharacterGroup;

        if (result.AttackResult)
        {
            // Total damage adds normal, magic and critical damage. For example 120 normal, 30
            // magic and 50 critical record 200.
            var totalDamage = result.CalculateResult.NormalDamage + result.CalculateResult.MagicDamage + result.CalculateResult.CriticalDamage;
            // Damage to party members adds to GotDamage; damage to anyone else can raise the
            // highest-damage record and the follower progress.
            if (targetCharacterID == TurnSet.PLAYER)
            {
                battleMissionRecord.GotDamage += totalDamage;
                Debug.Log("プレイヤ受けったダメージ記録");
            }
            else
            {
                var hierarchy_Group = hierarchy_Group_Id.hierarchy_Group_Id;
                battleMissionRecord.UpdateHighestDamageValue(totalDamage);
                // When the hierarchy group id is 5, the follower check is skipped.
                CheckDamageVellalixFollower(totalDamage, hierarchy_Group == 5);

                Debug.Log("プレイヤー作ったダメージ記録");
            }

            // Skill counts depend on the action type; awakenings and inclination skills only count
            // uses on the ALLIES target group.
            switch (actionType)
            {
                case ActionType.SKILL:
                    if (actionGroup == TargetGroup.ALLIES)
                    {
                        Debug.Log("スキル発動記録");
                        battleMissionRecord.UsedSkillCount++;
                    }

                    // A normal skill landing on a party member records healing when HpRecover is
                    // positive and a bad status when the skill's attribute is BAD_STATUS; on other
                    // targets it records weak-point attacks.
                    switch (targetCharacterID)
                    {
                        case TurnSet.PLAYER:
                            if (result.CalculateResult.HpRecover > 0)
                            {
                                battleMissionRecord.UsedHealSkillCount++;
                                Debug.Log("発言力回復記録");
                            }

                            if (result.CalculateResult.SkillBase.m_Attribute == DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_BAD_STATUS)
                            {
                                battleMissionRecord.GotAbnormalStatusCount++;
                                Debug.Log("状態異常記録");
                            }
                            break;
                        default:
                            if (result.CalculateResult.skillState.IsWeakAttack)
                            {
                                battleMissionRecord.EnemyWeakenAbilityAttackCount++;
                                Debug.Log("弱点攻撃記録");
                            }
                            break;
                    }
                    break;
                case ActionType.INCLINATIONSKILL:
                    if (actionGroup == TargetGroup.ALLIES)
                    {
                        battleMissionRecord.UsedSkillCount++;
                        Debug.Log("スキル発動記録");
                    }
                    break;
                case ActionType.KAKUSEI:
                    if (actionGroup == TargetGroup.ALLIES)
                    {
                        battleMissionRecord.KakusaiCount++;
                        Debug.Log("覚醒記録");
                    }
                    break;
            }
            
            // A party target counts as a death when its HP is 0 or below and the calculation dealt
            // damage. Otherwise the user counts when it is a party member at 0 HP or below.
            switch (targetCharacterID)
            {
                case TurnSet.PLAYER:
                    if (result.TargetNewProperty.GetBP().GetCurrentHp() <= 0 && result.CalculateResult.haveDamage)
                    {
                        battleMissionRecord.DeadCount++;
                        Debug.Log("死亡記録");
                    }
                    break;
                default:
                    if (result.HostNewProperty.GetBP().GetCurrentHp() <= 0 && result.HostNewProperty.BattleSlot.CharacterGroup == TurnSet.PLAYER)
                    {
                        battleMissionRecord.DeadCount++;
                        Debug.Log("死亡記録");
                    }
                    break;
            }
        }
    }
    /// <summary>
    /// Advances follower progress from one damage value. Entry 11 advances when the damage reaches
    /// its goal; entries 12 to 14 each advance only when the damage is strictly above their own
    /// goal.
    /// </summary>
    private void CheckDamageVellalixFollower(int damage, bool isTougi)
    {
        // First() throws when the list has no entry with ID 11001, so that entry must exist before
        // any damage is recorded.
        var goalProgress = VellalixManager.Instance.VellalixList.Where(i => i.ID == 11001).First().GoalProgress;

        // Example: with a goal of 100, a damage of 100 passes this check, but a follower whose
        // goal is also 100 is not advanced below.
        if (isTougi || damage < goalProgress)
        {
            return;
        }
        // Entry 11 advances by one here; 11 and 11001 are linked only by the id scheme used in the
        // loop below.
        VellalixManager.Instance.AddVellalixProgress(11, 1, true);
        
        // Follower ids map to list ids as id * 1000 + 1, so 12, 13 and 14 read entries 12001,
        // 13001 and 14001.
        for (int followerID = 12; followerID < 15; followerID++)
        {
            int id = followerID * 1000 + 1;
            var progress = VellalixManager.Instance.VellalixList.Where(x => x.ID == id).First().GoalProgress;
            if(damage > progress)
            {
                VellalixManager.Instance.AddVellalixProgress(followerID, 1, true);
            }
        }
    }
    /// <summary>
    /// Adds one to growth recorder 19 when a party member takes positive total damage.
    /// </summary>
    private void CheckIkuseiMission(CharacterPropertyBase.BattleSkillCalculateResult result)
    {
        if (result.TargetNewProperty.BattleSlot.CharacterGroup == TurnSet.PLAYER)
        {
            // The damage total here uses the same three-part sum as CheckBattleMission.
            var totalDamage = result.CalculateResult.NormalDamage + result.CalculateResult.MagicDamage + result.CalculateResult.CriticalDamage;
            if (totalDamage > 0)
            {
				MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddVellalixRecode(19, 1);
			}
        }
    }

    /// <summary>
    /// Spawns a named effect parented to the battle modal, at a slot's image or at a group's AoE
    /// position.
    /// </summary>
    private void ShowEffectByTargetGroupAndIndex(BattleSystemState state_, string effectName, TargetGroup targetGroup, int targetIndex, bool isAoe = false)
    {
        // An empty name spawns nothing.
        if (effectName.Length < 1)
        {
            return;
        }
        Debug.Log($"Spawn Effect => {effectName}");
        Vector2 position = Vector2.zero;
        switch (targetGroup)
        {
            case TargetGroup.ENEMY:
                {
                    // Enemy AoE effects are placed at the image of enemy slot 1, the second slot.
                    if (isAoe)
                    {
                        position = state_.host_.battleModal.BattleEnemySlots[1].CharacterImage.transform.position;
                    }
                    else
                    {
                        // targetIndex indexes the enemy slot list directly, so it must be a valid
                        // slot index.
                        position = state_.host_.battleModal.BattleEnemySlots[targetIndex].CharacterImage.transform.position;
                    }
                }
                break;
            case TargetGroup.ALLIES:
                {
                    if (isAoe)
                    {
                        // Ally AoE effects use the dedicated center mark instead of a slot.
                        position = state_.host_.battleModal.CharacterAOESkillCenterMark.transform.position;
                    }
                    else
                    {
                        position = state_.host_.battleModal.BattleCharacterSlots[targetIndex].CharacterImage.transform.position;
                    }
                }
                break;
            // ALL, like any unmatched group, spawns at the zero position.
            case TargetGroup.ALL:
                position = Vector2.zero;
                break;
        }
        MonoSingleton<EffectSpawnManager>.Instance
                                            .SpawnEffect(effectName,
                                            position,
                                            false,
                                            state_.host_.battleModal.transform);
    }

    /// <summary>
    /// Ids of 1000 and above go through the growth-enemy lookup; lower ids use the regular enemy
    /// table.
    /// </summary>
    EnemyTable.EnemyList GetEnemyBattleData(int id)
    {
        if (id >= 1000)
        {
            return DataConvertBase<EnemyDataManager>.Instance.GetIkuseienemyByID(id, false);
        }
        return DataConvertBase<EnemyDataManager>.Instance.GetEnemyByID(id);
    }
	/// <summary>
	/// Returns the name text of a slot in the given group, or an empty string for ALL.
	/// </summary>
	string GetTargetName(BattleSystemState state_, TargetGroup targetGroup, int targetIndex)
	{
		var text = "";
		switch (targetGroup)
		{
			case TargetGroup.ENEMY:
				{
					text = state_.host_.battleModal.BattleEnemySlots[targetIndex].Name.text;
				}
				break;
			case TargetGroup.ALLIES:
				{
					text = state_.host_.battleModal.BattleCharacterSlots[targetIndex].Name.text;
				}
				break;
			case TargetGroup.ALL:
				break;
		}
		return text;
	}
    /// <summary>
    /// Draws one drop by weighted roll. The roll is 1 to 100, because Random.Range with int
    /// arguments excludes its maximum, and each entry's rate is subtracted until the remainder
    /// fits.
    /// </summary>
    int GetFallenItemsList(int enemyID)
    {

        var enemyBattleData = DataConvertBase<EnemyDataManager>.Instance.GetEnemyByID(enemyID);

        int num = UnityEngine.Random.Range(1, 101);
        foreach (var kv in enemyBattleData.ElementFallenRateDictionary)
        {
            var itemId = kv.Key;
            int falling = kv.Value;
            // Example with rates A 30 and B 50: a roll of 45 skips A, leaves 15 and returns B. A
            // roll of 90 leaves 60, then 10, and falls through to -1.
            if (num > falling)
            {
                num -= falling;
            }
            else
            {
                return itemId;
            }
        }

        // -1 means no drop, which happens whenever the rates add up to less than the roll.
        return -1;
    }

    /// <summary>
    /// Waits ShowLogWaitTime, then shows the get message for one element.
    /// </summary>
    IEnumerator ShowItemLog(int elementID, BattleModal battleModal)
    {
        int iconIndex = 0;
        var msg = "";
        // Element ids of 171 and up show the money message with an amount of 1, and their icon
        // index is id % 170, so 172 gives icon 2. Lower ids show the item message with icon 0.
        if (elementID >= 171)
        {
            msg = getBattleText("battle_end_money_get")
                                                            .Replace("${money}", "1");
            iconIndex = elementID % 170;
        }
        else
        {
            msg = getBattleText("battle_end_item_get")
                                                            .Replace("${item}", DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Material, DataConvertBase<ElementDataManager>.Instance.GetElementByID(elementID).name_Key));
        }
        // The icon placeholder is stripped from the text; the icon is passed as a separate
        // argument instead.
        msg = msg.Replace("${icon}", "");
        yield return new WaitForSeconds(ShowLogWaitTime);
        battleModal.AddBattleMessage(msg, iconIndex);
    }

    /// <summary>
    /// These three helpers each read one localized string by key from a fixed language group.
    /// </summary>
    string getIkuseiText(string key)
    {
        return DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, key);
    }

    string getBattleText(string key)
    {
        return DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Battle, key);
    }

    string getSkillNameText(string key)
    {
        return DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, key);
    }

    /// <summary>
    /// Looks up a localized message, applies each placeholder replacement in list order, shows it
    /// with icon index -1 and then waits delay seconds.
    /// </summary>
    IEnumerator AddBattleMessage(LanguageDataGroup group, string key, List<KeyValuePair<string, string>> replace, float delay = 0.5f)
    {
        var msg = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(group, key);
        // An empty replacement list shows the text unchanged.
        if (replace.Count > 0)
        {
            foreach (var item in replace)
            {
                msg = msg.Replace(item.Key, item.Value);
            }
        }
        // Goes through the BattleSystem singleton's modal, not a modal passed in by the caller.
        BattleSystem.Instance.battleModal.AddBattleMessage(msg, -1);
        yield return new WaitForSeconds(delay);
    }
}

/// <summary>
/// All three hooks only cast the setter, so entering or leaving this state changes nothing.
/// </summary>
public class BattleSystemBattleEnd : State
{
    public override void PreUpdate(StateSetter setter)
    {
        var state_ = (BattleSystemState)setter;
    }

    public override void Update(StateSetter setter)
    {
        var state_ = (BattleSystemState)setter;
    }

    public override void PostUpdate(StateSetter setter)
    {
        var state_ = (BattleSystemState)setter;
        
    }
}
