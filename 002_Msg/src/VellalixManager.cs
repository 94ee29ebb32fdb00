/*
 * Keeps the in-memory progress of Vellalix goals, grouped by goal ID / 1000, and turns goals that
 * reach their target into pending rewards. VellalixManager is a lazily created singleton that
 * loads stored progress, the goal list and a kill record from DraVellalixDataManager.
 * AddVellalixProgress raises a group's progress both in the dictionary and in every goal of that
 * group, and GetNewVellalixRewards hands out pending rewards. The nested IkuseiVellalixRecoder
 * collects counters, one-shot flags and sets of obtained IDs, and serialises them to a three-line
 * string. Its CheckIkuseiVellalix raises the manager's progress up to what it recorded, then saves
 * the progress file.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;


public class VellalixManager
{
    /// <summary>
    /// Backing field for Instance; it stays null until the first access creates the object.
    /// </summary>
    private static VellalixManager _instance;

    /// <summary>
    /// Maps a group number (goal ID / 1000) to that group's accumulated progress. A missing key
    /// means the group has no progress yet.
    /// </summary>
    public Dictionary<int, int> VellalixProgressDictionary { get; private set; }
    public List<VellalixData> VellalixList { get; private set; }
    /// <summary>
    /// IDs taken from the recorder's group 104 list; UpdateKilledMonokemono merges new ones in.
    /// </summary>
    public List<int> KilledMonokemono { get; private set; }
    public List<VellalixLaplacianSystem.StateValueTable> StateValue { get; private set; } = new List<VellalixLaplacianSystem.StateValueTable>();

    /// <summary>
    /// The old distributed save files; this version writes none.
    /// </summary>
    public static readonly string[] RootKeys = new string[0];

    public static VellalixManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new VellalixManager();
            }

            return _instance;
        }
    }

    /// <summary>
    /// The first access to Instance loads the progress, goal list and kill record from
    /// DraVellalixDataManager.
    /// </summary>
    VellalixManager()
    {
        InitVellalixData();
    }

    /// <summary>
    /// The order matters: the progress dictionary must be loaded before CreateAccurateVellalixList
    /// runs, because that method reads it. Calling this again replaces all three collections with
    /// fresh results from DraVellalixDataManager.
    /// </summary>
    public void InitVellalixData()
    {
        VellalixProgressDictionary = DraVellalixDataManager.Instance.GetVellalixProgressRecord();
        VellalixList = CreateAccurateVellalixList();
        KilledMonokemono = DraVellalixDataManager.Instance.GetMonokemonoRecord();
    }

    /// <summary>
    /// A group with no entry reports 0 instead of throwing.
    /// </summary>
    public int GetVellalixProgress(int vellalixType)
    {
        if (VellalixProgressDictionary.ContainsKey(vellalixType))
        {
            return VellalixProgressDictionary[vellalixType];            
        }
        return 0;
    }

    /// <summary>
    /// Goals share progress by group, so IDs 21003 and 21005 both take group 21's value. Goals
    /// already claimed come back unlocked with RewardBeenGetted set. Any other goal becomes new and
    /// unlocked only when its progress exactly equals its target.
    /// </summary>
    List<VellalixData> CreateAccurateVellalixList()
    {
        List<int> gottedIDList = DraVellalixDataManager.Instance.GetGottedIDList();
        List<VellalixData> vellalixList = DraVellalixDataManager.Instance.GetAllVellalixData();
        foreach (VellalixData vellalixData in vellalixList)
        {
            int idGroup = vellalixData.ID / 1000;
            if (VellalixProgressDictionary.ContainsKey(idGroup))
            {
                vellalixData.SetUpNowProgress(VellalixProgressDictionary[idGroup]);
            }

            if (gottedIDList.Contains(vellalixData.ID))
            {
                vellalixData.RewardBeenGetted = true;
                vellalixData.IsUnLocked = true;
            }
            else
            {
                // Damage goals use a target of 1, whatever GoalProgress holds.
                int goalProgress = vellalixData.IsDamageVellalix ? 1 : vellalixData.GoalProgress;
                if (vellalixData.NowProgress == goalProgress)
                {
                    vellalixData.IsNew = true;
                    vellalixData.IsUnLocked = true;
                }
            }
        }

        return vellalixList;
    }

    /// <summary>
    /// index is a group number, not a goal ID. Every goal in the group and the dictionary entry get
    /// the same increment, so the two stay in step. The file is written only when save is true, so
    /// a caller making several calls can save once at the end.
    /// </summary>
    public void AddVellalixProgress(int index, int increasingValue, bool save = false)
    {
        foreach (VellalixData data in VellalixList)
        {
            int groupIndex = data.ID / 1000;
            if (groupIndex == index)
            {
                data.IncreaseNowProgress(increasingValue);
            }
        }

        // A group seen for the first time starts at increasingValue, which matches adding it to an
        // implied 0.
        if (!VellalixProgressDictionary.ContainsKey(index))
        {
            VellalixProgressDictionary.Add(index,increasingValue);   
        }
        else
        {
            VellalixProgressDictionary[index] += increasingValue;
        }
        
        Debug.Log($"Vellalix Data : {index} increasing {increasingValue}");

        if (save)
        {
            DraVellalixDataManager.Instance.UpdateVellalixProgressFile();
        }
    }

    public bool HavingNewReward()
    {
        // True as soon as at least one goal has IsNew set.
        return VellalixList.Where(i => i.IsNew).Count() > 0;
    }

    /// <summary>
    /// Each goal whose reward is collected here is passed to CancelNew right after its reward is
    /// taken.
    /// </summary>
    public List<RewardStruct> GetNewVellalixRewards()
    {
        List<RewardStruct> returnRewardStructs = new List<RewardStruct>();
        foreach (VellalixData vellalixData in VellalixList)
        {
            if (vellalixData.IsNew)
            {
                returnRewardStructs.Add(vellalixData.GetReward());
                vellalixData.CancelNew();
            }
        }

        return returnRewardStructs;
    }

    public void UpdateKilledMonokemono()
    {
        // Key 104 always exists: the recorder's constructor creates it, and LoadSaveData only
        // assigns keys and never removes them.
        List<int> ori = MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.getItemTypeVellalix[104];
        foreach (int i in ori)
        {
            // The Contains check keeps the kill record free of duplicates.
            if(!KilledMonokemono.Contains(i))
                KilledMonokemono.Add(i);
        }
    }

    /// <summary>
    /// Holds three kinds of session records keyed by group number: counters, one-shot flags and
    /// sets of distinct obtained IDs.
    /// </summary>
    public class IkuseiVellalixRecoder
    {
        public Dictionary<int, int> progressTypeVellalix { get; private set; }
        public Dictionary<int, bool> noneDoTypeVellalix { get; private set; }
        public Dictionary<int, List<int>> getItemTypeVellalix { get; private set; }

        public IkuseiVellalixRecoder()
        {
            // Counters start at 0. AddVellalixRecode adds to them.
            this.progressTypeVellalix = new Dictionary<int, int>()
            {
                // 100位がUsamiGroup.idに対応している 他はUsamiDataとの対応
                { 20, 0 }, // 生み分け
                { 21, 0 }, // 1000万円
                { 23, 0 }, // ジャスト
                { 24, 0 }, // カフェイン
                { 25, 0 }, // ごみ箱映え
                { 26, 0 }, // グッズ映え
                { 27, 0 }, // 投票券
            };
            // One-shot flags start true. AddVellalixRecode sets one to false, and a flag never
            // turns true again except through LoadSaveData.
            this.noneDoTypeVellalix = new Dictionary<int, bool>()
            {
                { 18, true },
                { 17, true },
                { 19, true }, // エンディング
                { 22, true }, // 倒す
            };
            // Each list holds distinct IDs, kept unique by AddGetTypeVellalixRecode.
            this.getItemTypeVellalix = new Dictionary<int, List<int>>()
            {
                { 8, new List<int>() }, // アイテムカウント
                { 16, new List<int>() }, // 加工アイテムカウント
                { 103, new List<int>() }, // ジンキ
                { 104, new List<int>() }, // モノケモノ
            };
        }

        /// <summary>
        /// A counter key adds increasingValue (default 1). A flag key is cleared whatever
        /// increasingValue is. Any other group is only logged and changes nothing.
        /// </summary>
        public void AddVellalixRecode(int idGroup, int increasingValue = 1)
        {
            if (this.progressTypeVellalix.ContainsKey(idGroup))
            {
                int tmp = this.progressTypeVellalix[idGroup] + increasingValue;
                this.progressTypeVellalix[idGroup] = tmp;
                return;
            }
            else if (this.noneDoTypeVellalix.ContainsKey(idGroup))
            {
                this.noneDoTypeVellalix[idGroup] = false;
                return;
            }
            Debug.Log($"知らないウサミフラワー : {idGroup}");
        }

        public void AddGetTypeVellalixRecode(int idGroup, int type)
        {
            // For group 16 the ID goes through its languageKey and back, so items that share a
            // languageKey are stored under the one m_ID the lookup returns.
            if (idGroup == 16)
            {
                string languageKey = IkuseiEquipmenetDataManager.Instance.GetEquipmenetById(type).languageKey;
                type = IkuseiEquipmenetDataManager.Instance.GetEquipmenetByLanguageKey(languageKey).m_ID;
            }
            
            if (this.getItemTypeVellalix.ContainsKey(idGroup))
            {
                if (!this.getItemTypeVellalix[idGroup].Contains(type))
                {
                    this.getItemTypeVellalix[idGroup].Add(type);
                }

                // Recording an item in group 8 or 16 also clears flag 18 or 17. This happens even
                // when the ID was already in the list.
                switch (idGroup)
                {
                    case 8:
                        this.AddVellalixRecode(18);
                        break;
                    case 16:
                        this.AddVellalixRecode(17);
                        break;
                }
                
                
                return;
            }
            Debug.Log($"知らないウサミフラワー : {idGroup}");
        }

        /// <summary>
        /// Stored progress is only ever raised toward the recorded values, never lowered. Calling
        /// this more than once with the same records adds nothing the second time.
        /// </summary>
        public void CheckIkuseiVellalix(bool checkEndGameVellalix = false)
        {
            int valueAdding = 0;
            // 一回しかできないやつだけは一度だけ判定してもらう
            if (checkEndGameVellalix)
            {
                // もし値があるならプログレスを足して、値がないならプログレスを作る
                foreach (KeyValuePair<int, int> pair in progressTypeVellalix)
                {
                    valueAdding = 0;
                    if (!VellalixManager.Instance.VellalixProgressDictionary.ContainsKey(pair.Key))
                    {
                        // With no stored entry the whole recorded count is added. For example, a
                        // counter of 5 with stored 3 adds 2, making 5; with stored 7 it adds 0.
                        valueAdding = pair.Value;
                    }
                    else if(VellalixManager.Instance.VellalixProgressDictionary[pair.Key] < pair.Value)
                    {
                        valueAdding = pair.Value - VellalixManager.Instance.VellalixProgressDictionary[pair.Key];
                    }

                    // This is called even when valueAdding is 0. An existing entry then gains
                    // nothing, and a missing entry is created with the recorded value.
                    VellalixManager.Instance.AddVellalixProgress(pair.Key, valueAdding);
                }
                
                foreach (KeyValuePair<int, bool> pair in noneDoTypeVellalix)
                {
                    // A flag still true means AddVellalixRecode never cleared it this session. Such
                    // goals get progress 1, but only when their group has no stored progress yet.
                    if (pair.Value)
                    {
                        if (!VellalixManager.Instance.VellalixProgressDictionary.ContainsKey(pair.Key))
                        {
                            VellalixManager.Instance.AddVellalixProgress(pair.Key,1);
                        }
                    }
                }
            }
            
            // ElementAt walks the dictionary by position. The loop body never changes
            // getItemTypeVellalix, so the positions stay valid.
            for (int i = 0; i < getItemTypeVellalix.Count; i++)
            {
                valueAdding = 0;
                KeyValuePair<int, List<int>> pair = getItemTypeVellalix.ElementAt(i);
                List<int> allMatchData = new List<int>();
                switch (pair.Key)
                {
                    case 8: //  アイテム数
                        // The eligible item IDs are 0 to 42 inclusive.
                        for (int j = 0; j < 43; j++)
                        {
                            allMatchData.Add(j);
                        }
                        break;
                    case 103:
                        // ジンキ
                        // プレイヤーが使える分だけ数える
                        List<IkuseiEquipmentList.EquipmenetList> equipmenetJinkiLists = IkuseiEquipmenetDataManager.Instance.GetEquipmenetLists()
                            .Where(k => k.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_JINKI)
                            .ToList();
                        for (int j = 0; j < equipmenetJinkiLists.Count; j++)
                        {
                            allMatchData.Add(equipmenetJinkiLists[j].m_ID);
                        }
                        break;
                    case 104:
                        // 5体分
                        allMatchData = new List<int>()
                        {
                            3,
                            7,
                            11,
                            15,
                            19,
                        };
                        break;
                    case 16: // 同じ物を除外した加工アイテム
                        // プレイヤーが使える分だけ数える
                        List<IkuseiEquipmentList.EquipmenetList> equipmenetKakouLists = IkuseiEquipmenetDataManager.Instance
                            .GetEquipmentListWithoutSameItem()
                            .Where(k => k.EquipmentType != DraIkuseiEnums.EquipmentType.Equipment_TYPE_NONE && k.EquipmentType != DraIkuseiEnums.EquipmentType.Equipment_TYPE_JINKI)
                            .ToList();
                        for (int j = 0; j < equipmenetKakouLists.Count; j++)
                        {
                            allMatchData.Add(equipmenetKakouLists[j].m_ID);
                        }
                        break;
                }
                
                
                // Only the four keys with a case above build a non-empty set. Any other key, which
                // could only come from LoadSaveData, is skipped.
                if (allMatchData.Count > 0)
                {
                    // Intersect counts each eligible ID once and ignores IDs outside the set. For
                    // example, a group 8 list of {5, 50} matches only {5}, giving a count of 1.
                    List<int> matchLists = pair.Value.Intersect(allMatchData).ToList();  
                    
                    // 対象を記録したDictionaryにキーがないなら作る
                    if (!VellalixManager.Instance.VellalixProgressDictionary.ContainsKey(pair.Key))
                    {
                        valueAdding = matchLists.Count();
                    }
                    else if(matchLists.Count() > VellalixManager.Instance.VellalixProgressDictionary[pair.Key])
                    {
                        valueAdding = matchLists.Count() - VellalixManager.Instance.VellalixProgressDictionary[pair.Key];
                    }
                    VellalixManager.Instance.AddVellalixProgress(pair.Key, valueAdding);
                }
            }
            
            // One save covers every increment made above.
            DraVellalixDataManager.Instance.UpdateVellalixProgressFile();
        }

        /// <summary>
        /// プレイヤーの記録をセーブファイル用に変換します
        /// </summary>
        /// <returns>セーブファイル用に変換された変数のstring</returns>
        public string CreateSaveData()
        {
            // This produces three lines. Line one holds counters such as "20|0;21|0;", line two
            // holds flags such as "18|True;", and line three holds lists such as "8|1,2,;104|;".
            string tmp = "";
            
            foreach (KeyValuePair<int,int> pair in progressTypeVellalix)
            {
                tmp += $"{pair.Key}|{pair.Value};";
            }
            tmp += "\n";
            
            foreach (KeyValuePair<int,bool> pair in noneDoTypeVellalix)
            {
                // bool formats as True or False, which bool.Parse in LoadSaveData reads back.
                tmp += $"{pair.Key}|{pair.Value};";
            }
            
            tmp += "\n";
            foreach (KeyValuePair<int,List<int>> pair in getItemTypeVellalix)
            {
                tmp += $"{pair.Key}|";
                foreach (int i in pair.Value)
                {
                    // Every ID is followed by a comma, so an empty list is written as just
                    // "key|;".
                    tmp += $"{i},";
                }

                tmp += ";";
            }
            
            return tmp;
        }

        /// <summary>
        /// セーブファイルから変換された変数をプレイヤーの記録に読み込みます
        /// </summary>
        public void LoadSaveData(string oriData)
        {
            // An empty string leaves the constructor defaults in place.
            if(oriData == "")
                return;
            
            // This expects the three-line layout that CreateSaveData writes. Values are assigned
            // by key, so keys missing from the string keep their defaults.
            string[] lines = oriData.Split('\n');
            
            string progressData = lines[0];
            string noneDoData   = lines[1];
            string getData      = lines[2];
            
            string[] progressLines = progressData.Split(';');
            string[] noneDoLines   = noneDoData.Split(';');
            string[] getLines      = getData.Split(';');

            for (int i = 0; i < progressLines.Length; i++)
            {
                // The final ';' on each line leaves an empty last piece, which is skipped here.
                if(progressLines[i] == "")
                    continue;
                
                string[] tmp = progressLines[i].Split('|');
                progressTypeVellalix[int.Parse(tmp[0])] = int.Parse(tmp[1]);
            }

            for (int i = 0; i < noneDoLines.Length; i++)
            {
                if(noneDoLines[i] == "")
                    continue;
                
                string[] tmp = noneDoLines[i].Split('|');
                noneDoTypeVellalix[int.Parse(tmp[0])] = bool.Parse(tmp[1]);
            }

            for (int i = 0; i < getLines.Length; i++)
            {
                if(getLines[i] == "")
                    continue;
                
                string[] tmp = getLines[i].Split('|');
                string[] tmp2 = tmp[1].Split(',');
                
                List<int> tmp3 = new List<int>();
                for (int j = 0; j < tmp2.Length; j++)
                {
                    // The trailing comma leaves an empty last piece, which is skipped here.
                    if(tmp2[j] == "")
                        continue;
                    tmp3.Add(int.Parse(tmp2[j]));
                }
                
                // The loaded list replaces the existing list for that key instead of merging with
                // it.
                getItemTypeVellalix[int.Parse(tmp[0])] = tmp3;
            }
        }
    }
}
