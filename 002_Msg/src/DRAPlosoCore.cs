using System.Collections.Generic;
using System.Linq;
using Character = CharacterPropertyBase;

/// <summary>
/// Reads the results BattleMessage.DoAction worked out for the action being played back, per
/// target slot, as hits. It calculates nothing itself.
/// </summary>
public class DRAPlosoCore
{
    public enum TurnType
    {
        REUSE,
    }

    public static readonly DRAPlosoCore Instance = new DRAPlosoCore();

    /// <summary>
    /// The action whose results are read; DoAction sets it.
    /// </summary>
    public BattleMessage Current;

    /// <summary>
    /// The hits on one target slot: the awakening result for KAKUSEI, the others for any other type.
    /// </summary>
    public KakuseiSkillCalculateResult SkillCalcResult(ActionType actionType, TargetGroup targetGroup, int targetIndex)
    {
        var hits = Current.CharacterDamageResults
            .Where(r => r.Key == targetIndex && IsKakuseiResult(r.Value.Item1) == (actionType == ActionType.KAKUSEI))
            .Select(r => r.Value.Item1).ToList();
        return KakuseiCalcResult(targetGroup, targetIndex, hits);
    }

    /// <summary>
    /// Builds the hits for one target slot. Without hits the slot's first result is the main one.
    /// There are at least as many hits (nulls) and texts ("") as the skill's hit count.
    /// </summary>
    public KakuseiSkillCalculateResult KakuseiCalcResult(TargetGroup targetGroup, int targetIndex, List<Character.BattleSkillCalculateResult> hits)
    {
        if (hits == null)
        {
            return SkillCalcResult(Current.actionType, targetGroup, targetIndex);
        }
        var result = new KakuseiSkillCalculateResult();
        result.multiHitCalculateResult.AddRange(hits);
        result.SetKakuseiInfo(hits.LastOrDefault(h => h != null) ?? Current.CharacterDamageResults.FirstOrDefault(r => r.Key == targetIndex).Value?.Item1);
        if (hits.Count > 0)
        {
            result.AttackResult = hits.Any(h => h != null && h.AttackResult);
            result.SkillResultText = hits.Select(h => h == null ? "" : h.SkillResultText[0]).ToList();
        }
        int hitCount = Current.skill == null ? 1 : Current.skill.m_HitCount;
        while (result.multiHitCalculateResult.Count < hitCount)
        {
            result.multiHitCalculateResult.Add(null);
        }
        while (result.SkillResultText.Count < hitCount)
        {
            result.SkillResultText.Add("");
        }
        return result;
    }

    /// <summary>
    /// REUSE keeps the result already read for this target. The group is the one the result landed
    /// on, seen from the acting side.
    /// </summary>
    public KakuseiSkillCalculateResult SkillTurnCalcResult(ActionType actionType, TargetGroup targetGroup, int targetIndex,
        KakuseiSkillCalculateResult result, out TargetGroup turnedGroup, out Character.BattleSkillCalculateResult calculateResult, TurnType turnType)
    {
        turnedGroup = result.TargetNewProperty == null ? targetGroup
            : result.TargetNewProperty.BattleSlot.CharacterGroup == Current.turnSet ? TargetGroup.ALLIES : TargetGroup.ENEMY;
        calculateResult = result;
        return result;
    }

    // DoKakuseiAction's result: no skill, and its target is the actor in awakening mode.
    static bool IsKakuseiResult(Character.BattleSkillCalculateResult result)
    {
        return result.CalculateResult != null && result.CalculateResult.SkillBase.m_SkillID == DraIkuseiEnums.SkillId.SKILL_ID_NONE &&
            result.TargetNewProperty.currentSkillStates.Any(state => state.IsOnKakuseiMode);
    }
}
