/// <summary>
/// Builds a character's properties from a data pack: a base-property wrapper from its data and base
/// packs, plus the pack's learned skill list.
/// </summary>
public class DraCharacterProperty
{
    public DraCharacterBaseProperty MainProperty;

    public DraCharacterSkill.CharacterSkillPack LearnedSkillList = new();

    public DraCharacterProperty(DraSimpleCharacterPack characterDataPack)
    {
        MainProperty = new DraCharacterBaseProperty(characterDataPack.DataProperty, characterDataPack.BaseProperty);
        LearnedSkillList = characterDataPack.LearnedSkillList;
    }
}
