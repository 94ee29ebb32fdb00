/// <summary>
/// What a board piece is set up from: its stats (DataProperty wins when it holds a level) and its
/// learned skills.
/// </summary>
public class DraSimpleCharacterPack
{
    public CharacterPropertyBase.CharacterSimplePropertyPack BaseProperty;

    public CharacterPropertyBase.CharacterSimplePropertyPack DataProperty;

    public DraCharacterSkill.CharacterSkillPack LearnedSkillList;
}
