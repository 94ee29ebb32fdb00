/*
 * Defines the row types that the enemy, summon and battle tables load into, plus static helpers
 * that fill resistance dictionaries from positional float lists. Enemy rows carry base stats,
 * resistances and skill ids, and each can build a BattleUiEnemyData for the battle UI, taking
 * skill names from SkillDataManager. SetParameter and the resistance helpers read fixed list
 * positions, so the caller's column order decides which stat or resistance each value becomes.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyTable
{
	public class EnemyList
	{
		public int m_ID;

		public string name;

		public string memo;

		public DraIkuseiEnums.EnemyRole m_role;

		public int Exp;

		public int FallenG;

		public int spriteID;

		public List<int> summonIds;

		public string nameKey;

		public Dictionary<DraIkuseiEnums.SkillAttribute, float> m_Attribute_Resistance = new Dictionary<DraIkuseiEnums.SkillAttribute, float>();

		public Dictionary<DraIkuseiEnums.StatusEffectKind, float> m_Effect_Status_Resistance = new Dictionary<DraIkuseiEnums.StatusEffectKind, float>();

		public List<DraIkuseiEnums.SkillId> m_Skills = new List<DraIkuseiEnums.SkillId>();

		public Dictionary<int, int> ElementFallenRateDictionary = new Dictionary<int, int>();

		public CharacterPropertyBase.CharacterBaseProperty property;

		/// <summary>
		/// Makes a new property on every call and replaces any earlier one. param needs at least
		/// nine entries in the order hp, cp, cpRecover, str, vit, int, end, agi, lck; a shorter
		/// list throws ArgumentOutOfRangeException, and any extra entries are ignored.
		/// </summary>
		public void SetParameter(List<int> param)
		{
			property = new CharacterPropertyBase.CharacterBaseProperty();
			property.m_hp = param[0];
			property.m_cp = param[1];
			property.m_cpRecover = param[2];
			property.m_str = param[3];
			property.m_vit = param[4];
			property.m_int = param[5];
			property.m_end = param[6];
			property.m_agi = param[7];
			property.m_lck = param[8];
		}

		/// <summary>
		/// Skill names follow m_Skills order. spriteID is zero-padded to three digits for the
		/// lookup, so 7 becomes "007" and 123 stays "123".
		/// </summary>
		public BattleUiEnemyData GetBattleUiData(bool isNPC = false)
		{
			List<DraCharacterSkill.SkillNamePack> list = new List<DraCharacterSkill.SkillNamePack>();
			foreach (DraIkuseiEnums.SkillId m_Skill in m_Skills)
			{
				list.Add(DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(m_Skill).GetNamePack());
			}
			Sprite sprite;
			if (isNPC)
			{
				Texture2D dotTextureById = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(spriteID.ToString().PadLeft(3, '0'));
				// Cuts a quarter-width by quarter-height rect using integer division, with x at
				// width/4 and y at width*3/4, and the pivot at the bottom-left corner. For a
				// 128x128 texture that is x 32, y 96, size 32x32.
				sprite = Sprite.Create(dotTextureById, new Rect(dotTextureById.width / 4, dotTextureById.width * 3 / 4, dotTextureById.width / 4, dotTextureById.height / 4), Vector2.zero);
			}
			else
			{
				sprite = DataConvertBase<EnemyDataManager>.Instance.GetEnemySpriteBySpriteId(spriteID.ToString().PadLeft(3, '0'));
			}
			// NPC entries get an empty LanguageKey in place of nameKey.
			return new BattleUiEnemyData
			{
				id = m_ID,
				spriteId = spriteID,
				Sprite = sprite,
				Name = name,
				LanguageKey = (isNPC ? "" : nameKey),
				newProperty = property,
				newUsableSkillList = list
			};
		}
	}

	public class SummonList
	{
		public int Id;

		public int InGame_MonsterId;

		public int OutGame_MonsterId;

		public string monster_name;

		public float probability;
	}

	public class BattleTable
	{
		public int Id;

		public string MasuName;

		public string Type;

		public List<int> PickEnemyList;

		public int GroupId;

		public string BattleScene;
	}

	/// <summary>
	/// Has the same stat, resistance and skill layout as EnemyList but no sprite, name key or drop
	/// data. Its UI data carries only the id, stats and skill names, with a null Sprite.
	/// </summary>
	public class IkuseiEnemyList
	{
		public int m_ID;

		public string m_name;

		public DraIkuseiEnums.EnemyRole m_role;

		public CharacterPropertyBase.CharacterBaseProperty property;

		public Dictionary<DraIkuseiEnums.SkillAttribute, float> m_Attribute_Resistance = new Dictionary<DraIkuseiEnums.SkillAttribute, float>();

		public Dictionary<DraIkuseiEnums.StatusEffectKind, float> m_Effect_Status_Resistance = new Dictionary<DraIkuseiEnums.StatusEffectKind, float>();

		public List<DraIkuseiEnums.SkillId> m_Skills = new List<DraIkuseiEnums.SkillId>();

		public int Exp;

		public int Money;

		public void SetParameter(List<int> param)
		{
			property = new CharacterPropertyBase.CharacterBaseProperty();
			property.m_hp = param[0];
			property.m_cp = param[1];
			property.m_cpRecover = param[2];
			property.m_str = param[3];
			property.m_vit = param[4];
			property.m_int = param[5];
			property.m_end = param[6];
			property.m_agi = param[7];
			property.m_lck = param[8];
		}

		public BattleUiEnemyData GetBattleUiData()
		{
			List<DraCharacterSkill.SkillNamePack> list = new List<DraCharacterSkill.SkillNamePack>();
			foreach (DraIkuseiEnums.SkillId m_Skill in m_Skills)
			{
				list.Add(DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(m_Skill).GetNamePack());
			}
			return new BattleUiEnemyData
			{
				id = m_ID,
				Sprite = null,
				newProperty = property,
				newUsableSkillList = list
			};
		}
	}

	/// <summary>
	/// Adds physic, ice, thunder and wind from resistance[0..3] in that order. A list with fewer
	/// than four entries throws, and Dictionary.Add throws ArgumentException on a key that is
	/// already present, so each dictionary can be filled only once.
	/// </summary>
	public static void SetAttributeResistance(List<float> resistance, ref Dictionary<DraIkuseiEnums.SkillAttribute, float> attribute_resistance)
	{
		attribute_resistance.Add(DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_PHYSIC, resistance[0]);
		attribute_resistance.Add(DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_ICE, resistance[1]);
		attribute_resistance.Add(DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_THUNDER, resistance[2]);
		attribute_resistance.Add(DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_WIND, resistance[3]);
	}

	/// <summary>
	/// Uses the same scheme for eight status effects, reading resistance[0..7] in the order poison,
	/// sleep, blind, confuse, curse, ZETSUBO, SOKUSHI, abilitydown.
	/// </summary>
	public static void SetEffectStatusResistance(List<float> resistance, ref Dictionary<DraIkuseiEnums.StatusEffectKind, float> effect_status_resistance)
	{
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON, resistance[0]);
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP, resistance[1]);
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND, resistance[2]);
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE, resistance[3]);
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE, resistance[4]);
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO, resistance[5]);
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SOKUSHI, resistance[6]);
		effect_status_resistance.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ABILITYDOWN, resistance[7]);
	}
}
