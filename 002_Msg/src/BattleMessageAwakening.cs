// The awakening gauges' feed, which nothing in the battle's playback called: the join in BattleMessage.DoAction.
using System.Collections.Generic;
using System.Linq;
using static BattleCharacterSlot;
using static DraIkuseiEnums;
using Character = CharacterPropertyBase;

public partial class BattleMessage
{
    // An attack or skill feeds the awakening gauges of the allies acting and hit, granted at turn end.
    void FeedAwakeningGauges(ActionType actionType, List<Character.BattleSkillCalculateResult> results)
    {
        // Other action types feed nothing. ATTACK and SKILL are told apart only to choose between
        // the Normal and Skill states.
        if (actionType == ActionType.ATTACK || actionType == ActionType.SKILL)
        {
            bool attack = actionType == ActionType.ATTACK;
            // Results without a host are skipped, and so are those whose target is the host
            // itself, so self-targeted skills feed no gauge.
            foreach (var result in results.Where(r => r.HostNewProperty != null && r.TargetNewProperty != r.HostNewProperty))
            {
                // A player host gains a fail state when AttackResult is false. Otherwise critical
                // is checked before normal or skill. Only the host side passes true.
                if (result.HostNewProperty.BattleSlot.CharacterGroup == TurnSet.PLAYER)
                    result.HostNewProperty.AddBattkeKakusei(!result.AttackResult ? (attack ? Character.BattleProperty.AddKakuseiStates.NormalAttackFail : Character.BattleProperty.AddKakuseiStates.SkillAttackFail)
                        : result.isCriticalDamage ? Character.BattleProperty.AddKakuseiStates.CriticalAttackSuccessed : attack ? Character.BattleProperty.AddKakuseiStates.NormalAttackSuccessed : Character.BattleProperty.AddKakuseiStates.SkillAttackSuccessed, true);
                // A player target gains the matching received state: a dodge on a miss, or
                // OnCritical, OnNormal or OnSkill on a hit.
                if (result.TargetNewProperty.BattleSlot.CharacterGroup == TurnSet.PLAYER)
                    result.TargetNewProperty.AddBattkeKakusei(!result.AttackResult ? (attack ? Character.BattleProperty.AddKakuseiStates.DodgeNormalAttack : Character.BattleProperty.AddKakuseiStates.DodgeSkillAttack)
                        : result.isCriticalDamage ? Character.BattleProperty.AddKakuseiStates.OnCriticalAttack : attack ? Character.BattleProperty.AddKakuseiStates.OnNormalAttack : Character.BattleProperty.AddKakuseiStates.OnSkillAttack);
            }
        }
    }
}
