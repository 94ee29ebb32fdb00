/*
 * Resolves one queued battle action (attack, skill, Kakusei or inclination skill) for its acting
 * character into a list of BattleSkillCalculateResult entries. DoAction chooses the handler by
 * actionType, passes the results to FeedAwakeningGauges, pairs each result with an empty ActionLog
 * keyed by the target's slot position, and publishes the message as DRAPlosoCore.Instance.Current.
 * The handlers share the message's fields: BattleSystem calls may rebuild targets and
 * targetsProperty when a chosen target is already dead, and the inclination handler replaces skill
 * itself. When the actor is in Kakusei, DoKakuseiAction runs first, so its self-result comes
 * before the action's own results.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using static DraIkuseiEnums;
using static DraCharacterSkill;
using System.Linq;
using Character = CharacterPropertyBase;
using static BattleCharacterSlot;

[Serializable]
/// <summary>
/// Battleシステムメッセージ
/// </summary>
public partial class BattleMessage
{
    //======= constオブジェクト =======//
    public BattleSystem system;   //battleシステム

    //======= 行動毎のI.D =======//
    public TurnSet turnSet;           //バトル順番
    /// <summary>
    /// In the Intelligence inclination branch targets[i] is written in step with
    /// targetsProperty[i], so there targets must be at least as long as targetsProperty.
    /// </summary>
    public List<int> targets = new List<int>();      //対象者: ( 敵: 0-4, 味方: 5-9)
    /// <summary>
    /// Normal attacks hit only element 0; DoSkillAction may swap the whole list for every living
    /// enemy, and the inclination handler may swap it for the actor alone.
    /// </summary>
    public List<Character.BattleProperty> targetsProperty = new List<Character.BattleProperty>();
    public TargetGroup targetGroup;   //ターゲットグループ: ( 敵: 0, 味方: 1)
    public PartyIndex partyIndex;     //パーティのI.D
    public ActionType actionType;     //アクションタイプ
    public string ActionCharacterName;//行動する人の名前（アクションタイプがプレイヤーの場合のみ）
    public Character.BattleProperty currentCharacterProperty;
    public CharacterSkillBase skill;
    public ActionSubType actionSubType;
    /// <summary>
    /// A list rather than a dictionary, so one slot can appear many times, for example each
    /// repeated hit of a HAYABUSAGERI skill on the same target adds another pair with that slot's
    /// key.
    /// </summary>
    public List<KeyValuePair<int, Tuple<Character.BattleSkillCalculateResult, ActionLog>>> CharacterDamageResults =
        new List<KeyValuePair<int, Tuple<Character.BattleSkillCalculateResult, ActionLog>>>();

    /// <summary>
    /// Lines shown after one result is played back.
    /// </summary>
    public class ActionLog
    {
        /// <summary>
        /// Starts empty for every result that DoAction pairs with a log.
        /// </summary>
        public List<string> ActionResult = new List<string>();
    }

    /// <summary>
    /// Resolves the queued action when playback reaches it; an enemy's choice is checked again first.
    /// The results are keyed by the target's slot position.
    /// </summary>
    public void DoAction()
    {
        // A local copy is needed because `this` cannot be passed by ref in a class; if the callee
        // assigns a new instance to the local, that instance is dropped and only changes made to
        // this object's fields take effect.
        var message = this;
        if (turnSet == TurnSet.ENEMY)
        {
            BattleSystem.Instance.EnemyAttackAction(ref message);
        }

        var results = new List<Character.BattleSkillCalculateResult>();
        switch (actionType)
        {
            case ActionType.ATTACK:
                actionSubType = ActionSubType.NORMAL_ATTACK;
                results = DoNormalAttackAction();
                break;
            case ActionType.SKILL:
                results = DoSkillAction();
                break;
            case ActionType.KAKUSEI:
                // The flag is set on every Kakusei action, so an enemy Kakusei resets it to false.
                BattleSystem.Instance.isKakuseiPlayerAttacking = turnSet == TurnSet.PLAYER;
                results = DoKakuseiAction();
                // The skill is optional for a Kakusei action; a KakuseiSkill entry is recorded
                // only when one is set.
                if (skill != null) currentCharacterProperty.BattleSlot.Property.KakuseiSkillList.Add(new KakuseiSkill(skill));
                break;
            case ActionType.INCLINATIONSKILL:
                results = DoBattleInclinationSkillAction();
                // the playback finds the skill the inclination used among the awakening skills
                currentCharacterProperty.BattleSlot.Property.KakuseiSkillList.Add(new KakuseiSkill(skill));
                break;
        }

        // Runs after the handler, so it receives the final result list, including any Kakusei
        // self-result and dummy results.
        FeedAwakeningGauges(actionType, results);

        // For example, two results whose targets sit at slot position 5 become two pairs both
        // keyed 5, kept in result order.
        CharacterDamageResults = results.Select(result =>
            new KeyValuePair<int, Tuple<Character.BattleSkillCalculateResult, ActionLog>>(
                (int)result.TargetNewProperty.BattleSlot.Position, Tuple.Create(result, new ActionLog()))).ToList();
        // Assigned only after CharacterDamageResults is built, so anything reading Current finds
        // this action's results already filled in.
        DRAPlosoCore.Instance.Current = this;
    }

    /// <summary>
    /// Builds normal-attack results, starting with the Kakusei self-result when the actor is in
    /// Kakusei, then one or two hits on the first target.
    /// </summary>
    public List<Character.BattleSkillCalculateResult> DoNormalAttackAction()
    {
        var tmp = new List<Character.BattleSkillCalculateResult>();
        // On enemy turns, enemies whose data id is in this list attack a second time.
        var Double = new List<int> { 66, 67, 68, 69 };
        if (currentCharacterProperty.isKakusei)
        {//crit
            tmp = DoKakuseiAction();
        }

        var message = this;
        //check allie target alive
        for (int i = 0; i < targetsProperty.Count; i++)
        {
            // Only the first dead target found triggers a re-pick, and the loop then stops, so at
            // most one re-pick happens per attack.
            if (targetsProperty[i] != null && !targetsProperty[i].BattleSlot.IsAlive())
            {
                if (turnSet == TurnSet.PLAYER)
                {
                    BattleSystem.Instance.EnemyRandomPickAllie(ref message, false);
                }
                else
                {
                    BattleSystem.Instance.EnemyRandomPickPlayer(ref message, false);
                }
                break;
            }
        }
        if (targetsProperty.Count > 0)
        {
            // Only the first target is hit, even when several are listed.
            tmp.Add(currentCharacterProperty.NormalAttack(targetsProperty[0].BattleSlot.Property));
            if (turnSet == TurnSet.ENEMY && Double.Contains(currentCharacterProperty.BattleSlot.EnemyData.id))
            {
                // The second hit goes to the target as it stood after the first hit while its HP
                // is above 0; otherwise a new random player is picked, and if none is found the
                // enemy lands just the one hit.
                if (tmp.Last().TargetNewProperty.BattleSlot.Property.GetBP().GetCurrentHp() > 0)
                {
                    tmp.Add(currentCharacterProperty.NormalAttack(tmp.Last().TargetNewProperty.BattleSlot.Property));
                }
                else
                {
                    // A throwaway message carries the re-pick, so this message's own targets stay
                    // as they were.
                    var newTarget = new BattleMessage();
                    newTarget.targetGroup = TargetGroup.ALLIES;
                    BattleSystem.Instance.EnemyRandomPickPlayer(ref newTarget, false);
                    if (newTarget.targetsProperty.Count > 0)
                        tmp.Add(currentCharacterProperty.NormalAttack(newTarget.targetsProperty[0].BattleSlot.Property));
                }
            }

            Debug.Log("Got Normal Attact ResultCount:" + tmp.Count.ToString());
        }
        return tmp;
    }

    /// <summary>
    /// Builds skill results: a Kakusei actor skips the cost, a NoSkill or unaffordable skill yields
    /// a placeholder, and otherwise the skill is applied to each target after the target list is
    /// corrected.
    /// </summary>
    public List<Character.BattleSkillCalculateResult> DoSkillAction()
    {
        bool cancelKakusei = false;
        bool addnewAction = false;
        var BattleResult = new List<Character.BattleSkillCalculateResult>();
        // Placeholder result with the actor as both host and target, so the action still produces
        // one entry, keyed by the actor's own slot.
        void addDummy()
        {
            var dummyResult = new Character.BattleSkillCalculateResult();
            dummyResult.AttackResult = true;
            dummyResult.HostNewProperty = currentCharacterProperty;
            dummyResult.TargetNewProperty = currentCharacterProperty;
            BattleResult.Add(dummyResult);
        }

        // Because of the else-if, an actor in Kakusei pays no cost, and cancelKakusei later marks
        // that a Kakusei result heads the list.
        if (currentCharacterProperty.isKakusei)
        {//crit
            BattleResult = DoKakuseiAction();
            cancelKakusei = true;
        }
        else if (!currentCharacterProperty.NoSkill)
        {
            // The cost is paid only when it is affordable; otherwise nothing is deducted and the
            // action ends with a placeholder below.
            if (currentCharacterProperty.GetBP().GetCp() >= skill.m_MpCost)
            {
                currentCharacterProperty.GetBP().AddCurrentMp(-skill.m_MpCost);
            }
            else
            {
                addnewAction = true;
            }
        }
        // A NoSkill actor never uses the skill; if it was also in Kakusei, the list holds the
        // Kakusei result followed by the placeholder.
        if (currentCharacterProperty.NoSkill)
        {
            addDummy();
            return BattleResult;
        }
        // Besides the placeholder, SkillCancle marks that the actor's skill did not go off.
        if (addnewAction)
        {
            addDummy();
            currentCharacterProperty.SkillCancle = true;
            return BattleResult;
        }

        var needToRemove = new List<int>();

        bool drainType = skill.m_Attribute == SkillAttribute.SKILL_ATTRIBUTE_STATUS_CHANGE;

        // This skill has its targets re-selected through SetSelectedSkill before any hit, and
        // every target is later marked isRevive.
        if (skill.m_SkillID == SkillId.SKILL_ID_TOKONCHUNYU_LV10)
        {
            BattleSystem.Instance.SetSelectedSkill(skill, TurnSet.PLAYER, this);
        }

        // For example, an all-target skill aimed at the enemy group that holds one target while
        // three enemies are alive has its list replaced by those three living enemy slots'
        // properties.
        if ((skill.m_SkillTarget == SkillTarget.SKILL_TARGET_ENEMY_ALL ||
            skill.m_SkillTarget == SkillTarget.SKILL_TARGET_FRIEND_ALL) &&
            targetGroup == TargetGroup.ENEMY &&
            skill.m_SystemType != SkillInclination.SKILL_INCLINATION_VARIETY)
        {//singleTarget轉全體
            var Alives = BattleSystem.Instance.battleModal.BattleEnemySlots.Where(i => i.IsAlive());
            if (Alives.Count() > targetsProperty.Count)
            {
                this.targetsProperty = Alives.Select(i => i.Property).ToList();
            }
        }

        //check enemy target alive
        for (int i = 0; i < targetsProperty.Count; i++)
        {
            // The first dead target found makes SetSelectedSkill rebuild this message's targets
            // once, and the check stops there.
            if (skill.m_SystemType != SkillInclination.SKILL_INCLINATION_VARIETY && targetsProperty[i] != null && !targetsProperty[i].BattleSlot.IsAlive())
            {
                BattleSystem.Instance.SetSelectedSkill(skill, turnSet, this);
                break;
            }
        }
        if (skill.m_SkillID.ToString().Contains("SKILL_ID_ZENRYOKUGENGEN"))
        {
            // For these skills, dead targets are dropped instead of being replaced.
            targetsProperty.RemoveAll(i => !i.BattleSlot.IsAlive());
        }


        for (int i = 0; i < targetsProperty.Count; i++)
        {
            if (skill.m_SkillID == SkillId.SKILL_ID_TOKONCHUNYU_LV10)
            {
                targetsProperty[i].isRevive = true;
            }
            if (drainType && needToRemove.Count > 0)
            {
                needToRemove.Reverse();
                foreach (int index in needToRemove)
                {
                    targetsProperty.RemoveAt(index);
                }
            }
            if (skill.m_SkillID.ToString().Contains("HAYABUSAGERI"))
            {
                // The hit count is parsed from Operation: <value1> is replaced by m_Value_1, text
                // after the first '=' is cut off, and Return_Int is removed, so with Operation
                // "Return_Int<value1>=x" and m_Value_1 of 3 the count is 3; int.Parse throws if
                // the remainder is not an integer.
                int RunCount = int.Parse(skill.Operation.Replace("<value1>", skill.m_Value_1.ToString()).Split('=').First().Replace("Return_Int", ""));
                for (int hayabusa = 0; hayabusa < RunCount; hayabusa++)
                {
                    if (BattleResult.Count > 0)
                    {
                        // The first hit after a Kakusei self-result uses the listed target
                        // directly, because the last result then belongs to the actor, not the
                        // target.
                        if (cancelKakusei == true)
                        {
                            cancelKakusei = false;
                            if (targetsProperty[i].GetBP().GetCurrentHp() <= 0)
                            {
                                break;
                            }
                            BattleResult.Add(currentCharacterProperty.UseActiveSkill(skill.GetNamePack(), targetsProperty[i]));
                        }
                        else
                        {
                            // Later hits chain on the previous result's target, so HP lost to
                            // earlier hits carries forward and the run stops once it reaches 0.
                            if (BattleResult.Last().TargetNewProperty.GetBP().GetCurrentHp() <= 0)
                            {
                                break;
                            }
                            Character.BattleProperty temp = new Character.BattleProperty(BattleResult.Last().TargetNewProperty, false);
                            BattleResult.Add(currentCharacterProperty.UseActiveSkill(skill.GetNamePack(), temp));
                        }
                    }
                    else
                    {
                        if (targetsProperty[i].BattleSlot.Property.GetBP().GetCurrentHp() <= 0)
                        {
                            break;
                        }
                        BattleResult.Add(currentCharacterProperty.UseActiveSkill(skill.GetNamePack(), targetsProperty[i].BattleSlot.Property));

                    }

                }
            }
            else
            {
                // A Kakusei actor using this behavior type gets skipCheckHp set before the skill
                // runs.
                if (cancelKakusei == true && skill.m_BehaviorType == SkillBehaviorType.SKILL_BEHAVIOR_MOROHA_ATK)
                {
                    currentCharacterProperty.skipCheckHp = true;
                }
                Debug.Log("通常のスキル結果: " + targetsProperty[i].BattleSlot.Name.text);
                BattleResult.Add(currentCharacterProperty.UseActiveSkill(skill.GetNamePack(), targetsProperty[i].BattleSlot.Property));
            }
        }
        Debug.Log("Got Skill ResultCount:" + BattleResult.Count.ToString());
        return BattleResult;
    }

    /// <summary>
    /// Consumes the actor's whole Kakusei gauge and returns a single self-result that carries the
    /// new Kakusei state.
    /// </summary>
    public List<Character.BattleSkillCalculateResult> DoKakuseiAction()
    {
        Character.BattleSkillCalculateResult attackModelValueTmp = new Character.BattleSkillCalculateResult();

        Character.SkillState kakuseiSkillState = new Character.SkillState();
        kakuseiSkillState.IsOnKakuseiMode = true;
        kakuseiSkillState.EffectTime = 1;
        // Gauge 0–49 leaves the default mode, 50–99 gives mode 1 and exactly 100 gives mode 2; for
        // example 75 gives mode 1.
        if (currentCharacterProperty.GetBP().m_kakusei >= 50) { kakuseiSkillState.kakuseiMode = 1; }
        if (currentCharacterProperty.GetBP().m_kakusei == 100) { kakuseiSkillState.kakuseiMode = 2; }
        kakuseiSkillState.statusEffectKind = StatusEffectKind.STATUS_EFFECT_KIND_ID_KAKUSEI;

        // Reset only after the mode has been read from it, so moving this line above the checks
        // would always leave the default mode.
        currentCharacterProperty.GetBP().m_kakusei = 0;

        attackModelValueTmp.AttackResult = true;
        attackModelValueTmp.CalculateResult = new Character.SkillCalculate(null);

        currentCharacterProperty.AddNewSkillState(kakuseiSkillState, true);

        // Cloned after AddNewSkillState, so both the host and the target of the result include the
        // new Kakusei state.
        attackModelValueTmp.HostNewProperty = currentCharacterProperty.Clone();
        attackModelValueTmp.TargetNewProperty = currentCharacterProperty.Clone();

        var kakuseires = new List<Character.BattleSkillCalculateResult>();
        kakuseires.Add(attackModelValueTmp);

        return kakuseires;
    }

    /// <summary>
    /// Uses the actor's one-time inclination skill, chosen by the character's inclination type, and
    /// replaces this.skill so that DoAction records the matching KakuseiSkill.
    /// </summary>
    public List<Character.BattleSkillCalculateResult> DoBattleInclinationSkillAction()
    {
        // Cleared before anything else, so the slot loses the inclination skill even when its type
        // matches no case below.
        currentCharacterProperty.BattleSlot.isCanUseInclinationSkill = false;
        var ResultGroup = new List<Character.BattleSkillCalculateResult>();
        if (currentCharacterProperty.isKakusei)
        {//crit
            ResultGroup = DoKakuseiAction();
        }
        Character.SkillState inclinationSkillState = new Character.SkillState();
        Character.SkillCalculate skillOpt;
        DraCharacterSkill.CharacterSkillBase _skill;
        switch ((InclinationType)currentCharacterProperty.BattleSlot.Data.CharacterInfo.InclinationType)
        {
            case InclinationType.Sports:
                targetGroup = TargetGroup.ALLIES;
                _skill = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(SkillId.SKILL_ID_NETSUITAME_LV1);
                skill = new CharacterSkillBase();
                skill.Set(_skill);
                skillOpt = new Character.SkillCalculate(_skill.GetNamePack());
                skillOpt.Operation = GameMainParameter.Instance.InclinationSkill_Sports;
                skillOpt.ActiveSkill(currentCharacterProperty, currentCharacterProperty);
                // The skill id is overwritten after the calculation, so the result uses the loaded
                // skill while the stored skill reports this id.
                skillOpt.skillState.skillId = SkillId.SKILL_ID_KOGEKIIRYOKU_UP_LV1;
                skillOpt.SkillBase.m_BehaviorType = SkillBehaviorType.SKILL_BEHAVIOR_NONE;
                skillOpt.SkillBase.m_Attribute = SkillAttribute.SKILL_ATTRIBUTE_STATUS_CHANGE;
                this.targets = new List<int> { (int)partyIndex };
                this.targetsProperty = new List<Character.BattleProperty> { currentCharacterProperty };
                ResultGroup.Add(skillOpt.GetAttackResult());
                skill.m_SkillID = SkillId.SKILL_ID_KOGEKIIRYOKU_UP_LV1;
                break;
            case InclinationType.Intelligence:
                _skill = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(SkillId.SKILL_ID_SEIKENDUKI_LV1);
                skill = new CharacterSkillBase();
                skill.Set(_skill);
                skillOpt = new Character.SkillCalculate(_skill.GetNamePack());
                skillOpt.Operation = GameMainParameter.Instance.InclinationSkill_Intelligence;
                for (int i = 0; i < targetsProperty.Count; i++)
                {
                    if (targetsProperty[i] != null)
                    {

                        // A target at 0 HP is replaced by the first living slot on its own side;
                        // for example, with slot 0 dead and slot 1 alive, targets[i] becomes 1.
                        if (targetsProperty[i].BattleSlot.Property.GetBP().GetCurrentHp() <= 0)
                        {
                            var success = false;
                            var Allies = new List<BattleCharacterSlot>();
                            if (targetsProperty[i].BattleSlot.CharacterGroup == TurnSet.PLAYER)
                            {
                                Allies = system.battleModal.BattleCharacterSlots;
                            }
                            else
                            {
                                Allies = system.battleModal.BattleEnemySlots;
                            }
                            for (int c = 0; c < Allies.Count; c++)
                            {
                                if (Allies[c].Property != null && Allies[c].Property.GetBP().GetCurrentHp() > 0)
                                {
                                    success = true;
                                    targets[i] = c;
                                    targetsProperty[i] = Allies[c].Property;
                                    break;
                                }
                            }
                            if (!success)
                            {
                                // If that side has no living slot, the remaining targets are
                                // skipped too.
                                break;
                            }
                        }
                        skillOpt.ActiveSkill(targetsProperty[i].BattleSlot.Property, currentCharacterProperty);
                        ResultGroup.Add(skillOpt.GetAttackResult());
                    }
                }
                break;
            case InclinationType.Variety:
                targetGroup = TargetGroup.ALLIES;
                _skill = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(SkillId.SKILL_ID_CHOBOUGYO_LV10);
                skill = new CharacterSkillBase();
                skill.Set(_skill);
                skillOpt = new Character.SkillCalculate(_skill.GetNamePack());
                skillOpt.ActiveSkill(currentCharacterProperty, currentCharacterProperty);
                skillOpt.skillState.statusEffectKind = StatusEffectKind.STATUS_EFFECT_KIND_ID_BARIA;
                this.targets = new List<int> { (int)partyIndex };
                // Both flags stay on the actor's property after the action ends; the matching
                // result is added with them already set.
                currentCharacterProperty.maxDamage = 1;                                   //max damage
                currentCharacterProperty.isVarietySkill = true;
                this.targetsProperty = new List<Character.BattleProperty> { currentCharacterProperty };
                ResultGroup.Add(skillOpt.GetAttackResult());

                // This second skill is only calculated, so this.skill keeps the first one.
                _skill = DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(SkillId.SKILL_ID_HATSUGENCHIRYO_LV1);
                skillOpt = new Character.SkillCalculate(_skill.GetNamePack());
                skillOpt.Operation = GameMainParameter.Instance.InclinationSkill_Variety;
                skillOpt.ActiveSkill(currentCharacterProperty, currentCharacterProperty);
                skillOpt.skillState.statusEffectKind = StatusEffectKind.STATUS_EFFECT_KIND_ID_BARIA;
                ResultGroup.Add(skillOpt.GetAttackResult());
                currentCharacterProperty.skipCheckHp = true;
                break;
        }
        return ResultGroup;
    }
}
