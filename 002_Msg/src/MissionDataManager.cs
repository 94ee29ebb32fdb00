using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using static MissionTable;
using static EnemyTable;

/// <summary>
/// 各ステージ情報管理
/// </summary>
public class MissionDataManager : DataConvertBase<MissionDataManager>
{
    /// <summary>
    ///　ログ出力設定
    /// </summary>
    public bool useLog;
    //mission dic
    private Dictionary<int, MissionList> MissionDictionary = new Dictionary<int, MissionList>();
    //tab dic
    private Dictionary<int, LevelTabList> LevelTabDictionary = new Dictionary<int, LevelTabList>();
    //level group dic
    private Dictionary<int, LevelGroupNameList> LevelGroupNameDictionary = new Dictionary<int, LevelGroupNameList>();
    //battle name dic
    private Dictionary<int, BattleNameList> BattleNameDictionary = new Dictionary<int, BattleNameList>();
    public int MaxHierarchyID { private set; get; } = 1;
    //battle data dic
    private Dictionary<int, BattleDataList> BattleDataDictionary = new Dictionary<int, BattleDataList>();
    //育成mission dic
    private Dictionary<string, IkuseiMissionDataList> IkuseiMissionDataDictionary = new Dictionary<string, IkuseiMissionDataList>();
    protected const string dataLink = "YOUR_SPREADSHEET_ID";

    /// <summary>
    /// 進捗 添索引 => データを階層別で読み込む
    /// </summary>
    public int downloadIndex;

	public override IEnumerator LoadData()
	{
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
	}

	public override void DataProcess(string data)
	{
        string[] rows = data.Split(new string[] { DataDownloader.DetachString }, System.StringSplitOptions.None);

        for (int i = 0; i < rows.Length; i++, downloadIndex++)
        {
            switch (downloadIndex)
            {
                case 0:
                    setUpMissionData(rows[i]);
                    break;
                case 1:
                    setUpTabData(rows[i]);
                    break;
                case 2:
                    setUpLevelGroupData(rows[i]);
                    break;
                case 3:
                    setUpBattleNameData(rows[i]);
                    break;
                case 4:
                    setUpBattleData(rows[i]);
                    break;
                case 5:
                    setIkuseiMissionData(rows[i]);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// MissionData割り当て
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private void setUpMissionData(string data)
	{
        string[] missiondatas = data.Split('\n');
        int mission_type = -1;

        //0行目はタイトル無視
        for (int i = 1; i < missiondatas.Length; i++)
        {
            string[] column = missiondatas[i].Split(',');

            int mission_id = int.Parse(column[0]);
            int.TryParse(column[1], out mission_type);
            int mission_pow = 0;
            int.TryParse(column[3], out mission_pow);
            string mission_description = "";
            mission_description = column[2];
       
            MissionDictionary.Add(mission_id, new MissionList()
            {
                mission_ID = mission_id,
                mission_Type = mission_type,
                mission_Description = mission_description,
                mission_Pow = mission_pow
            });
        }
    }

    private string GetMissionDescription(string oriDesc, int mission_pow)
    {
        string keyword = "<mission_pow>";
        if (!oriDesc.Contains(keyword))
        {
            return oriDesc;
        }

        return oriDesc.Replace(keyword, mission_pow.ToString());
    }

    /// <summary>
    /// MissionDictionaryを渡す
    /// </summary>
    /// <returns>Value(MissionList) → 番号順に返す</returns>
    public List<MissionList> GetMissionDictionary()
    {
        return MissionDictionary.Values.ToList();
    }

    public MissionList GetMissionByID(int id)
    {
        return MissionDictionary[id];
    }

    /// <summary>
    /// TabData割り当て
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private void setUpTabData(string data)
    {
        string[] tabdatas = data.Split('\n');

        //0行目はタイトル無視
        for (int i = 1; i < tabdatas.Length; i++)
        {
            string[] column = tabdatas[i].Split(',');

            int tab_id = int.Parse(column[0]);
            string tab_name = column[1];

            LevelTabDictionary.Add(tab_id, new LevelTabList()
            {
                tab_Id = tab_id,
                tab_Name = tab_name
            });
        }
    }

    public List<LevelTabList> GetLevelTabLists()
    {
        return LevelTabDictionary.Values.ToList();
    }

    /// <summary>
    /// 特定のタブ情報を取得する
    /// </summary>
    /// <param name="TabID"></param>
    /// <returns></returns>
    public LevelTabList GetLevelTab(int TabID)
    {
        return LevelTabDictionary[TabID];
    }

    /// <summary>
    /// LevelGroupData割り当て
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private void setUpLevelGroupData(string data)
    {
        string[] hierarchiedatas = data.Split('\n');

        string towerName = "";

        //0行目はタイトル無視
        for (int i = 1; i < hierarchiedatas.Length; i++)
        {
            string[] column = hierarchiedatas[i].Split(',');

            int hierarchy_group_id = int.Parse(column[0]);

            int tab_id = int.Parse(column[1]);
            if (column[3] != "")
            {
                towerName = column[3];
            }
            int start_level = int.Parse(column[4]);
            string hierarchy_group_name = column[2];
            LevelGroupNameDictionary.Add(hierarchy_group_id, new LevelGroupNameList()
            {
                hierarchy_Group_Id = hierarchy_group_id,
                tab_Id = tab_id,
                hierarchy_Group_Name = hierarchy_group_name,
                tower_Name = towerName,
                start_Level = start_level
            });
        }
    }

    /// <summary>
    /// LevelGroupNameDictionaryを渡す
    /// </summary>
    /// <returns></returns>
    public List<LevelGroupNameList> GetLevelGroupNameList()
    {
        return LevelGroupNameDictionary.Values.ToList();
    }

    /// <summary>
    /// 階層グループ番号からグループデータを取得する
    /// </summary>
    /// <param name="hierarchy_group_id"></param>
    /// <returns></returns>
    public LevelGroupNameList GetLevelGroupNameData(int hierarchy_group_id)
    {
        if (LevelGroupNameDictionary.ContainsKey(hierarchy_group_id))
        {
            return LevelGroupNameDictionary[hierarchy_group_id];
        }
        return null;
    }

    /// <summary>
    /// BattleNameData割り当て
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private void setUpBattleNameData(string data)
    {
        string[] hierarchiedatas = data.Split('\n');

        //0行目はタイトル無視
        for (int i = 1; i < hierarchiedatas.Length; i++)
        {
            string[] column = hierarchiedatas[i].Split(',');

            int hierarchy_id = int.Parse(column[0]);

            List<MissionList> MissionLists = new List<MissionList>();
            List<int> monsterIcons = new List<int>();
            for (int j = 4; j < 7; j++)
            {
                int mission_id = 0;
                if (!int.TryParse(column[j], out mission_id))
                {
                    int index = UnityEngine.Random.Range(0, MissionDictionary.Count);
                    mission_id = MissionDictionary.Keys.ToList()[index];
                }
                MissionLists.Add(MissionDictionary[mission_id]);
            }

            string[] trimeIcon = column[7].Split('/');
            for (int j = 0; j < trimeIcon.Length; j++)
            {
                int icon_id = 0;
                if (int.TryParse(trimeIcon[j], out icon_id))
                {
                    monsterIcons.Add(icon_id);
                }
            }
            CoinType coinType;
            try
            {
                coinType = DataConvertBase<DraVellalixDataManager>.Instance.ChangeToCoinType(int.Parse(column[8]));
            }
            catch (Exception)
            {
                coinType = DataConvertBase<DraVellalixDataManager>.Instance.ChangeToCoinType(UnityEngine.Random.Range(1, 4));
            }
            int medalNum;
            try
            {
                medalNum = int.Parse(column[9]);
            }
            catch (Exception)
            {
                medalNum = UnityEngine.Random.Range(1, 11);
            }
            BattleNameDictionary.Add(hierarchy_id, new BattleNameList()
            {
                hierarchy_ID = hierarchy_id,
                hierarchy_Group_Id = int.Parse(column[1]),
                battle_Name = column[3],
                missionList = MissionLists,
                monsterIcon = monsterIcons,
                coinType= coinType,
                medalNum = medalNum
            });

            if(hierarchy_id > MaxHierarchyID)
                MaxHierarchyID = hierarchy_id;
        }
    }
    /// <summary>
    /// BattleNameDictionaryを渡す
    /// </summary>
    /// <returns>Value(BattleNameList) → 番号順に返す</returns>
    public List<BattleNameList> GetBattleNameDictionary()
    {
        for (int i = 0; i < BattleNameDictionary.Values.ToList().Count; i++)
        {
            if (BattleNameDictionary.Values.ToList()[i].monsterIcon.Count == 0)
            {
                int max = 1;
                if (BattleNameDictionary.Values.ToList()[i].hierarchy_Group_Id < 41)
                    max = 3;
                for (int j = 0; j < max; j++)
                {
                    int index = UnityEngine.Random.Range(0, DataConvertBase<EnemyDataManager>.Instance.GetEnemyDictionary().Count);
                    BattleNameDictionary.Values.ToList()[i].monsterIcon.Add(DataConvertBase<EnemyDataManager>.Instance.GetEnemyDictionary()[index].spriteID);
                }
            }
        }
        return BattleNameDictionary.Values.ToList();
    }

    /// <summary>
    /// 階層ナンバーから名前階層データを割り出す
    /// </summary>
    /// <param name="hierarchy_id"></param>
    /// <returns></returns>
    public BattleNameList GetBattleNameList(int hierarchy_id)
    {
        if (BattleNameDictionary.ContainsKey(hierarchy_id))
        {
            return BattleNameDictionary[hierarchy_id];
        }

        Debug.Log("知らない階層データ hierarchy id :" + hierarchy_id);
        return null;
    }

    /// <summary>
    /// BattleData割り当て
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    private void setUpBattleData(string data)
    {
        string[] battledatas = data.Split('\n');

        //0行目はタイトル無視
        for (int i = 1; i < battledatas.Length; i++)
        {
            string[] column = battledatas[i].Split(',');

            List<int> enemyLists = new List<int>();
            for (int j = 4; j < 9; j+=2)
            {
                enemyLists.Add(int.Parse(column[j]));
            }
            string background_Name = "";
            if(column[10] == "")
            {
                background_Name = "battle_bg_000";
            }
            else
            {
                background_Name = column[10].Trim();
            }

            BattleDataDictionary.Add(int.Parse(column[0]), new BattleDataList()
            {
                normal_battle_ID = int.Parse(column[0]),
                hierarchy_ID = int.Parse(column[1]),
                wave = int.Parse(column[2]),
                battle_Type = int.Parse(column[3]),
                enemyList = enemyLists,
                background_Name = background_Name,
            });
        }
    }
    /// <summary>
    /// BattleDataDictionaryを渡す
    /// </summary>
    /// <returns></returns>
    public List<BattleDataList> GetBattleDataList()
    {
        return BattleDataDictionary.Values.ToList();
    }
    public Dictionary<int, List<EnemyList>> GetBattleEnemyListByHierarchyID(int hierarchyID)
	{
        Dictionary<int, List<EnemyList>> dic = new Dictionary<int, List<EnemyList>>();

        foreach (var item in BattleDataDictionary)
        {
            if (item.Key / 100 == hierarchyID)
            {
                int wave = item.Value.wave;
                List<EnemyList> enemyList = new List<EnemyList>();
                for (int j = 0; j < item.Value.enemyList.Count; j++)
                {
                    if(DataConvertBase<EnemyDataManager>.Instance.IsEnemyExist(item.Value.enemyList[j]))
                    {
                        enemyList.Add(DataConvertBase<EnemyDataManager>.Instance.GetEnemyByID(item.Value.enemyList[j]));
                    }
                }
                dic.Add(wave, enemyList);
            }
        }
        if(dic.Count > 0)
		{
            return dic;
        }

        for (int i = 0; i < 3; i++)
        {
            int new_Battle_id = (hierarchyID * 100) + (i + 1);
            List<int> enemyList = new List<int>();
            for (int j = 0; j < 3; j++)
            {
                int index = UnityEngine.Random.Range(0, DataConvertBase<EnemyDataManager>.Instance.GetEnemyDictionary().Count);
                enemyList.Add(DataConvertBase<EnemyDataManager>.Instance.GetEnemyDictionary()[index].m_ID);
            }

            BattleDataList tmp_BattleDataList = new BattleDataList()
            {
                normal_battle_ID = new_Battle_id,
                hierarchy_ID = hierarchyID,
                wave = (i + 1),
                battle_Type = 0,
                enemyList = enemyList,
                background_Name = ""
            };

            BattleDataDictionary.Add(new_Battle_id, tmp_BattleDataList);

            List<EnemyList> enemyLists = new List<EnemyList>();
            for (int j = 0; j < enemyList.Count; j++)
            {
                enemyLists.Add(DataConvertBase<EnemyDataManager>.Instance.GetEnemyByID(enemyList[j]));
            }
            dic.Add(tmp_BattleDataList.wave, enemyLists);
        }
        return dic;
    }

    public string GetBattleScene(int hierarchyID,int wave = 1)
	{
        int battleID = int.Parse(hierarchyID.ToString() + "0" + wave.ToString());
        if (BattleDataDictionary.ContainsKey(battleID))
        {
            return BattleDataDictionary[battleID].background_Name;
        }
        return "battle_bg_000";
    }

    /// <summary>
    /// 育成ミッションのデータを割り当てる
    /// </summary>
    /// <param name="data"></param>
    private void setIkuseiMissionData(string data)
	{
        string[] ikuseiMissionsData = data.Split('\n');

        for (int i = 1; i < ikuseiMissionsData.Length; i++)
        {
            string[] column = ikuseiMissionsData[i].Split(',');

            if(column[4].Replace("\r","") == "")
			{
                continue;
			}

            int intTmp;
            string stringTmp;

            try
			{
                intTmp = int.Parse(column[0]);
                stringTmp = column[1];
            }
            catch (Exception)
			{
                Debug.Log("line Info");
                foreach (var item in column)
				{
                    Debug.Log(item);
                }

                throw;
			}

            int hap005Num = 0;
            int.TryParse(column[5], out hap005Num);

            IkuseiMissionDataList tmpData = new IkuseiMissionDataList()
            {
                No = int.Parse(column[0]),
                MissionName = column[1],
                MissionID = column[4].Replace("\r", ""),
                Hap005Money = hap005Num,
                NameKey = column[6].Trim()
            };
            IkuseiMissionDataDictionary.Add(tmpData.MissionID, tmpData);
        }
    }
    /// <summary>
    /// 育成ミッションのデータを取る
    /// </summary>
    /// <param name="missionID"></param>
    /// <returns></returns>
    public IkuseiMissionDataList GetIkuseiMissionDataByID(string missionID)
	{
        if (IkuseiMissionDataDictionary.ContainsKey(missionID))
        {
            return IkuseiMissionDataDictionary[missionID];
        }

        UnityEngine.Debug.Log("知らない育成ミッション : " + missionID);
        return null;
    }
    /// <summary>
    /// すべて育成ミッションID
    /// </summary>
    /// <returns></returns>
    public List<string> GetAllIkuseiMissionID()
	{
        return IkuseiMissionDataDictionary.Keys.ToList();
    }
    /// <summary>
    /// 通常ワールドは育成ミッションID
    /// </summary>
    /// <returns></returns>
    public List<string> GetNormalIkuseiMissionID()
	{
        return IkuseiMissionDataDictionary.Values.Where(i => i.No <= 10).Select(i=>i.MissionID).ToList();
    }
    /// <summary>
    /// バクワールド育成メーションID
    /// </summary>
    /// <returns></returns>
    public List<string> GetBugWorldIkuseiMissionID()
	{
        return IkuseiMissionDataDictionary.Values.Where(i => i.No > 10).Select(i => i.MissionID).ToList();
    }

    /// <summary>
    /// 次ミッション
    /// </summary>
    /// <param name="progress"></param>
    /// <returns></returns>
    public IkuseiMissionDataList GetProgressMissionData(int progress)
	{
        foreach (var item in IkuseiMissionDataDictionary.Values)
        {
            if(item.No == progress)
			{
                return item;
			}
        }
        UnityEngine.Debug.Log("未登録ミッション進捗:" + progress);
        return null;
    }
#if UNITY_EDITOR
    [MenuItem("IxrotroEditor/MissionDataManager")]
    public static void CreateMover()
    {
        GameObject obj = new GameObject("dm");
        MissionDataManager ins = obj.GetComponent<MissionDataManager>();
        if (ins == null)
        {
            ins = obj.AddComponent<MissionDataManager>();
        }
    }
#endif
}
