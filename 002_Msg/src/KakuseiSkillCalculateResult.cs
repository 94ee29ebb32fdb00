using System.Collections.Generic;
using Character = CharacterPropertyBase;

/// <summary>
/// One target's results of an action taken as hits: the hits in order (null where a hit has no
/// result) and, as its own fields, the result the hits end on.
/// </summary>
public class KakuseiSkillCalculateResult : Character.BattleSkillCalculateResult
{
    public List<Character.BattleSkillCalculateResult> multiHitCalculateResult = new List<Character.BattleSkillCalculateResult>();

    /// <summary>
    /// Takes the awakening skill's own result as the main one; a null result changes nothing.
    /// </summary>
    public KakuseiSkillCalculateResult SetKakuseiInfo(Character.BattleSkillCalculateResult info)
    {
        if (info == null)
        {
            return this;
        }
        AttackResult = info.AttackResult;
        isCriticalDamage = info.isCriticalDamage;
        isWeakAttackAndKizetsu = info.isWeakAttackAndKizetsu;
        hasHpHeal = info.hasHpHeal;
        CalculateResult = info.CalculateResult;
        HostNewProperty = info.HostNewProperty;
        TargetNewProperty = info.TargetNewProperty;
        SkillResultText = info.SkillResultText;
        return this;
    }
}
