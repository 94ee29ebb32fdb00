/*
 * Builds and indexes the board's tiles from a comma-separated tile table, given as text or as rows
 * keyed by number, which is parsed into convert rows cached under each MasuType name.
 * AddTargetMasuTypeToTarget then gives a GameObject the Masu class derived from its type name, a
 * uId, a material, and entries in the per-island and per-z-column indexes. SetPath links the
 * column-indexed tiles to their neighbours, so it only makes sense after every tile is added.
 * ReplaceMasu swaps a tile's class later and patches each index by uId. The table must be loaded
 * (Awake with local data, or an InitMasuSelecter overload) before tiles are added, and
 * ClearMapData resets uIds and indexes between maps.
 */
using System;
using System.Linq;
using TMPro;
using System.Collections.Generic;
using UnityEngine;
using RSG;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;


public class MasuSelecter : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened selecter is the one returned.
    /// </summary>
    public static MasuSelecter Instance;
    /// <summary>
    /// Next uId for a non-Road tile, counted in placement order; ClearMapData restarts it at 0, so
    /// a uId identifies a tile only within one map load.
    /// </summary>
    private int masuUidCounter = 0;

    /// <summary>
    /// When set, Awake builds the cache from the Inspector's MasuConvertList instead of waiting for
    /// an InitMasuSelecter call.
    /// </summary>
    [Header("Inspectorのパラメータを利用するかどうか")]
    public bool useLocalData;
    /// <summary>
    /// CheckMasuType returns null with an error log until this is set.
    /// </summary>
    [SerializeField]
    private bool isInit = false;

    /// <summary>
    /// One row of the tile table: type, material name, NPC flag, display name and a free value.
    /// </summary>
    [Serializable]
    public class MasuConvertData
    {
        public string Key;
        public MasuType ReturnType;
        public string MaterialName;
        public string MasuName;
        public string Value;
        /// <summary>
        /// Filled in lazily by AddTargetMasuTypeToTarget on the cached copy; Clone carries it
        /// across.
        /// </summary>
        public Type ClassType;
        public bool AllowSetNpc;
        /// <summary>
        /// Copies the row field by field, so cache entries are separate objects from the
        /// MasuConvertList rows and resolving ClassType on a cache entry leaves the list row
        /// untouched.
        /// </summary>
        public MasuConvertData Clone()
        {
            return new MasuConvertData
            {
                Key = this.Key,
                ReturnType = this.ReturnType,
                MaterialName = this.MaterialName,
                MasuName = this.MasuName,
                Value = this.Value,
                ClassType = this.ClassType != null ? this.ClassType : null,
                AllowSetNpc = this.AllowSetNpc,
            };

        }
    }

    public List<Material> MasuMaterials = new List<Material>();
    /// <summary>
    /// Keyed by Material.name; for duplicate names the first material in MasuMaterials wins.
    /// </summary>
    public Dictionary<string, Material> cacheMasuMaterialsDictionary = new Dictionary<string, Material>();

    public List<MasuConvertData> MasuConvertList = new List<MasuConvertData>();
    /// <summary>
    /// Tiles grouped by their exact world z coordinate; SetPath sorts these keys to form columns.
    /// </summary>
    public Dictionary<float, List<Masu>> moveableMasuList = new Dictionary<float, List<Masu>>();
    /// <summary>
    /// Only non-Road tiles are indexed here, under the island their SetIslandID returns.
    /// </summary>
    public Dictionary<DraIkuseiEnums.MainIslands, List<Masu>> allIslandMasuList = new Dictionary<DraIkuseiEnums.MainIslands, List<Masu>>();
    public List<Masu> AllMasuList = new List<Masu>();
    /// <summary>
    /// Keyed by the ReturnType name, not the Key column, and the first row for a type wins.
    /// </summary>
    public Dictionary<string, MasuConvertData> cacheConvertDictionary = new Dictionary<string, MasuConvertData>();

    public void Awake()
    {
        Instance = this;
        SetupMaterialDictionary();

        // Without a DataManager instance the Inspector list is the only table source, so it is
        // used immediately.
        if (useLocalData || DataConvertBase<DataManager>.Instance == null)
        {
            UpdateConvertData();
            isInit = true;
        }
    }

    /// <summary>
    /// Leaves AllMasuList and the convert cache as they are; only the per-map indexes and the uId
    /// counter restart.
    /// </summary>
    public void ClearMapData()
    {
        masuUidCounter = 0;
        moveableMasuList = new Dictionary<float, List<Masu>>();
        allIslandMasuList = new Dictionary<DraIkuseiEnums.MainIslands, List<Masu>>();

    }

    public void InitMasuSelecter(string Data)
    {
        // An empty or one-character string leaves the current table and isInit unchanged.
        if (Data.Length > 1)
        {
            MasuConvertList.Clear();
            string[] datalist = Data.Split('\n');
            int counter = 0;
            foreach (var item in datalist)
            {
                // The first line is a header and is skipped.
                if (counter == 0)
                {
                    counter++;
                }
                else
                {

                    // Each later line needs at least six comma-separated fields (key, type,
                    // material, NPC flag, name, value); for example "k,Ability,MatA,true,Name,3"
                    // gives type Ability, material "MatA" and AllowSetNpc true. Enum.Parse and
                    // bool.Parse throw on values they cannot read.
                    var rowData = item.Split(',');

                    // A row whose type column contains the Unknow name ends parsing, so every row
                    // after it is ignored.
                    if(rowData[1].Contains(MasuType.Unknow.ToString()))
                    {
                        break;
                    }


                    MasuConvertList.Add(new MasuConvertData
                    {
                        Key = rowData[0],
                        ReturnType = (MasuType)Enum.Parse(typeof(MasuType), rowData[1]),
                        MaterialName = rowData[2].Trim(),
                        AllowSetNpc = bool.Parse(rowData[3].Trim()),
                        MasuName = rowData[4].Trim(),
                        Value = rowData[5].Trim(),
                        ClassType = null
                    });
                    counter++;
                }
            }

            // Types already in the cache keep their earlier entry, because the cache is not
            // cleared before being refilled.
            UpdateConvertData();
            isInit = true;
        }
    }

    public void InitMasuSelecter(Dictionary<int,List<string>> Data)
    {
        if (Data == null) return;

        // Needs at least two rows, since row key 0 is treated as the header and skipped.
        if (Data.Values.Count > 1)
        {
            MasuConvertList.Clear();
            foreach (var key in Data.Keys)
            {
                if(key != 0)
                {
                    // Rows are visited in the dictionary's enumeration order, so which rows come
                    // before this Unknow stop depends on that order.
                    if (Data[key][1].Contains(MasuType.Unknow.ToString()))
                    {
                        break;
                    }
                    MasuConvertList.Add(new MasuConvertData
                    {
                        Key = Data[key][0],
                        ReturnType = (MasuType)Enum.Parse(typeof(MasuType), Data[key][1]),
                        MaterialName = Data[key][2].Trim(),
                        AllowSetNpc = bool.Parse(Data[key][3].Trim()),
                        MasuName = Data[key][4].Trim(),
                        Value = Data[key][5].Trim(),
                        ClassType = null
                    });
                }
            }

            UpdateConvertData();
            isInit = true;
        }
    }

    /// <summary>
    /// Returns the cached row for a type, or null when the type has no row.
    /// </summary>
    public MasuConvertData CheckMasuType(MasuType key)
    {
        if(!isInit)
        {
            Debug.LogError("Masu Selecter Need To Init");
            return null;
        }
        if (this.cacheConvertDictionary.ContainsKey(key.ToString()))
            return this.cacheConvertDictionary[key.ToString()];
        else
            return null;
    }

    /// <summary>
    /// Adds a clone of each list row whose type is not cached yet; existing entries are never
    /// overwritten.
    /// </summary>
    public void UpdateConvertData()
    {
        foreach (var convertData in MasuConvertList)
        {
            if (!this.cacheConvertDictionary.ContainsKey(convertData.ReturnType.ToString()))
            {
                this.cacheConvertDictionary.Add(convertData.ReturnType.ToString(), convertData.Clone());
            }
        }
    }

    void SetupMaterialDictionary()
    {
        // When scenes come from asset bundles, each material's shader name is recorded once in the
        // scene loader's collecter and the shader is looked up again by name before the material
        // is cached.
        var isEndLoadAssetbundle = GameSetting.UseSceneAssetbundle;
        foreach (var item in MasuMaterials)
        {
            if (!this.cacheMasuMaterialsDictionary.ContainsKey(item.name))
            {
                if(isEndLoadAssetbundle)
                {
                    if(!MonoSingleton<SceneLoadManager>.Instance.shaderCollecter.Contains(item.shader.name))
                    {
                        MonoSingleton<SceneLoadManager>.Instance.shaderCollecter.Add(item.shader.name);

                    }
                    item.shader = Shader.Find(item.shader.name);
                }
                this.cacheMasuMaterialsDictionary.Add(item.name, item);

            }
        }
    }

    /// <summary>
    /// Adds a row with only Key and type, and no material name; does nothing when the type is
    /// already cached.
    /// </summary>
    public void AddNewConvertData(string key, MasuType returnType)
    {
        if (!this.cacheConvertDictionary.ContainsKey(returnType.ToString()))
        {
            this.cacheConvertDictionary.Add(returnType.ToString(),
                new MasuConvertData
                {
                    Key = key,
                    ReturnType = returnType,
                    ClassType = null
                });
        }
    }

    /// <summary>
    /// keyName must be a MasuType name, because the cache is keyed by type name; an unknown name
    /// only logs a warning.
    /// </summary>
    public void AddMasuTypeByKey(GameObject target, string keyName)
    {
        if (this.cacheConvertDictionary.ContainsKey(keyName))
        {
            AddTargetMasuTypeToTarget(target, keyName);
        }
        else
        {
            Debug.LogWarning("Not Found Target Key Name  ! Input key name =>" + keyName);
        }
    }

    //masuTypeから追加する
    public void AddMasuTypeByKey(GameObject target, MasuType keyName)
    {

        string key = keyName.ToString();
        if (this.cacheConvertDictionary.ContainsKey(key))
        {
            AddTargetMasuTypeToTarget(target, key);
        }
        else
        {
            Debug.LogWarning("Not Found Target Key Name  ! Input key name =>" + keyName.ToString());
        }
    }


    /// <summary>
    /// Reads MasuConvertList rather than the cache, needs no init, and returns the first row of
    /// that type or null.
    /// </summary>
    public MasuConvertData GetMasuDataByMasuType(MasuType keyName)
    {
        return MasuConvertList.Find(item => item.ReturnType == keyName);
    }


    /// <summary>
    /// Rescans the scene on every call; returns the first active tile with that uId, or null.
    /// </summary>
    public Masu GetMasuByuId(int uId)
    {
        GetAllMasuList();
        return AllMasuList.Find(x=>x.uId == uId);
    }

    public List<Masu> GetIslandMasus(DraIkuseiEnums.MainIslands mainIslands)
    {
        // Throws KeyNotFoundException for an island that has no tiles laid.
        return allIslandMasuList[mainIslands];
    }

    public List<Masu> GetMasusByDungeon()
    {
        // Returns the list of the first island in enumeration order, or null when no island is
        // indexed.
        return allIslandMasuList.FirstOrDefault().Value;
    }

    public List<Masu> GetAllShopMasuList()
    {
        GetAllMasuList();

        // Matches types whose name, up to the first underscore, is EquipmentShop, such as
        // EquipmentShop or EquipmentShop_2.
        return AllMasuList.FindAll(x => x.masuType.ToString().Split('_').First() == "EquipmentShop");
    }

    public List<Masu> GetAllMasuList()
    {

        // Clears the old list object before replacing it, so a caller still holding the list
        // returned earlier sees it emptied.
        this.AllMasuList.Clear();

        // Only active objects tagged Masu are taken, and an entry is null for a tagged object
        // without a Masu component.
        this.AllMasuList = GameObject.FindGameObjectsWithTag("Masu").Where(item => item.activeInHierarchy).Select(item => item.GetComponent<Masu>()).ToList();

        return this.AllMasuList;
    }

    /// <summary>
    /// Islands 0 and 1 are always open, and each boss type named in LastUnlockBossMap opens one
    /// more: 10 opens 2, 20 opens 3, 30 opens 4 and 40 opens 5. For example, a map list containing
    /// BattleBoss_10 and BattleBoss_20 gives SHIMA_0, SHIMA_1, SHIMA_2, SHIMA_3.
    /// </summary>
    public List<DraIkuseiEnums.MainIslands> GetUnlockIslands()
    {
        List<MasuType> bossMapList = new List<MasuType>();
        bossMapList.Add(MasuType.BattleBoss_10);
        bossMapList.Add(MasuType.BattleBoss_20);
        bossMapList.Add(MasuType.BattleBoss_30);
        bossMapList.Add(MasuType.BattleBoss_40);
        bossMapList.Add(MasuType.BattleBoss_50);

        List<DraIkuseiEnums.MainIslands> unLockIslands = new List<DraIkuseiEnums.MainIslands>();
        unLockIslands.Add(DraIkuseiEnums.MainIslands.SHIMA_0);
        unLockIslands.Add(DraIkuseiEnums.MainIslands.SHIMA_1);


        foreach (var item in bossMapList)
        {
            if (DRAGameMaster.Instance.LastUnlockBossMap.Contains(item.ToString()))
            {
                // SHIMA_1 is already in the list, so it serves as the "no island" marker;
                // BattleBoss_50 falls to the default case and adds nothing.
                DraIkuseiEnums.MainIslands target = DraIkuseiEnums.MainIslands.SHIMA_1;
                switch (item)
                {
                    case MasuType.BattleBoss_10:
                        target = DraIkuseiEnums.MainIslands.SHIMA_2;
                        break;
                    case MasuType.BattleBoss_20:
                        target = DraIkuseiEnums.MainIslands.SHIMA_3;
                        break;

                    case MasuType.BattleBoss_30:
                        target = DraIkuseiEnums.MainIslands.SHIMA_4;
                        break;
                    case MasuType.BattleBoss_40:
                        target = DraIkuseiEnums.MainIslands.SHIMA_5;
                        break;
                    default:
                        break;

                }
                if (target != DraIkuseiEnums.MainIslands.SHIMA_1)
                {
                    unLockIslands.Add(target);
                }
            }

            
        }
        

        Debug.Log("Unlock Islands = " + string.Join(",", unLockIslands));

        return unLockIslands;
    }

    public List<Masu> GetUnlockIslandMasu()
    {
        // Each unlocked island must have tiles, since GetIslandMasus throws for one that has none.
        var islandList = GetUnlockIslands();

        List<Masu> allMasus = new List<Masu>();

        foreach (var item in islandList)
        {
            allMasus.AddRange(GetIslandMasus(item));
        }

        return allMasus;
    }

    /// <summary>
    /// Rebuilds the list from the island index, so unlike GetAllMasuList it leaves out Road tiles
    /// and includes inactive ones.
    /// </summary>
    public List<Masu> ResetAllMasuList()
    {
        AllMasuList.Clear();
        
        foreach (var item in allIslandMasuList)
        {
            AllMasuList = AllMasuList.Concat(item.Value).ToList();
        }

        return AllMasuList;
    }


    /// <summary>
    /// convertKey must be a cached type name, or the lookup throws. The tile's uId, material and
    /// index entries all depend on the order in which tiles pass through here.
    /// </summary>
    public void AddTargetMasuTypeToTarget(GameObject target, string convertKey)
    {
        bool bugMode = MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode;

        MasuConvertData convertData = this.cacheConvertDictionary[convertKey];

        if(cacheConvertDictionary[convertKey].ReturnType == MasuType.Unknow)
        {
            return;
        }

        if (convertData.ClassType == null)
        {
            // The class name is the type name up to its first underscore plus "Masu", so Ability
            // gives AbilityMasu and BattleBoss_10 gives BattleBossMasu. It is resolved once per
            // type and kept on the cache entry, and GetType throws when no such class exists.
            var types = convertData.ReturnType.ToString().Split('_');
            if (types.Length > 1)
            {
                convertData.ClassType = Type.GetType(types.First() + "Masu", true);
            }
            else
            {
                convertData.ClassType = Type.GetType(convertData.ReturnType.ToString() + "Masu", true);
            }
        }


        if (convertData.ClassType != null)
        {
            // An existing Masu component is kept and only its type is changed, so its class is not
            // swapped for ClassType; a new component is added only when the object has none.
            Masu masu = target.GetComponent<Masu>();
            if (masu == null)
            {
                target.AddComponent(convertData.ClassType);
                masu = target.GetComponent<Masu>();
            }
            else
            {
                masu.ReplaceMasuType(convertData.ReturnType);
            }
            masu.SetInit(convertData.ReturnType);

            // Captured for the column index used by SetPath.
            Vector3 masuPosition = target.transform.position;

            // Road tiles get no uId, material or island entry, but they still go into the column
            // index below so SetPath links them.
            if (cacheConvertDictionary[convertKey].ReturnType != MasuType.Road)
            {
                masu.uId = masuUidCounter;

                if(DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA != null)
                {
                    // Restoring the saved stop tile depends on tiles being added in the same order
                    // as when the uId was saved, on the same map.
                    bool checkMasuUid = DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.LastStopMasuUid == masu.uId;
                    bool checkMapName = DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.LastMapName == DRAGameMaster.Instance.mapLoader.CurrentMapName.ToString();

                    if(checkMasuUid && checkMapName)
                    {
                        // The saved stop marker is cleared so the restore happens once.
                        DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.LastStopMasuUid = -1;
                        DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.LastMapName = "";
                        DRAGameMaster.Instance.mapLoader.StartMasu = masu;
                        DRAGameMaster.Instance.mapLoader.LoadDataStartMasu = masu;
                    }
                }
                


                masuUidCounter++;
                DraIkuseiEnums.MainIslands islandIndex = (DraIkuseiEnums.MainIslands)masu.SetIslandID();

                string materialKey = cacheConvertDictionary[convertKey].MaterialName;
       
                // In the final bug-world mode, Event_1 and Friend_1 tiles use the material name
                // with "_G" appended, for example "MatEvent" becomes "MatEvent_G".
                if (bugMode)
                {
                    if(convertData.ReturnType == MasuType.Event_1 || convertData.ReturnType == MasuType.Friend_1)
                    {
                        materialKey += "_G";
                    }
                }

                if (this.cacheMasuMaterialsDictionary.ContainsKey(materialKey))
                {
                    masu.SetMaterial(this.cacheMasuMaterialsDictionary[materialKey]);
                }
                else
                {
                    Debug.LogWarning("指定のマテリアルが見つからないので0番のマテリアルを指定する");
                    // Needs MasuMaterials to be non-empty, or indexing it throws.
                    masu.SetMaterial(this.MasuMaterials[0]);
                }

                if (allIslandMasuList.ContainsKey(islandIndex))
                {
                    allIslandMasuList[islandIndex].Add(masu);
                }
                else
                {
                    allIslandMasuList.Add(islandIndex, new List<Masu>() { masu });
                }

            }




            //---Add to MasuList
            if (!this.moveableMasuList.ContainsKey(masuPosition.z))
            {
                // Keys are exact z values, so tiles whose z differs by any float amount fall into
                // separate columns.
                this.moveableMasuList[masuPosition.z] = new List<Masu>();
                this.moveableMasuList[masuPosition.z].Add(masu);
            }
            else
            {
                this.moveableMasuList[masuPosition.z].Add(masu);
            }


            return;
        }
        else
        {
            Debug.LogWarning("Not Found Target Masu Type  ! Fall type =>" + convertData.ReturnType.ToString());
            return;
        }

    }

    public Material GetMasuMaterial(MasuType type)
    {
        // Throws when the type has no cached row or its material name is not cached; the bug-mode
        // "_G" variant is not applied here.
        return cacheMasuMaterialsDictionary[cacheConvertDictionary[type.ToString()].MaterialName];
    }


    /// <summary>
    /// Swaps a tile's behaviour class in place and carries over its uId and state through the
    /// replace data. Throws if newType has no table row.
    /// </summary>
    public void ReplaceMasu(Masu target, MasuType newType, bool bindToPlayer)
    {
        MasuConvertData convertData = this.cacheConvertDictionary[newType.ToString()];

        var targetGameObject = target.gameObject;
        var resultMasu = target.GetComponent<Masu>();
        // The island and z are read before the old component is destroyed, since they locate the
        // tile in the indexes below.
        var masuIslandID = target.GetIslandID();
        var masuYPosition = target.GetPosition().z;
        var masuIslandIndex = (DraIkuseiEnums.MainIslands)masuIslandID;

        Masu.ReplaceData oldData = target.GetReplaceData();

        target.DestorySelf();

        // ClassType is set only once a tile of this kind is laid: for a kind not laid yet (a treasure
        // turning into a level) the class is found by name, the same prefix+"Masu" rule as below.
        targetGameObject.AddComponent(convertData.ClassType ?? Type.GetType(newType.ToString().Split('_').First() + "Masu", true));

        Debug.Log(JsonUtility.ToJson(oldData));

        // The new component is fetched by the same name rule; the resultMasu taken from target
        // above is replaced here.
        resultMasu = (Masu)targetGameObject.GetComponent(newType.ToString().Split('_').First() + "Masu");
        resultMasu.ReplaceMasuType(newType);
        resultMasu.SetReplaceData(oldData);
        resultMasu.UpdateMaterial();


        // NPCs standing on the old tile are moved to the new component by matching uId.
        foreach (var masu in DRAGameMaster.Instance.mapLoader.GetNowActiveNpcList())
        {
            if (masu.currentMasu.uId == resultMasu.uId)
            {
                masu.currentMasu = resultMasu;
            }
        }


        // The tile is found in its old z column, which throws if that column key no longer exists.
        for (int i = 0; i < this.moveableMasuList[masuYPosition].Count; i++)
        {
            if (this.moveableMasuList[masuYPosition][i].uId == resultMasu.uId)
            {
                this.moveableMasuList[masuYPosition][i] = resultMasu;
                break;
            }
        }

        for (int i = 0; i < this.allIslandMasuList[masuIslandIndex].Count; i++)
        {
            if (this.allIslandMasuList[masuIslandIndex][i].uId == resultMasu.uId)
            {
                allIslandMasuList[masuIslandIndex][i] = resultMasu;
                break;
            }
        }

        for (int i = 0; i < this.AllMasuList.Count; i++)
        {
            if (this.AllMasuList[i].uId == resultMasu.uId)
            {
                AllMasuList[i] = resultMasu;
                break;
            }
        }

        // AllMasuList is then rebuilt from the island lists that now hold the new component, which
        // leaves Road tiles out of it.
        this.ResetAllMasuList();

        if (bindToPlayer)
        {
            DRAGameMaster.Instance.Player.currentStopMasu = resultMasu;
        }

        return;

    }

    /// <summary>
    /// Must run after every tile is added. Columns are taken in ascending z, so Up is the previous
    /// column and Down the next; within a column tiles are sorted by ascending x, so Left is the
    /// next index and Right the previous one.
    /// </summary>
    public void SetPath()
    {
        List<float> columnKeys = this.moveableMasuList.Keys.ToList();
        columnKeys.Sort((x, y) => x.CompareTo(y));

        int columnKeyCount = columnKeys.Count;

        for (int index = 0; index < columnKeyCount; index++)
        {
            float columnIndex = columnKeys[index];
            int masuCount = this.moveableMasuList[columnIndex].Count;

            // Only the current column is sorted before its neighbours are looked up; Up and Down
            // search a whole column by distance, so an unsorted next column still works, while
            // Left and Right rely on this sort.
            this.moveableMasuList[columnIndex].Sort((x, y) => x.GetPosition().x.CompareTo(y.GetPosition().x));

            for (int rowIndex = 0; rowIndex < masuCount; rowIndex++)
            {
                Masu currentMasu = this.moveableMasuList[columnIndex][rowIndex];
                Masu up = GetMasuByDirection(columnKeys, index, rowIndex, GoDirection.Up);
                Masu down = GetMasuByDirection(columnKeys, index, rowIndex, GoDirection.Down);
                Masu right = GetMasuByDirection(columnKeys, index, rowIndex, GoDirection.Right);
                Masu left = GetMasuByDirection(columnKeys, index, rowIndex, GoDirection.Left);

                // A link is written only into an empty slot, and the reverse link only when that
                // side is empty too, so existing paths are kept and a second run adds nothing new.
                if (currentMasu.upPath == null && up != null)
                {
                    currentMasu.upPath = up;
                    if (up.downPath == null)
                    {
                        up.downPath = currentMasu;
                    }
                }

                if (currentMasu.downPath == null && down != null)
                {
                    currentMasu.downPath = down;
                    if (down.upPath == null)
                    {
                        down.upPath = currentMasu;
                    }
                }

                if (currentMasu.rightPath == null && right != null)
                {
                    currentMasu.rightPath = right;
                    if (right.leftPath == null)
                    {
                        right.leftPath = currentMasu;
                    }
                }

                if (currentMasu.leftPath == null && left != null)
                {
                    currentMasu.leftPath = left;
                    if (left.rightPath == null)
                    {
                        left.rightPath = currentMasu;
                    }
                }
                
                // A Road tile is checked for a forced stop only after its own links have been set.
                if(currentMasu.masuType == MasuType.Road)
                {
                    currentMasu.doCheckIsNeedForceStop();
                }
            }
        }
    }

    /// <summary>
    /// Returns the neighbour within 1.15 units in the x-z plane, with y ignored; tiles 1 unit apart
    /// qualify, and diagonal ones about 1.41 apart do not.
    /// </summary>
    Masu GetMasuByDirection(List<float> columnKeys, int currentColumnIndex, int currentRowIndex, GoDirection direction)
    {
        int targetColumn = currentColumnIndex;
        float targetColumnKey = columnKeys[targetColumn];

        int targetRow = currentRowIndex;
        Vector3 currentPosition = this.moveableMasuList[columnKeys[currentColumnIndex]][currentRowIndex].GetPosition();

        switch (direction)
        {
            case GoDirection.Up:
                // Up and Down return the first tile in the adjacent column's list that is close
                // enough; for column keys 0, 1, 2, Up from index 1 searches key 0.
                targetColumn = currentColumnIndex - 1;

                if (targetColumn >= 0 && targetColumn < columnKeys.Count)
                {
                    targetColumnKey = columnKeys[targetColumn];

                    foreach (Masu item in this.moveableMasuList[targetColumnKey])
                    {
                        Vector3 itemPosition = item.GetPosition();
                        float distance = Vector2.Distance(new Vector2(currentPosition.x, currentPosition.z), new Vector2(itemPosition.x, itemPosition.z));

                        if (distance <= 1.15f)
                        {
                            return item;
                        }
                    }
                }
                break;

            case GoDirection.Down:
                targetColumn = currentColumnIndex + 1;

                if (targetColumn >= 0 && targetColumn < columnKeys.Count)
                {
                    targetColumnKey = columnKeys[targetColumn];

                    foreach (Masu item in this.moveableMasuList[targetColumnKey])
                    {
                        Vector3 itemPosition = item.GetPosition();
                        float distance = Vector2.Distance(new Vector2(currentPosition.x, currentPosition.z), new Vector2(itemPosition.x, itemPosition.z));

                        if (distance <= 1.15f)
                        {
                            return item;
                        }
                    }
                }
                break;

            case GoDirection.Left:
                // Left and Right only test the adjacent index in the same sorted column, so a
                // close tile further along that list is not found.
                targetRow = currentRowIndex + 1;

                if (targetRow >= 0 && targetRow < this.moveableMasuList[targetColumnKey].Count)
                {
                    Vector3 targetPosition = this.moveableMasuList[targetColumnKey][targetRow].GetPosition();
                    float distance = Vector2.Distance(new Vector2(currentPosition.x, currentPosition.z), new Vector2(targetPosition.x, targetPosition.z));

                    if (distance <= 1.15f)
                    {
                        return this.moveableMasuList[targetColumnKey][targetRow];
                    }
                }
                break;

            case GoDirection.Right:
                targetRow = currentRowIndex - 1;

                if (targetRow >= 0 && targetRow < this.moveableMasuList[targetColumnKey].Count)
                {
                    Vector3 targetPosition = this.moveableMasuList[targetColumnKey][targetRow].GetPosition();
                    float distance = Vector2.Distance(new Vector2(currentPosition.x, currentPosition.z), new Vector2(targetPosition.x, targetPosition.z));

                    if (distance <= 1.15f)
                    {
                        return this.moveableMasuList[targetColumnKey][targetRow];
                    }
                }
                break;
        }

        // Null means no neighbour in that direction, including at the first or last column or at
        // either end of a column.
        return null;
    }
}
