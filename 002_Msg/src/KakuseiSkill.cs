using Character = CharacterPropertyBase;

/// <summary>
/// An awakening skill a character has used in this battle; playback finds it by the skill's row id.
/// The property names are member paths on the skill's result (see OdinUtil.ResolveValue): empty
/// names give the result itself and the action's own hits on that target.
/// </summary>
public class KakuseiSkill
{
    public int KakuseiSkillId;
    public string effectName;
    public string DamagePropertyName = "";
    public string OtherEffectImageListPropertyName = "";

    public KakuseiSkill(DraCharacterSkill.CharacterSkillBase skill)
    {
        KakuseiSkillId = skill.m_ID;
        effectName = skill.Effect_Name;
    }

    /// <summary>
    /// Applies the result to the slot it was worked out for and shows its numbers.
    /// </summary>
    public void ShowSkillResult(KakuseiSkillCalculateResult result, BattleCharacterSlot target, BattleSystemState state_)
    {
        var slot = result.TargetNewProperty.BattleSlot ?? target;
        slot.Property.SetCharacterBattlePropertyBase(result.TargetNewProperty.GetBP());
        state_.host_.BattleEffectController.ShowRecoverImage(slot.transform.position, result.CalculateResult.HpRecover);
        state_.host_.BattleEffectController.ShowDamageImage(slot.transform.position, result.CalculateResult.DisplayDamage, result.CalculateResult.CriticalDamage, !result.TargetNewProperty.IsAlive());
        slot.UpdateStatus();
    }
}
