/*
 * Describes preset tutorial characters and parties and converts them into the character data that
 * MakePartyForBattle returns. TutorialCharacterPartySet asks CharacterDataManager for the members
 * listed in partyMemberMid. Each TutorialCharacter then builds a DRAUserData.CharacterIkuseiData
 * from its name, rarity, skills, equipment keys and level by looking each one up in the shared
 * data managers.
 */
using System.Collections.Generic;
using System.Linq;
using static DraIkuseiEnums;

public class TutorialMemberList
{
    public TutorialMemberList()
    {
    }

    public class TutorialCharacter
    {
        public int m_Id = -1;
        public string engName = "";
        public int Level = 1;
        public List<int> Skills = new List<int>();
        public CharacterPropertyBase.CharacterBaseProperty BaseProperty = new CharacterPropertyBase.CharacterBaseProperty();
        public CharacterGrothTable.CharacterList baseData;
        public string weaponKey = "";
        public string armKey = "";
        public CardRarity CardRarity;

        /// <summary>
        /// Builds a new object on every call, finding the character by engName. Skills replace the
        /// learned list only when Skills is non-empty, and a weapon or arm is set only when its key
        /// is non-empty.
        /// </summary>
        public DRAUserData.CharacterIkuseiData GetIkuseiData()
        {
            var characterIkuseiData = new DRAUserData.CharacterIkuseiData();
            var memberData = DataConvertBase<CharacterDataManager>.Instance.GetCharacterByName(engName);
            characterIkuseiData.SetIkuseiCharacter(memberData.m_ID, CardRarity);

            if (Skills.Count > 0)
            {
                var skillList = new List<DraCharacterSkill.SkillNamePack>();
                foreach (var skillid in Skills)
                {
                    skillList.Add(DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId((SkillId)skillid).GetNamePack());
                }

                characterIkuseiData.LearnedSkills.LeranedSkills = skillList;
            }

            if (weaponKey.Length > 0)
            {
                characterIkuseiData.EquipmentInfo
                    .SetEquipment(DataConvertBase<IkuseiEquipmenetDataManager>
                        .Instance.GetEquipmenetByLanguageKey(weaponKey).GetSimpleEquipment());
            }

            if (armKey.Length > 0)
            {
                characterIkuseiData.EquipmentInfo
                    .SetEquipment(DataConvertBase<IkuseiEquipmenetDataManager>
                        .Instance.GetEquipmenetByLanguageKey(armKey).GetSimpleEquipment());
            }

            // Runs last and reads the growth type from the object built above. It then copies the
            // growth-table entry at index Level, so Level 1 takes entry [1].
            characterIkuseiData.Property.BaseProperty.Set(
                DataConvertBase<CharacterDataManager>.Instance.GetGrowthTableByGrowType(characterIkuseiData.Property
                    .GrowType)[Level]);

            return characterIkuseiData;
        }
    }

    public class TutorialCharacterPartySet
    {
        public int m_Id;
        public List<int> partyMemberMid;
        public string eventId;
        public List<int> battleId;
        public int battleMode;
        public string battleBackgroundFilePath;

        public List<TutorialCharacter> MakeParty()
        {
            return DataConvertBase<CharacterDataManager>.Instance
                .GetTutorialMemberListById(partyMemberMid);
        }

        /// <summary>
        /// Uses the same member lookup as MakeParty, then turns each member into
        /// CharacterIkuseiData through GetIkuseiData.
        /// </summary>
        public List<DRAUserData.CharacterIkuseiData> MakePartyForBattle()
        {
            return DataConvertBase<CharacterDataManager>.Instance
                .GetTutorialMemberListById(partyMemberMid).Select(item => item.GetIkuseiData()).ToList();
        }
    }
}
