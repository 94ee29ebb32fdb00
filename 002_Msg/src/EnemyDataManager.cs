/*
 * Holds the enemy, summon and battle tables parsed from a downloaded sheet set, plus a sprite
 * cache, and answers lookups against them. DataProcess splits the text into chunks and uses the
 * running downloadIndex to route them. Chunks 0 and 1 go through CreateEnemyData as the normal and
 * ikusei enemies, chunk 2 goes to SetUpSummonData and chunk 3 to SetUpBattleTableData, and each
 * result replaces its dictionary wholesale. The lookup methods only read those dictionaries, so
 * they find nothing before processing. Start fills the sprite cache from EnemySprites.
 */
using UnityEngine;
using System.Collections.Generic;
using static DraIkuseiEnums;
using System.Collections;
using System.Linq;
using System.Linq.Expressions;
using System.Globalization;

public class EnemyDataManager : DataConvertBase<EnemyDataManager>
{
    /// <summary>
    /// Each dictionary is keyed by the id in column 0 of its sheet.
    /// </summary>
    Dictionary<int, EnemyTable.EnemyList> enemyDictionary = new Dictionary<int, EnemyTable.EnemyList>();    //Enemy Dictionary
    Dictionary<int, EnemyTable.EnemyList> ikuseiEnemyDictionary = new Dictionary<int, EnemyTable.EnemyList>();    //Enemy Dictionary
    Dictionary<int, EnemyTable.SummonList> summonDictionary = new Dictionary<int, EnemyTable.SummonList>();    //Summon Dictionary
    Dictionary<int, EnemyTable.BattleTable> ikuseiBattleTableDictionary = new Dictionary<int, EnemyTable.BattleTable>();    //育成戦闘用Dictionary
    public bool useLog = false;
    protected const string dataLink = "ENEMY_SHEET_ID";

    /// <summary>
    /// Counts processed chunks across DataProcess calls and decides which table the next chunk
    /// fills; it is not reset here.
    /// </summary>
    public int downloadIndex;

    public List<EnemyTable.EnemyList> GetIkuseiEnemyByRoleId(EnemyRole roleId)
    {

        if (roleId == EnemyRole.IKUSEI_ENEMY_ROLE_CHALLENGE_INT || roleId == EnemyRole.IKUSEI_ENEMY_ROLE_CHALLENGE_SPORT || roleId == EnemyRole.IKUSEI_ENEMY_ROLE_CHALLENGE_VARIETY)
        {
            // First throws if no ikusei enemy has the challenge role.
            EnemyTable.EnemyList enemy = ikuseiEnemyDictionary.Values.Where(item => item.m_role == roleId).First();
            // The challenge enemy's stats start from the player's full property without equipment,
            // with the level reduced by one and -1 passed to each of the six stat Add methods.
            enemy.property = MonoSingleton<DRAUserData>.Instance.IkuseiData.GetFullPropertyWithoutEquipment(true, -1);
            enemy.property.m_Lv--;
            enemy.property.AddStr(-1, false, 99999);
            enemy.property.AddInt(-1, false, 99999);
            enemy.property.AddEnd(-1, false, 99999);
            enemy.property.AddAgi(-1, false, 99999);
            enemy.property.AddLck(-1, false, 99999);
            enemy.property.AddVit(-1, false, 99999);

            IkuseiEquipmentList.EquipmenetPart userEquipment = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo;
            // For weapon and armor, the equipment one rank below the player's current one is added
            // when such an entry exists, after DoMultiply with the character's EquipmentPower and
            // 100f.
            IkuseiEquipmentList.EquipmenetList weapon = IkuseiEquipmenetDataManager.Instance.GetEquipmenetByRank(EquipmentType.Equipment_TYPE_WEAPON, userEquipment.Weapon.Rank - 1);
            if (weapon != null)
                enemy.property.Add(weapon.property.CaculateIkuseiStatus().DoMultiply(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterWakuwakuEffect.EquipmentPower, 100f), false);
            IkuseiEquipmentList.EquipmenetList armor = IkuseiEquipmenetDataManager.Instance.GetEquipmenetByRank(EquipmentType.Equipment_TYPE_ARMOR, userEquipment.Armor.Rank - 1);
            if (armor != null)
                enemy.property.Add(armor.property.CaculateIkuseiStatus().DoMultiply(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterWakuwakuEffect.EquipmentPower, 100f), false);

            // Str, Int, End, Agi and Lck then get half their current value, truncated, passed to
            // their Add method; for example, Str 201 passes 100. Vit is left out of this step.
            enemy.property.AddStr((int)(enemy.property.GetStr() * 0.5f), false, 99999);
            enemy.property.AddInt((int)(enemy.property.GetInt() * 0.5f), false, 99999);
            enemy.property.AddEnd((int)(enemy.property.GetEnd() * 0.5f), false, 99999);
            enemy.property.AddAgi((int)(enemy.property.GetAgi() * 0.5f), false, 99999);
            enemy.property.AddLck((int)(enemy.property.GetLck() * 0.5f), false, 99999);

            CharacterGrothTable.CharacterList challengeCard = CharacterDataManager.Instance.GetCharacterById(DRAGameMaster.Instance.mapLoader.ChallengeCardNPC.NPCid);
            // The id is picked by (int)roleId - 21, so each challenge role's numeric value minus
            // 21 must fall in 0 to 2. The name and sprite come from the challenge card NPC, whose
            // SpriteId must parse as an integer.
            int[] ids = new int[] { 1026, 1027, 1028 };
            enemy.m_ID = ids[(int)roleId - 21];
            enemy.name = challengeCard.NameShort;
            enemy.spriteID = int.Parse(challengeCard.SpriteId);

            List<EnemyTable.EnemyList> ret = new List<EnemyTable.EnemyList>();
            ret.Add(enemy);
            return ret;
        }
        // Any other role returns every ikusei enemy with that role, unmodified, and the list may
        // be empty.
        return ikuseiEnemyDictionary.Values.Where(item => item.m_role == roleId).ToList();
    }

    public List<EnemyTable.BattleTable> GetIkuseiBattleTableListByGroupId(int id)
    {
        // Scans all battle tables and returns an empty list when no group matches.
        return ikuseiBattleTableDictionary.Values.Where(item => item.GroupId == id).ToList();
    }

    public List<EnemyTable.BattleTable> GetIkuseiBattleTableListById(int id)
    {
        // Returns a one-element list for a known id but null, not an empty list, for an unknown
        // one.
        if (ikuseiBattleTableDictionary.ContainsKey(id))
        {
            List<EnemyTable.BattleTable> ret = new List<EnemyTable.BattleTable>();
            ret.Add(ikuseiBattleTableDictionary[id]);
            return ret;
        }
        return null;
    }

    public List<EnemyTable.EnemyList> GetRandomEmenysWithAmount(int amount, bool isIkuseiEnemy)
    {
        List<EnemyTable.EnemyList> ret = new List<EnemyTable.EnemyList>();
        List<EnemyTable.EnemyList> enemys = new List<EnemyTable.EnemyList>();
        if (isIkuseiEnemy)
        {
            enemys = ikuseiEnemyDictionary.Values.ToList();
        }
        else
        {
            enemys = enemyDictionary.Values.ToList();
        }
        // Draws with replacement, so the same enemy can appear more than once. Random.Range with
        // int bounds excludes the upper bound, which keeps rand inside the list.
        for (int i = 0; i < amount; i++)
        {
            int rand = UnityEngine.Random.Range(0, enemys.Count);
            ret.Add(enemys[rand]);
        }
        return ret;
    }

    public List<EnemyTable.SummonList> GetSummonListsByIds(List<int> dataIds)
    {
        List<EnemyTable.SummonList> ret = new List<EnemyTable.SummonList>();
        for (int i = 0; i < dataIds.Count; i++)
        {
            // CreateEnemyData stores -1 for an enemy with no summons. That value and ids missing
            // from the table are skipped silently, so the result can be shorter than the input.
            if (dataIds[i] != -1)
            {
                if (summonDictionary.ContainsKey(dataIds[i]))
                {
                    ret.Add(summonDictionary[dataIds[i]]);
                }
            }
        }
        return ret;
    }

    public UnityEngine.Sprite[] EnemySprites;
    Dictionary<string, UnityEngine.Sprite> enemySpriteCache = new Dictionary<string, UnityEngine.Sprite>();
    public void Start()
    {
        for (int i = 0; i < EnemySprites.Length; i++)
        {
            // The key is the text after the last underscore, so a sprite named "enemy_12" is
            // stored under "12". Two sprites with the same suffix make Add throw.
            enemySpriteCache.Add(EnemySprites[i].name.Split('_').Last(), EnemySprites[i]);
        }
    }

    /// <summary>
    /// Returns null until Start has filled the cache, or when no sprite has that suffix.
    /// </summary>
    public Sprite GetEnemySpriteBySpriteId(string spriteId)
    {
        if (enemySpriteCache.ContainsKey(spriteId))
        {
            return enemySpriteCache[spriteId];
        }
        return null;
    }

    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    public override void DataProcess(string data)
    {
        // Each chunk is one sheet, and the switch fixes which sheet must arrive in which position.
        // An index above 3 only logs a warning.
        string[] lineInfo = data.Split(new string[] { DataDownloader.DetachString }, System.StringSplitOptions.None);
        for (int i = 0; i < lineInfo.Length; i++)
        {
            string line = lineInfo[i];

            switch (downloadIndex)
            {
                case 0:
                    enemyDictionary = CreateEnemyData(line);
                    break;
                case 1:
                    ikuseiEnemyDictionary = CreateEnemyData(line);
                    break;
                case 2:
                    summonDictionary = SetUpSummonData(line);
                    break;
                case 3:
                    ikuseiBattleTableDictionary = SetUpBattleTableData(line);
                    break;
                default:
                    UnityEngine.Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex.ToString());
                    break;
            }
            downloadIndex++;
        }
    }

    /// <summary>
    /// Rows 0 and 1 are headers. Every later row must be a full enemy row: int.Parse throws on a
    /// non-numeric id, and Add throws on a duplicate id.
    /// </summary>
    private Dictionary<int, EnemyTable.EnemyList> CreateEnemyData(string data)
    {
        string[] lineInfo = data.Split('\n');
        Dictionary<int, EnemyTable.EnemyList> enemyDic = new Dictionary<int, EnemyTable.EnemyList>();

        for (int i = 2; i < lineInfo.Length; i++)
        {
            string[] info = lineInfo[i].Split(',');

            int id = int.Parse(info[0]);
            string name = info[1];
            string memo = info[2];
            EnemyRole role = (EnemyRole)int.Parse(info[3].Trim());
            List<int> infoList = new List<int>();
            // Columns 4 to 12 give the nine integers passed to SetParameter; an unparsable cell
            // becomes 0.
            for (int j = 4; j < 13; j++)
            {
                int tempValue = 0;
                int.TryParse(info[j], out tempValue);
                infoList.Add(tempValue);
            }

            //属性耐性
            List<float> attributeResistance = GetFloatSeriesInfo(13, info, 1, 4);
            //状態異常耐性
            List<float> statusResistance = GetFloatSeriesInfo(17, info, 1, 8);
            //スキル
            List<SkillId> skillIdList = GetEnumSeriesInfo<SkillId>(25, info, 2, 8);
            //経験値
            int exp = int.Parse(info[33]);
            //ゴールド
            int gold = int.Parse(info[34]);

            //属性×ドロップ%
            Dictionary<int, int> attributePrcent = new Dictionary<int, int>();
            // Columns 13-16 and 17-24 hold the two resistance lists. Skills are read from columns
            // 25, 27, 29 and 31, and columns 33 and 34 hold exp and gold. Drop entries follow in
            // five groups of three at columns 35, 38, 41, 44 and 47: the attribute key is at j and
            // the percent at j+2. An empty key cell skips its group, and a repeated key makes Add
            // throw.
            for (int j = 35; j < 50; j += 3)
            {
                if (info[j] != "")
                    attributePrcent.Add(int.Parse(info[j]), int.Parse(info[j + 2]));
            }

            // Column 51 is the sprite id and must be an integer.
            int spriteId = int.Parse(info[51]);

            List<int> summonIds = new List<int>();
            // Column 52 holds summon ids separated by '/', a single id, or nothing; an empty cell
            // becomes a list holding only -1.
            if (info[52].Length > 0)
            {
                if (info[52].Contains('/'))
                {
                    summonIds = info[52].Split('/').Select(item => int.Parse(item)).ToList();
                    summonIds.Select(item => { Debug.Log(item); return true; });
                }
                else
                {
                    summonIds.Add(int.Parse(info[52].Trim()));
                }
            }
            else
            {
                summonIds.Add(-1);
            }
            // Trim also removes any carriage return left at the end of the row by the split on
            // '\n'.
            string nameKey = info[53].Trim();

            EnemyTable.EnemyList newEnemy = new EnemyTable.EnemyList
            {
                m_ID = id,
                name = name,
                memo = memo,
                m_role = role,
                m_Skills = skillIdList,
                Exp = exp,
                FallenG = gold,
                ElementFallenRateDictionary = attributePrcent,
                spriteID = spriteId,
                summonIds = summonIds,
                nameKey = nameKey
            };
            // The parameters and both resistance lists are applied after construction, written
            // into the new enemy's fields.
            newEnemy.SetParameter(infoList);
            EnemyTable.SetAttributeResistance(attributeResistance, ref newEnemy.m_Attribute_Resistance);
            EnemyTable.SetEffectStatusResistance(statusResistance, ref newEnemy.m_Effect_Status_Resistance);

            enemyDic.Add(id, newEnemy);
        }
        return enemyDic;
    }

    public List<EnemyTable.EnemyList> GetEnemyDictionary()
    {
        return enemyDictionary.Values.ToList();
    }

    public bool IsEnemyExist(int id)
    {
        if (enemyDictionary.ContainsKey(id))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Ids of 1000 or more, such as 1026, go to the ikusei table; lower ids, such as 12, go to the
    /// normal table. Either path logs and returns null for an unknown id.
    /// </summary>
    public EnemyTable.EnemyList GetEnemyByAnyID(int id)
    {
        if (id >= 1000)
        {
            return GetIkuseienemyByID(id);
        }
        else
        {
            return GetEnemyByID(id);
        }
    }

    /// <summary>
    /// Logs and returns null when the id is absent. IsEnemyExist checks the same dictionary without
    /// logging.
    /// </summary>
    public EnemyTable.EnemyList GetEnemyByID(int id)
    {
        if (enemyDictionary.ContainsKey(id))
        {
            return enemyDictionary[id];
        }
        else
        {
            Debug.Log("知らない育成敵人：" + id.ToString());
        }
        return null;
    }
    /// <summary>
    /// Row 0 is a header. Each later row gives the key, the in-game and out-game monster ids (empty
    /// becomes -1), the name and the probability (empty becomes 0). The probability parses with
    /// en-US culture, so a decimal point reads the same under any device locale. A repeated key
    /// keeps the first row and logs an error with the row index.
    /// </summary>
    public Dictionary<int, EnemyTable.SummonList> SetUpSummonData(string data)
    {
        CultureInfo usCulture = CultureInfo.CreateSpecificCulture("en-US");
        string[] lineInfo = data.Split('\n');
        Dictionary<int, EnemyTable.SummonList> summonDics = new Dictionary<int, EnemyTable.SummonList>();
        for (int i = 1; i < lineInfo.Length; ++i)
        {
            var parseData = lineInfo[i].Split(',');
            var key = int.Parse(parseData[0]);
            if (!summonDics.ContainsKey(key))
            {

                summonDics.Add(key, new EnemyTable.SummonList()
                {
                    Id = key,
                    InGame_MonsterId = parseData[1].Length > 0 ? int.Parse(parseData[1]) : -1,
                    OutGame_MonsterId = parseData[2].Length > 0 ? int.Parse(parseData[2]) : -1,
                    monster_name = parseData[3],
                    probability = parseData[4].Length > 0 ? float.Parse(parseData[4], usCulture) : 0
                });
            }
            else
            {
                UnityEngine.Debug.LogError("SAME KEY AT SummonData Key:" + i + " Monster Nanme:" + parseData[3]);
            }
        }
        return summonDics;
    }
    /// <summary>
    /// Row 0 is a header. Enemy ids are read from columns 4, 6 and 8, skipping empty cells, so
    /// PickEnemyList holds zero to three ids. GroupId defaults to 0 when column 9 is empty, and the
    /// scene name from column 10 is trimmed. A repeated key keeps the first row and logs.
    /// </summary>
    public Dictionary<int, EnemyTable.BattleTable> SetUpBattleTableData(string data)
    {
        string[] lineInfo = data.Split('\n');
        Dictionary<int, EnemyTable.BattleTable> battleTables = new Dictionary<int, EnemyTable.BattleTable>();
        for (int i = 1; i < lineInfo.Length; ++i)
        {
            var parseData = lineInfo[i].Split(',');
            var key = int.Parse(parseData[0]);
            if (!battleTables.ContainsKey(key))
            {
                var list = new List<int>();
                for (int j = 4; j < 9; j = j + 2)
                {
                    if (parseData[j].Length > 0)
                    {
                        list.Add(int.Parse(parseData[j]));
                    }

                }

                battleTables.Add(key, new EnemyTable.BattleTable()
                {
                    Id = key,
                    MasuName = parseData[1],
                    Type = parseData[2],
                    PickEnemyList = list,
                    GroupId = parseData[9].Length > 0 ? int.Parse(parseData[9]) : 0,
                    BattleScene = parseData[10].Trim()

                });
            }
            else
            {
                UnityEngine.Debug.LogError("SAME KEY AT SummonData Key:" + i + " Monster Nanme:" + parseData[3]);
            }
        }
        return battleTables;
    }

    public List<EnemyTable.EnemyList> GetIkuseiEnemyLists()
    {
        return ikuseiEnemyDictionary.Values.ToList();
    }

    /// <summary>
    /// With checkNormalEnemy, a miss in the ikusei table falls back to GetEnemyByID, which logs its
    /// own message. Without it, a miss logs and returns null.
    /// </summary>
    public EnemyTable.EnemyList GetIkuseienemyByID(int id, bool checkNormalEnemy = false)
    {
        if (ikuseiEnemyDictionary.ContainsKey(id))
        {
            return ikuseiEnemyDictionary[id];
        }
        if (checkNormalEnemy)
        {
            return GetEnemyByID(id);
        }
        Debug.Log("知らない育成敵人：" + id.ToString());
        return null;
    }
    /// <summary>
    /// Returns IKUSEI_ENEMY_ROLE_UNKNOWN when the text is not an integer. A numeric value is cast
    /// without checking that the enum defines it.
    /// </summary>
    private EnemyRole TransToGetEnemyRole(string info)
    {
        int result = 0;
        if (int.TryParse(info, out result))
        {
            return (EnemyRole)result;
        }
        return EnemyRole.IKUSEI_ENEMY_ROLE_UNKNOWN;
    }
    /// <summary>
    /// Reads cells startIndex, startIndex+offset and so on while the step stays below count, so
    /// (13, info, 1, 4) reads cells 13 to 16. An empty or non-numeric cell throws.
    /// </summary>
    public List<float> GetFloatSeriesInfo(int startIndex, string[] lineInfo, int offset, int count)
    {
        CultureInfo usCulture = CultureInfo.CreateSpecificCulture("en-US");
        List<float> floatList = new List<float>();
        for (int i = 0; i < count; i += offset)
        {
            floatList.Add(float.Parse(lineInfo[startIndex + i], usCulture));
        }
        return floatList;
    }
    /// <summary>
    /// Walks the same stepped cells, so (25, info, 2, 8) reads cells 25, 27, 29 and 31. It stops at
    /// the first empty cell and ignores any cells after that gap. Enum.Parse accepts a member name
    /// or a numeric string and throws on anything else.
    /// </summary>
    public List<T> GetEnumSeriesInfo<T>(int startIndex, string[] lineInfo, int offset, int count)
    {
        List<T> enumList = new List<T>();
        for (int i = 0; i < count; i += offset)
        {
            int index = startIndex + i;
            if (lineInfo[index] == "") return enumList;
            T enumId = (T)System.Enum.Parse(typeof(T), lineInfo[index]);
            enumList.Add(enumId);
        }
        return enumList;
    }
}
