/*
 * Sets up target selection for the current player action and, in auto mode, performs it. On player
 * turns, PreUpdate hides the battle log and opens the enemy or character selection area, with a
 * back button, for single-target actions. For all-target and self skills it sets the targets at
 * once. Update acts once per entry, on a frame where the option is AUTO: it hides every selection
 * area and asks the host to pick targets at random before starting ActionStepNext. PostUpdate
 * hides both selection areas when the state is left.
 */
using System.Collections.Generic;
using System.Linq;

public class BattleSystemSelectTarget : State
{
    /// <summary>
    /// This flag is reset in PreUpdate and set on the first AUTO Update. The random pick and
    /// ActionStepNext therefore start at most once per entry into this state, even though Update
    /// runs every frame.
    /// </summary>
    private bool AutoPickedEnemy;

    public override void PreUpdate(StateSetter setter)
    {
        var state = (BattleSystemState)setter;

        AutoPickedEnemy = false;
        state.host_.battleModal.UpdateOptionType();
        var turnSet = state.host_.CurrentTurnSet;
        var message = state.host_.CurrentActionData.ActionMessage;

        if(state.host_.battleModal.BattleLogContainer.activeInHierarchy)
        {
            state.host_.battleModal.BattleLogContainer.SetActive(false);
        }

        if (turnSet == TurnSet.PLAYER)
        {
            // KAKUSEI opens no selection area and sets no target here.
            switch (message.actionType)
            {
                case ActionType.KAKUSEI:
                    break;

                // Plain attacks and inclination skills choose one enemy by hand.
                case ActionType.ATTACK:
                case ActionType.INCLINATIONSKILL:

                    if (turnSet == TurnSet.PLAYER)
                    {
                        UnityEngine.Debug.Log("Show Enemy");
                        state.host_.battleModal.ControlEnemySelectArea(true);
                        BattleSystem.Instance.battleModal.BackToLastBtn.gameObject.SetActive(true);
                        BattleSystem.Instance.battleModal.CheckBackBtnPosition();
                    }

                    break;

                case ActionType.SKILL:
                    // For single-target skills, the targetGroup decides which side is shown, not
                    // the enemy or friend target kind. Both kinds share one branch.
                    switch (message.skill.m_SkillTarget)
                    {
                        case DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY:
                        case DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND:
                            BattleSystem.Instance.battleModal.BackToLastBtn.gameObject.SetActive(true);
                            BattleSystem.Instance.battleModal.CheckBackBtnPosition();

                            switch (message.targetGroup)
                            {
                                case TargetGroup.ENEMY:
                                    UnityEngine.Debug.Log("Show Enemy");
                                    state.host_.battleModal.ControlEnemySelectArea(true);
                                    break;
                                case TargetGroup.ALLIES:
                                    UnityEngine.Debug.Log("Show Character");
                                    // Revive skills offer dead characters only. The second
                                    // argument of ControlCharacterSelectArea is true only for
                                    // MIGAWARI skills.
                                    if (message.skill.m_BehaviorType == DraIkuseiEnums.SkillBehaviorType.SKILL_BEHAVIOR_REVIVE)
                                    {
                                        state.host_.battleModal.ControlCharacterSelectAreaDeadOnly();
                                    }
                                    else
                                    {
                                        state.host_.battleModal.ControlCharacterSelectArea(true, message.skill.m_BehaviorType == DraIkuseiEnums.SkillBehaviorType.SKILL_BEHAVIOR_MIGAWARI);
                                    }
                                    break;
                            }

                            break;
                        case DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY_ALL:
                        case DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND_ALL:
                            // All-target skills need no choice, so targets are set now from slot
                            // positions, with no selection area or back button. The ALL group sets
                            // no target here.
                            switch (message.targetGroup)
                            {
                                case TargetGroup.ALL:
                                    break;
                                case TargetGroup.ALLIES:
                                    if (message.skill.m_BehaviorType == DraIkuseiEnums.SkillBehaviorType.SKILL_BEHAVIOR_REVIVE)
                                    {
                                        // Revive takes slots that have a Property and are not
                                        // alive. For example, positions 0 and 2 are taken if those
                                        // two are down. Other ally skills take only living slots.
                                        state.host_.SetTarget(state.host_.battleModal.BattleCharacterSlots.Where(item => item.Property != null && !item.IsAlive()).Select(item => (int)item.Position).ToList());
                                    }
                                    else
                                    {
                                        state.host_.SetTarget(state.host_.battleModal.BattleCharacterSlots.Where(item => item.IsAlive()).Select(item => (int)item.Position).ToList());
                                    }
                                    break;
                                case TargetGroup.ENEMY:
                                    state.host_.SetTarget(state.host_.battleModal.BattleEnemySlots.Where(item => item.IsAlive()).Select(item => (int)item.Position).ToList());
                                    break;
                            }
                            break;
                        case DraIkuseiEnums.SkillTarget.SKILL_TARGET_SELF:
                            state.host_.SetTarget(new List<int>() { (int)message.partyIndex });
                            break;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Update does nothing unless the option is AUTO and no pick has been made since PreUpdate.
    /// </summary>
    public override void Update(StateSetter setter)
    {
        var state = (BattleSystemState)setter;

        if (
            state.host_.battleModal.CurrentOptionType == BattleOptionType.AUTO &&
            !AutoPickedEnemy
            )
        {
            AutoPickedEnemy = true;
            state.host_.battleModal.ControlAllSelectAreaForceHide();

            var isPicked = false;

            var turnSet = state.host_.CurrentTurnSet;

            // With no current action no pick is made, but isPicked stays false, so ActionStepNext
            // still starts.
            if (state.host_.CurrentActionData != null)
            {
                var message = state.host_.CurrentActionData.ActionMessage;

                if (turnSet == TurnSet.PLAYER)
                {

                    switch (message.actionType)
                    {
                        case ActionType.KAKUSEI:
                            break;

                        case ActionType.ATTACK:
                        case ActionType.INCLINATIONSKILL:
                            if (turnSet == TurnSet.PLAYER)
                            {
                                // The pick methods receive ActionMessage by ref, so they can
                                // change the current action's message in place.
                                state.host_.EnemyRandomPickAllie(ref state.host_.CurrentActionData.ActionMessage);
                            }

                            break;

                        case ActionType.SKILL:
                            switch (message.skill.m_SkillTarget)
                            {
                                case DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY:
                                case DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND:
                                    switch (message.targetGroup)
                                    {
                                        case TargetGroup.ENEMY:
                                            state.host_.EnemyRandomPickAllie(ref state.host_.CurrentActionData.ActionMessage);
                                            break;
                                        case TargetGroup.ALLIES:
                                            UnityEngine.Debug.Log("Show Character");
                                            // Revive skills use RandomPickDeadPlayer and other
                                            // ally skills use EnemyRandomPickPlayer. The
                                            // all-target cases below pass true as the extra
                                            // argument.
                                            if (message.skill.m_BehaviorType == DraIkuseiEnums.SkillBehaviorType.SKILL_BEHAVIOR_REVIVE)
                                            {
                                                state.host_.RandomPickDeadPlayer(ref state.host_.CurrentActionData.ActionMessage);
                                            }
                                            else
                                            {
                                                state.host_.EnemyRandomPickPlayer(ref state.host_.CurrentActionData.ActionMessage);
                                            }
                                            break;
                                    }

                                    break;
                                case DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY_ALL:
                                case DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND_ALL:
                                    switch (message.targetGroup)
                                    {
                                        // In AUTO mode PreUpdate has already set targets for these
                                        // all-target cases. The pick methods are still called here
                                        // with true.
                                        case TargetGroup.ALL:
                                            break;
                                        case TargetGroup.ALLIES:
                                            if (message.skill.m_BehaviorType == DraIkuseiEnums.SkillBehaviorType.SKILL_BEHAVIOR_REVIVE)
                                            {
                                                state.host_.RandomPickDeadPlayer(ref state.host_.CurrentActionData.ActionMessage, true);
                                            }
                                            else
                                            {
                                                state.host_.EnemyRandomPickPlayer(ref state.host_.CurrentActionData.ActionMessage, true);
                                            }
                                            break;
                                        case TargetGroup.ENEMY:
                                            state.host_.EnemyRandomPickAllie(ref state.host_.CurrentActionData.ActionMessage, true);
                                            break;
                                    }
                                    break;
                                // Only the self case marks isPicked, so it is the one path that
                                // does not start ActionStepNext from here. KAKUSEI, ALL and every
                                // random pick do start it.
                                case DraIkuseiEnums.SkillTarget.SKILL_TARGET_SELF:
                                    state.host_.SetTarget(new List<int>() { (int)message.partyIndex });
                                    isPicked = true;
                                    break;
                            }
                            break;
                    }
                }
            }

            if (!isPicked)
            {
                state.host_.StartCoroutine(state.host_.ActionStepNext());
            }
        }
    }

    public override void PostUpdate(StateSetter setter)
    {
        var state = (BattleSystemState)setter;

        // This runs when the state is left, so no selection area stays open after either a manual
        // or an automatic choice.
        state.host_.battleModal.ControlCharacterSelectArea(false, false);
        state.host_.battleModal.ControlEnemySelectArea(false);
    }
}
