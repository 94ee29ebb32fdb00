/*
 * Parses a downloaded skill sheet into two lookup tables and answers queries on them. DataProcess
 * splits the text on DataDownloader.DetachString, sending segment 0 to setUpSkillData and segment
 * 1 to setUpStatusEffectData. Each parser walks CSV rows, carries group-wide values from a level 1
 * row onto the rows after it, and adds one record per row. The query methods filter the skill
 * table by group, inclination or player flag, and the status-effect table by kind; the string
 * mappers turn the sheet's Japanese labels into enum values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SkillDataManager : DataConvertBase<SkillDataManager>
{
	/// <summary>
	/// When true, each skill and status-effect record is printed through ShowData as it is built.
	/// </summary>
	public bool useLog = false;
	/// <summary>
	/// Filled only by setUpSkillData, keyed by the SkillId parsed from column 0; a repeated id
	/// makes Dictionary.Add throw.
	/// </summary>
	private Dictionary<DraIkuseiEnums.SkillId, DraCharacterSkill.CharacterSkillBase> SkillDictionary = new Dictionary<DraIkuseiEnums.SkillId, DraCharacterSkill.CharacterSkillBase>();
	/// <summary>
	/// Filled only by setUpStatusEffectData, keyed by the integer id in column 0.
	/// </summary>
	private Dictionary<int, DraCharacterSkill.StatusEffectBase> StatusEffectDictionary = new Dictionary<int, DraCharacterSkill.StatusEffectBase>();
	protected  const string dataLink = "YOUR_SKILL_SHEET_ID";
	/// <summary>
	/// Segment counter shared across DataProcess calls; it is never reset, so a second call starts
	/// past 1 and only logs warnings.
	/// </summary>
	public int downloadIndex = 0;

	public List<DraIkuseiEnums.SkillId> GetActiveSkillIDList()
	{
		return SkillDictionary.Keys.ToList();
	}

	public DraCharacterSkill.CharacterSkillBase GetSkillBySkillId(DraIkuseiEnums.SkillId id)
	{
		// Indexer lookup, so an id that was not loaded throws KeyNotFoundException instead of
		// returning null.
		return SkillDictionary[id];
	}

	/// <summary>
	/// The effect's particle name; "" when there is no effect with that id.
	/// </summary>
	public string GetEffectNameById(int id)
	{
		return DataConvertBase<EffectDataManager>.Instance.ParticleDataDictionary.TryGetValue(id, out var data) ? data.Name : "";
	}

	public List<DraCharacterSkill.CharacterSkillBase> GetSkillGroupByGroupId(int id)
	{
		// GroupId is the running count of level 1 rows seen by setUpSkillData, so every row from
		// one level 1 row up to the next shares an id.
		return SkillDictionary.Values.ToList().FindAll(item => item.GroupId == id);
	}

	public List<DraCharacterSkill.StatusEffectBase> GetStatusEffectByType(DraIkuseiEnums.StatusEffectKind type)
	{
		// Despite its name, m_SkillID on a status effect holds its StatusEffectKind, so this
		// returns every level row of that kind.
		return StatusEffectDictionary.Values.ToArray().Where(item => item.m_SkillID == type).ToList();
	}

	public Dictionary<int, List<DraCharacterSkill.CharacterSkillBase>> GetSingleSkillPackByType(DraIkuseiEnums.SkillInclination skillInclination, bool allSkill = false)
	{
		var skillList = SkillDictionary.Values.ToList().FindAll(item => item.m_SystemType == skillInclination);

		//list out list
		if (!allSkill)
		{
			// Unless allSkill is set, rows whose column 16 flag is 0 are left out.
			skillList.RemoveAll(item => item.m_PlayerEnable == 0);
		}

		Dictionary<int, List<DraCharacterSkill.CharacterSkillBase>> skillPackDictionary = new Dictionary<int, List<DraCharacterSkill.CharacterSkillBase>>();
		// Splits the filtered list into pages of SpreadMax (10) keyed 0, 1, 2 and so on: with 23
		// skills, keys 0 and 1 hold 10 each and key 2 holds 3.
		int spreadIndex = 0;
		int SpreadMax = 10;

		for (int i = 0; i < skillList.Count; i++)
		{
			if (skillPackDictionary.ContainsKey(spreadIndex))
			{
				skillPackDictionary[spreadIndex].Add(skillList[i]);
			}
			else
			{
				var spreadList = new List<DraCharacterSkill.CharacterSkillBase>();
				spreadList.Add(skillList[i]);
				skillPackDictionary.Add(spreadIndex, spreadList);
			}

			// The index advances only after a page fills, so exactly 20 skills give keys 0 and 1
			// with no empty key 2, and an empty list gives an empty dictionary.
			if (skillPackDictionary[spreadIndex].Count == SpreadMax)
			{
				spreadIndex++;
			}
		}

		return skillPackDictionary;
	}

	public List<DraCharacterSkill.CharacterSkillBase> GetSingleSkillListByType(DraIkuseiEnums.SkillInclination skillInclination, bool allSkill = false)
	{
		var skillList = SkillDictionary.Values.ToList().FindAll(item => item.m_SystemType == skillInclination);

		//list out list
		if (!allSkill)
		{
			skillList.RemoveAll(item => item.m_PlayerEnable == 0);
		}

		// Same filter as GetSingleSkillPackByType, without the paging.
		return skillList;
	}

	public override IEnumerator LoadData()
	{
		// Same as the base LoadData except that it passes true as the third Downloader argument.
		yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
	}

	public override void DataProcess(string data)
	{
		// Segments map to tables by downloadIndex, not by i, so the order of segments in the text
		// decides which parser reads each one.
		string[] splitDidvison = data.Split(new string[] { DataDownloader.DetachString }, System.StringSplitOptions.None);

		for (int i = 0; i < splitDidvison.Length; i++,downloadIndex++)
		{
			string _data = splitDidvison[i];

			switch (downloadIndex)
			{
				case 0:
					setUpSkillData(_data);
					break;
				case 1:
					setUpStatusEffectData(_data);
					break;
				default:
					// Extra segments are logged and skipped; continue still runs the loop
					// increments, so downloadIndex keeps counting.
					Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex.ToString());
					continue;
			}

		}
	}

	private void setUpSkillData(string data)
	{
		// A fixed en-US culture makes float.Parse read '.' as the decimal point whatever the
		// device locale.
		var specificCultureInfo = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
		// read line by line
		string[] dataString = data.Split('\n');
		// These locals outlive each row: set by a level 1 row, partly overwritten by a level 10
		// row, and copied into every later row until the next level 1 row.
		string name = "";

		string skillDescription = "";

		string effectDescription = "";

		string Operation = "";

		string Effect_Name = "";

		string Se_Name = "";

		int PlayerEnable = 0;

		int isGroup = 0;

		DraIkuseiEnums.SkillInclination skillInclination = DraIkuseiEnums.SkillInclination.SKILL_INCLINATION_NONE;

		DraIkuseiEnums.SkillAttribute skillAttribute = DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_NONE;

		DraIkuseiEnums.SkillAIAttribute skillAIAttribute = DraIkuseiEnums.SkillAIAttribute.SKILL_AI_ATTRIBUTE_NONE;

		DraIkuseiEnums.SkillBehaviorType skillBehaviorType = DraIkuseiEnums.SkillBehaviorType.SKILL_BEHAVIOR_NONE;

		DraIkuseiEnums.SkillSituation skillSituation = DraIkuseiEnums.SkillSituation.SKILL_SITUATION_NONE;

		DraIkuseiEnums.SkillTarget skillTarget = DraIkuseiEnums.SkillTarget.SKILL_TARGET_SELF;

		// Starts at 1 to skip the header row; a level 1 row reads up to column 20, so it needs at
		// least 21 comma-separated cells.
		for (int i = 1; i < dataString.Length; i++)
		{
			string[] contents = dataString[i].Split(',');

			// A row is dropped only when both the inclination column and the level column are
			// empty.
			if (contents[1].Length == 0 && contents[7].Length == 0)
			{
				continue;
			}

			int Level = int.Parse(contents[7]);

			// A level 1 row starts a new group: GroupId increments and every shared field is
			// reloaded, so the third level 1 row gives GroupId 3 to itself and the rows after it.
			if (Level == 1)
			{
				isGroup += 1;
				name = contents[2];
				skillDescription = contents[3];
				effectDescription = contents[8];
				skillInclination = GetKindByString(contents[1]);
				skillAttribute = GetSkillAttributeByString(contents[4]);
				skillAIAttribute = GetAIAttributeByString(contents[15]);
				skillSituation = GetSituatuationByString(contents[5]);
				skillTarget = GetSkillTargetByString(contents[6]);
				PlayerEnable = int.Parse(contents[16]);
				Operation = contents[17];
				Effect_Name = contents[18];
				Se_Name = contents[19];
				// Column 20 is cast straight to SkillBehaviorType by its integer value.
				skillBehaviorType = (DraIkuseiEnums.SkillBehaviorType)int.Parse(contents[20]);
			}

			// A level 10 row replaces only the text, target, effect and sound fields it fills in;
			// blank cells keep the level 1 values, and the replacements stay in force for any
			// later rows of the group.
			if (Level == 10)
			{
				if (contents[3].Length > 0)
				{
					skillDescription = contents[3];
				}

				if (contents[8].Length > 0)
				{
					effectDescription = contents[8];
				}

				if (contents[6].Length > 0)
				{
					skillTarget = GetSkillTargetByString(contents[6]);
				}

				if (contents[18].Length > 0)
				{
					Effect_Name = contents[18];
				}

				if (contents[19].Length > 0)
				{
					Se_Name = contents[19];
				}
			}

			// Column 0 must be numeric because it is also parsed as m_ID; Enum.Parse accepts
			// numeric text even when no SkillId member has that value.
			var skillEnum = (DraIkuseiEnums.SkillId)System.Enum.Parse(typeof(DraIkuseiEnums.SkillId), contents[0]);

			// Blank fragment counts (columns 12 to 14) become 0, a blank value 1 (column 9)
			// becomes 0 and a blank value 2 (column 10) becomes -1; any '-' in the MP cost column
			// (11) gives cost 0.
			var skillData = new DraCharacterSkill.CharacterSkillBase
			{
				m_ID = int.Parse(contents[0])
				,
				m_SkillID = skillEnum
				,
				m_SystemType = skillInclination
				,
				m_Attribute = skillAttribute
				,
				m_BehaviorType = skillBehaviorType
				,
				m_AIAttribute = skillAIAttribute
				,
				m_Situation = skillSituation
				,
				m_SkillTarget = skillTarget
				,
				m_FragmentRed = contents[12].Length > 0 ? int.Parse(contents[12]) : 0
				,
				m_FragmentBlue = contents[13].Length > 0 ? int.Parse(contents[13]) : 0
				,
				m_FragmentGreen = contents[14].Length > 0 ? int.Parse(contents[14]) : 0
				,
				m_Value_1 = contents[9].Length > 0 ? float.Parse(contents[9], specificCultureInfo) : 0
				,
				m_Value_2 = contents[10].Length > 0 ? float.Parse(contents[10], specificCultureInfo) : -1
				,
				//コード内で利用していないので　一時的に0を入れる
				m_EffectId = 0
				,
				m_SE = ""
				,
				m_Level = Level
				,
				m_MpCost = contents[11].Contains("-") ? 0 : int.Parse(contents[11])
				,
				m_PlayerEnable = PlayerEnable
				,
				m_skillName = name
				,
				GroupId = isGroup
				,
				m_skillDescription = skillDescription
				,
				m_effectDescription = effectDescription
				,
				Operation = Operation
				,
				Effect_Name = Effect_Name
				,
				Se_Name = Se_Name
			};

			if (useLog)
			{
				skillData.ShowData();
			}

			// Add throws on a repeated SkillId, so each skill id may appear only once in the
			// sheet.
			SkillDictionary.Add(skillEnum, skillData);
		}
	}

	private void setUpStatusEffectData(string data)
	{
		var specificCultureInfo = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
		// read line by line
		string[] dataString = data.Split('\n');
		string name = "";

		string skillDescription = "";

		string effectDescription = "";

		string Operation = "";

		// -1 marks no status type id until a level 1 row supplies column 7.
		int StatusTypeId = -1;

		DraIkuseiEnums.StatusEffectKind skillType = DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_NONE;

		// The header row is skipped as in setUpSkillData; a row is dropped only when both the name
		// column and the level column are empty.
		for (int i = 1; i < dataString.Length; i++)
		{
			string[] contents = dataString[i].Split(',');

			if (contents[1].Length == 0 && contents[4].Length == 0)
			{
				continue;
			}

			// A blank level cell gives level 0; only level 1 reloads the shared fields, so every
			// other row inherits them.
			int Level = contents[4].Length > 0 ? int.Parse(contents[4]) : 0;

			if (Level == 1)
			{
				skillType = GetStatusEffectKindByString(contents[1]);
				// The trimmed column 1 text picks the kind, while the untrimmed text is kept as
				// the name.
				name = contents[1];
				skillDescription = contents[2];
				effectDescription = contents[5];
				StatusTypeId = contents[7].Length > 0 ? int.Parse(contents[7]) : -1;
				Operation = contents[8];
			}

			// Blank value cells (columns 3 and 6) become -1.
			var skillData = new DraCharacterSkill.StatusEffectBase
			{
				m_ID = int.Parse(contents[0])
				,
				m_SkillID = skillType
				,
				m_Value_1 = contents[3].Length > 0 ? float.Parse(contents[3], specificCultureInfo) : -1
				,
				m_Value_2 = contents[6].Length > 0 ? float.Parse(contents[6], specificCultureInfo) : -1
				,
				m_Level = Level
				,
				m_skillName = name
				,
				m_skillDescription = skillDescription
				,
				m_effectDescription = effectDescription
				,
				m_StatusTypeId = StatusTypeId
				,
				Operation = Operation
			};

			if (useLog)
			{
				skillData.ShowData();
			}

			// Keyed by the column 0 id, so ids must be unique across the whole status-effect
			// segment or Add throws.
			StatusEffectDictionary.Add(skillData.m_ID, skillData);
		}
	}

	/// <summary>
	/// Each mapper trims the cell and matches one of the sheet's Japanese labels exactly; unknown
	/// or blank text falls to the NONE member.
	/// </summary>
	public DraIkuseiEnums.SkillInclination GetKindByString(string input)
	{
		string output = input.Trim();

		switch (output)
		{
			//スポーツ
			case "スポーツ":
				return DraIkuseiEnums.SkillInclination.SKILL_INCLINATION_SPORTS;
			//インテリ
			case "インテリ":
				return DraIkuseiEnums.SkillInclination.SKILL_INCLINATION_INTELLI;
			//バラエティ
			case "バラエティ":
				return DraIkuseiEnums.SkillInclination.SKILL_INCLINATION_VARIETY;
			case "パッシブ":
				return DraIkuseiEnums.SkillInclination.SKILL_INCLINATION_PASSIVE;
			default:
				return DraIkuseiEnums.SkillInclination.SKILL_INCLINATION_NONE;
		}
	}
	public DraIkuseiEnums.SkillSituation GetSituatuationByString(string input)
	{
		string output = input.Trim();

		switch (output)
		{
			case "戦闘中":
				return DraIkuseiEnums.SkillSituation.SKILL_SITUATION_BATTLE;
			case "どこでも":
				return DraIkuseiEnums.SkillSituation.SKILL_SITUATION_ANY;
			case "ダンジョン内":
				return DraIkuseiEnums.SkillSituation.SKILL_SITUATION_DUNGEON;
			default:
				return DraIkuseiEnums.SkillSituation.SKILL_SITUATION_NONE;
		}
	}

	public DraIkuseiEnums.SkillAIAttribute GetAIAttributeByString(string input)
	{
		string output = input.Trim();
		switch (output)
		{
			case "攻撃":
				return DraIkuseiEnums.SkillAIAttribute.SKILL_AI_ATTRIBUTE_ATTACK;
			case "防御":
				return DraIkuseiEnums.SkillAIAttribute.SKILL_AI_ATTRIBUTE_GUARD;
			case "身代わり":
				return DraIkuseiEnums.SkillAIAttribute.SKILL_AI_ATTRIBUTE_MIGAWARI;
			case "攻撃補助":
				return DraIkuseiEnums.SkillAIAttribute.SKILL_AI_ATTRIBUTE_ATTACK_ENCHANT;
			case "防御補助":
				return DraIkuseiEnums.SkillAIAttribute.SKILL_AI_ATTRIBUTE_GUARD_ENCHANT;
			case "異常":
				return DraIkuseiEnums.SkillAIAttribute.SKILL_AI_ATTRIBUTE_BADSTATUS;
			case "異常回復":
				return DraIkuseiEnums.SkillAIAttribute.SKILL_AI_ATTRIBUTE_RECOVERY;
			case "打消":
				return DraIkuseiEnums.SkillAIAttribute.SKILL_AI_ATTRIBUTE_UCHIKESHI;
			case "回復":
				return DraIkuseiEnums.SkillAIAttribute.SKILL_AI_ATTRIBUTE_HEAL;
			case "復活":
				return DraIkuseiEnums.SkillAIAttribute.SKILL_AI_ATTRIBUTE_REVIVE;
			case "自爆":
				return DraIkuseiEnums.SkillAIAttribute.SKILL_AI_ATTRIBUTE_JIBAKU;
			default:
				return DraIkuseiEnums.SkillAIAttribute.SKILL_AI_ATTRIBUTE_NONE;
		}
	}

	public DraIkuseiEnums.SkillTarget GetSkillTargetByString(string input)
	{

		string output = input.Trim();

		switch (output)
		{
			case "自分":
				return DraIkuseiEnums.SkillTarget.SKILL_TARGET_SELF;
			case "味方１人":
				return DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND;
			case "味方全体":
				return DraIkuseiEnums.SkillTarget.SKILL_TARGET_FRIEND_ALL;
			case "敵１体（任意）":
				return DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY;
			case "敵全体":
				return DraIkuseiEnums.SkillTarget.SKILL_TARGET_ENEMY_ALL;
			default:
				// Unlike the other mappers, an unknown or blank label falls back to
				// SKILL_TARGET_SELF, the same result as the self label.
				return DraIkuseiEnums.SkillTarget.SKILL_TARGET_SELF;
		}
	}

	public DraIkuseiEnums.SkillAttribute GetSkillAttributeByString(string input)
	{

		string output = input.Trim();

		switch (output)
		{
			case "物理":
				return DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_PHYSIC;
			case "即死":
				return DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_INSTANT_KILL;
			case "異常":
				return DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_BAD_STATUS;
			case "氷":
				return DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_ICE;
			case "雷":
				return DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_THUNDER;
			case "風":
				return DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_WIND;
			case "変化":
				return DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_STATUS_CHANGE;
			case "状態異常回復":
				return DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_RECOVERY;
			case "蘇生":
				return DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_REVIVE;
			case "回復":
				return DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_HEAL;
			default:
				return DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_NONE;
		}
	}

	public DraIkuseiEnums.StatusEffectKind GetStatusEffectKindByString(string input)
	{

		string output = input.Trim();

		switch (output)
		{
			case "毒":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON;
			case "虚無":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KYOMU;
			case "睡眠":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP;
			case "目潰し":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND;
			case "混乱":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE;
			case "呪い":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE;
			case "絶望":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO;
			case "全ダウン":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_DOWN;
			case "興奮":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE;
			case "腕力アップ":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_STR_UP;
			case "体力アップ":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_VIT_UP;
			case "賢さアップ":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_INT_UP;
			case "忍耐アップ":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_END_UP;
			case "素早さアップ":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_AGL_UP;
			case "幸運アップ":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_LCK_UP;
			case "全アップ":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_UP;
			case "気絶":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU;
			case "魔法反射":
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_MAHOHANSYA;
			default:
				// Unmatched labels give STATUS_EFFECT_KIND_ID_NONE, which is also the kind carried
				// by rows before the first level 1 row.
				return DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_NONE;
		}
	}
}
