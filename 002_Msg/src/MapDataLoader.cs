/*
 * Builds and switches the playable board: it loads the save or starts a new run, turns the active
 * map's blocks into typed tiles, spawns the player and NPCs from a pool, and handles the fog and
 * hidden objects of locked islands. DRAInGameMainEnter runs once at start and calls
 * spawnMapByMapPack for the main map. When a save names another map, it also calls DoSwitchMap,
 * which starts the SwitchMap coroutine. isSwitchMaping is set while either builder runs, and
 * callers wait on it before computing movable tiles or placing NPCs. NowActiveNPCList is the
 * shared record of live NPCs and their tiles; CreateRandomNPC, CreateNPC and ChangeNPCMasu rebuild
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;


using System.Linq;
using static DraIkuseiEnums;
using static IkuseiNPCList;

public class MapDataLoader : MonoBehaviour
{
    [Header("プレハブ")]
    public PoolBehaviour CharacterPool;

    [Header("物件を作成用のセレクト")]
    public MapDataConverter mapDataConverter;
    public MasuSelecter masuSelecter;
    public CharacterSelecter characterSelecter;


    [Header("島が未開放する前に、下記のTagがつけているGameObjectが見えない")]
    public string[] IgnoreITags = { "IgnoreI02", "IgnoreI03", "IgnoreI04", "IgnoreI05" };
    /// <summary>
    /// Parents for sub-scene objects: an object is attached to the island whose GameObject name
    /// equals its SceneTagger.TagName.
    /// </summary>
    public List<GameObject> Islands = new List<GameObject>();

    /// <summary>
    /// spawnMapByMapPack and SwitchMap index this by (int)MapName, so the list order must follow
    /// the enum. Entries are also matched by name to the TagName of objects from additively loaded
    /// scenes.
    /// </summary>
    public List<GameObject> Maps = new List<GameObject>();
    /// <summary>
    /// Names of interior scenes already loaded additively. DoSwitchMap checks it so each scene is
    /// loaded at most once.
    /// </summary>
    private List<string> loadedMapsLog = new List<string>();

    /// <summary>
    /// The tile the player is placed on, and the object handed to the pool when characters spawn.
    /// SwitchMap overwrites it only when it finds a start tile on the new map; otherwise the
    /// previous value stays.
    /// </summary>
    public Masu StartMasu;
    /// <summary>
    /// One-shot start tile: spawnMapByMapPack or SwitchMap uses it once and sets it back to null.
    /// </summary>
    public Masu LoadDataStartMasu;
    public Transform[] islandCenterPoint;
    /// <summary>
    /// Fog objects named "Fog_I" followed by an island number. setupCache keys them by that number.
    /// </summary>
    public GameObject[] Fogs;

    public Dictionary<string,Dictionary<int,Sprite>> SpriteCacheDataDictionary = new Dictionary<string , Dictionary<int , Sprite>>() ;
    public Dictionary<string, Sprite> SpriteQuickCacheDictionary = new Dictionary<string , Sprite>();

    public Dictionary<string, Dictionary<int, MapImageData.SpriteAnimationInfo []>> textureAnimationCacheDicetionary = new Dictionary<string, Dictionary<int, MapImageData.SpriteAnimationInfo []>>();
    /// <summary>
    /// Island number to fog object, filled once in Awake.
    /// </summary>
    public Dictionary<int, GameObject> fogCache = new Dictionary<int , GameObject>();

    /// <summary>
    /// Island number to the objects hidden until that island's fog is lifted; filled by
    /// setupIngoreObjects.
    /// </summary>
    public Dictionary<int, GameObject[]> IgnoreIslandObjectsCache = new Dictionary<int , GameObject[]>();

    /// <summary>
    /// Island number to center transform, keyed by the transform's name parsed as an integer.
    /// </summary>
    public Dictionary<int, Transform> islandCenterCache = new Dictionary<int , Transform>();

    public Dictionary<string, Type> masuTypeDictionary = new Dictionary<string, Type>();

    //後から初めて追加したNPC
    List<NowActiveNpcInfo> NowActiveNPCList = new List<NowActiveNpcInfo>();

    /// <summary>
    /// DoSwitchMap sets this for interior maps not yet in loadedMapsLog. SwitchMap consumes it: it
    /// loads the scene and clears the flag. Calling SwitchMap directly uses whatever value was last
    /// set.
    /// </summary>
    private bool isNeedloadScene = false;

    /// <summary>
    /// True while a map is being built. DoSwitchMap returns early while it is set, and
    /// DRAInGameMainEnter waits for it to drop before using the board.
    /// </summary>
    public bool isSwitchMaping;
    /// <summary>
    /// Set at the end of DRAInGameMainEnter, after the movable-tile cache has finished calculating.
    /// </summary>
    public bool isDoneFirstLoadingMap;

    public void Awake()
    {
        setupCache();
    }


    MapData CurrentMapData;

    /// <summary>
    /// DoSwitchMap updates this before the SwitchMap coroutine starts, so it already names the
    /// target while the old map is still shown.
    /// </summary>
    public MapName CurrentMapName;

    /// <summary>
    /// The tile type SwitchMap looks for first when choosing where the player enters the new map.
    /// </summary>
    public MasuType PreviousEntranceType;

    /// <summary>
    /// Links a live NPC to its tile. GetClosestNpcMasu orders the list by distanceToPlayer.
    /// </summary>
    public class NowActiveNpcInfo
    {
        public DraPlayer npc;
        public Masu currentMasu;
        public int distanceToPlayer ;
        public List<CharacterMoveDirectionHint.moveableMasuInfo> path;
    }

    /// <summary>
    /// Coroutine for entering the main game. If save data exists, the board is restored: the
    /// challenge NPC, the last map and the saved NPC tiles. Otherwise a new run starts with random
    /// NPCs. Both branches build the main map first, and the end waits for the movable-tile cache
    /// before setting isDoneFirstLoadingMap.
    /// </summary>
    public IEnumerator DRAInGameMainEnter()
    {
        // When the converter does not supply data, the in-game save is read from the user data
        // before CheckSaveData runs.
        if (!mapDataConverter.AllowConverterData)
        {
            DRAGameMaster.Instance.LoadData(MonoSingleton<DRAUserData>.Instance.IkuseiData.InGameData);
        }
        DRAGameMaster.Instance.CheckSaveData();


        // The blocks must be collected before spawnMapByMapPack, which reads
        // mapDataConverter.Main2DCSVData.
        yield return mapDataConverter.GetAllBlocksInit();
        if (DataManager.Instance)
        {
            masuSelecter.InitMasuSelecter(DataManager.Instance.GetDataByKey(MasterSubDataKeys.MapTileList));
        }


        CurrentMapName = MapName.MainMap;

        //AssetbundleからのSceneのシェーダーを
        if (GameSetting.UseSceneAssetbundle)
        {
            // With scenes from asset bundles, this covers every material on skinned and plain mesh
            // renderers, inactive ones included. Each material gets its shader re-fetched through
            // Shader.Find by the same name, and each shader name is recorded once in the
            // SceneLoadManager collector.
            List<Material> materials = new List<Material>();
            materials.AddRange(FindObjectsOfType<SkinnedMeshRenderer>(true).SelectMany(c => c.materials));
            materials.AddRange(FindObjectsOfType<MeshRenderer>(true).SelectMany(c => c.materials));

            foreach (var m in materials)
            {

                if (m == null) continue;
                if (!MonoSingleton<SceneLoadManager>.Instance.shaderCollecter.Contains(m.shader.name))
                {
                    MonoSingleton<SceneLoadManager>.Instance.shaderCollecter.Add(m.shader.name);
                }
                m.shader = Shader.Find(m.shader.name);

            }

            materials.Clear();
        }

        // Hides locked-island objects before any map is built. It must run only once: a second
        // call would add duplicate keys to IgnoreIslandObjectsCache and throw.
        setupIngoreObjects();


        if (DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA != null)
        {
            DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeCameraMode(CameraMode.OutsideMode);

            spawnMapByMapPack(MapName.MainMap);

            // spawnMapByMapPack clears isSwitchMaping before it returns, so here the wait passes
            // as soon as it is checked.
            yield return new WaitUntil(() => !isSwitchMaping);

            // Island sub-scene objects are moved under their island only after the main map is
            // active.
            findAllIslandObjectAndSetToRightParent();

            // The saved challenge flag is restored on the player that spawnMapByMapPack just
            // created. When the flag is set, the saved NPC id is mapped to its sprite id, which is
            // what CreateChallengeCardNPC takes.
            DRAGameMaster.Instance.Player.isGotChallengeCardState = DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.IsChallengeNPCState;

            if (DRAGameMaster.Instance.Player.isGotChallengeCardState)
            {
                string spriteid=DataConvertBase<CharacterDataManager>.Instance.GetCharacterById( DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.ChallengeNPCid).SpriteId;
                CreateChallengeCardNPC(int.Parse(spriteid));
            }





            // An empty LastMapName keeps the main map. Any other name must match a MapName member
            // or Enum.Parse throws. The switch skips the loading modal, does not move NPCs
            // randomly and skips the tutorial.
            if (DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.LastMapName.Length > 0)
            {
                if (DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.LastMapName != MapName.MainMap.ToString())
                {
                    DoSwitchMap((MapName)Enum.Parse(typeof(MapName),
                        DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.LastMapName), true, false, false);

                    //ステートを早く渡す。アニメーションを変えるため
                    DRAGameMaster.Instance.mainGameCameraStateMachine.ForceUpdateCameraModeAndState();
                }
            }



            //セーブデータから復活する際、移動可能範囲を計算して、
            //セーブしたChallengeキャラなどの情報をロードする

            yield return new WaitUntil(() => !isSwitchMaping);
            {
                // Runs after SwitchMap has cleared isSwitchMaping. The movable range is 6 per die
                // power: 6 normally, and 12 when the Sports inclination skill is active.
                DRAGameMaster.Instance.DebugDicepower = 1;

                if (MonoSingleton<DRAUserData>.Instance.IkuseiData.InclinationSkill.isActiveInclination &&
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.InclinationType == DraIkuseiEnums.InclinationType.Sports)
                {
                    DRAGameMaster.Instance.DebugDicepower = 2;

                }
                DRAGameMaster.Instance.Player.moveDirectionHint.CalculateAllNextMovableMasu(6 * DRAGameMaster.Instance.DebugDicepower);
            }

            // Saved NPCs are restored only after the movable tiles are computed, since SetLastNPC
            // looks tiles up through the player's moveDirectionHint.
            SetLastNPC();
        }
        else
        {
            // New run: the main map is built synchronously, so no wait is needed before the
            // movable tiles are computed and random NPC tiles are requested.
            DRAGameMaster.Instance.isNewIkusei = true;

            spawnMapByMapPack(MapName.MainMap);
            findAllIslandObjectAndSetToRightParent();

            DRAGameMaster.Instance.Player.moveDirectionHint.CalculateAllNextMovableMasu(6);

            List<NowActiveNpcInfo> newNPC = DRAGameMaster.Instance.Player.moveDirectionHint.GetRandomNPCMasu(DRAGameMaster.Instance.PlayerNpcSpawnAmount,1);
            CreateRandomNPC(newNPC);

        }


        //アセットバンドルに入っているSceneのシェーダーをつなげる。
        ShaderSetUnscaleTimeWapper.Instance.UpdateMaterialList();

        //最後にライブマップの更新
        CharacterMoveDirectionHint.Instance.LoadCacheData();

        // Refreshes the environment lighting once all scene content is in place.
        DynamicGI.UpdateEnvironment();

        // Quick calculation is turned on only after the cache loaded above has finished.
        yield return new WaitUntil(() => !CharacterMoveDirectionHint.Instance.IsOnLoadingCaculateData);
        CharacterMoveDirectionHint.Instance.UseQuickCaculateData = true;
        isDoneFirstLoadingMap = true;

        yield break;
    }
    /// <summary>
    /// Builds the fog and island-center lookups from object names. Fog names must be "Fog_I" plus
    /// an integer and center names a bare integer, or parsing throws. A repeated number makes
    /// Dictionary.Add throw.
    /// </summary>
    void setupCache()
    {
        foreach (var item in Fogs)
        {
            fogCache.Add(int.Parse(item.name.Replace("Fog_I", "")), item);
        }
        foreach (Transform t in islandCenterPoint)
        {
            islandCenterCache.Add(Convert.ToInt32(t.name), t);
        }
    }
    /// <summary>
    /// For each ignore tag, finds the tagged objects, stores them under the island number and hides
    /// them. FindGameObjectsWithTag returns only active objects, so anything already inactive is
    /// not cached and is not shown when the island unlocks.
    /// </summary>
    void setupIngoreObjects()
    {
        foreach (string tag in IgnoreITags)
        {
            GameObject[] ignoreObjects = GameObject.FindGameObjectsWithTag(tag);

            IgnoreIslandObjectsCache.Add(int.Parse(tag.Replace("IgnoreI0", "")), ignoreObjects);

            foreach (var gameObject in ignoreObjects)
            {
                gameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Reparents from under to, snaps it to the parent's origin, and registers the new parent's
    /// materials with the unscaled-time shader wrapper.
    /// </summary>
    void SetToTarget(Transform from, Transform to)
    {
        from.SetParent(to);
        from.localPosition = Vector3.zero;
        ShaderSetUnscaleTimeWapper.Instance.AddNewMaterialFromTargetContainer(to);
    }

    /// <summary>
    /// Finds every object tagged SubSceneObject that carries a SceneTagger. When its TagName equals
    /// an island name, the object is moved under that island and the scene named TagName plus
    /// "_Object" is released. The SceneTagger is then removed so a later scan skips the object.
    /// Objects with no matching island stay where they are.
    /// </summary>
    void findAllIslandObjectAndSetToRightParent()
    {
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("SubSceneObject"))
        {
            var sceneTag = go.GetComponent<SceneTagger>();

            if (sceneTag == null) continue;

            // Same shader re-fetch as in DRAInGameMainEnter, limited to this object's children.
            if (GameSetting.UseSceneAssetbundle)
            {
                List<Material> materials = new List<Material>();
                materials.AddRange(sceneTag.GetComponentsInChildren<SkinnedMeshRenderer>(true).SelectMany(c => c.materials));
                materials.AddRange(sceneTag.GetComponentsInChildren<MeshRenderer>(true).SelectMany(c => c.materials));
                foreach (var m in materials)
                {
                    if (m == null) continue;
                    m.shader = Shader.Find(m.shader.name);
                }
                materials.Clear();

            }

            foreach (GameObject island in Islands)
            {
                if (sceneTag.TagName.Equals(island.name))
                {
                    SetToTarget(sceneTag.transform, island.transform);

                    StartCoroutine(MonoSingleton<SceneLoadManager>.Instance.ReleaseTargetScene(sceneTag.TagName + "_Object"));


                    Destroy(sceneTag);

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Counterpart of findAllIslandObjectAndSetToRightParent for interior maps. Matched objects go
    /// under the Maps entry of the same name, and the scene named exactly TagName is released.
    /// SwitchMap calls this right after a scene is loaded.
    /// </summary>
    void checkDungeonIsSettingUp()
    {
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("SubSceneObject"))
        {
            var sceneTag = go.GetComponent<SceneTagger>();

            if (sceneTag == null) continue;

            foreach (GameObject map in Maps)
            {
                if (sceneTag.TagName.Equals(map.name))
                {
                    SetToTarget(sceneTag.transform, map.transform);

                    StartCoroutine(MonoSingleton<SceneLoadManager>.Instance.ReleaseTargetScene(sceneTag.TagName));


                    Destroy(sceneTag);

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Builds the main-game board synchronously. It activates only the target map, assigns a type
    /// to every block and links the paths. It then resolves the player character, spawns it from
    /// the pool and binds the camera. isSwitchMaping is true only while this call runs.
    /// </summary>
    void spawnMapByMapPack(MapName targetMap)
    {
        //マップの準備を行う
        isSwitchMaping = true;
        // Null entries are skipped here, but the target entry itself must exist.
        foreach (GameObject gameObject in Maps)
        {
            if (gameObject == null) continue;
            gameObject.SetActive(false);
        }

        Maps[(int)targetMap].SetActive(true);

        //マスタから取ってきたデータを初期化
        var textDictionary = new Dictionary<int, List<string>>();


        //Road,Ground情報はマスタから取らずに、オブジェクトの名前から直接参照する
        //DataManagerからデータを取ってくる

        if (DataManager.Instance)
        {
            // Map rows from master data, keyed by row y. Cells containing "X" are removed so the
            // remaining cells line up by index with the blocks of the same row.
            textDictionary = DataConvertBase<MapDataManager>.Instance.GetDataByKey(targetMap);

            foreach (int y in textDictionary.Keys)
            {
                textDictionary[y].RemoveAll(x => x.Contains("X"));
            }
        }

        foreach (int y in mapDataConverter.Main2DCSVData.Keys)
        {
            int X = mapDataConverter.Main2DCSVData[y].Count;

            // Orders each row by descending x position so that block x pairs with cell x. Example:
            // blocks at x 3, 1, 2 become 3, 2, 1.
            mapDataConverter.Main2DCSVData[y].Sort((x, y) => -x.position.x.CompareTo(y.position.x));
            //CSVDataはCSVFileからロードしてきたデータ
            for (int x = 0; x < X; x++)
            {
                //もしRoadのタグを見つけたら、それに対して設定してはいけない
                if (mapDataConverter.Main2DCSVData[y][x].CompareTag("Road"))
                {
                    // Blocks tagged Road always become Road tiles and take no cell from the master
                    // data.
                    masuSelecter.AddMasuTypeByKey(mapDataConverter.Main2DCSVData[y][x].gameObject, MasuType.Road);
                    continue;
                }

                string MType = "";

                //あちらはNULLs
                if (textDictionary.Keys.Count > 0)
                {
                    //20220826　地面本来ではスプリットを作って、横から注目するため、下記のものを使う
                    string[] spliced = textDictionary[y][x].Split('|');
                    // The type is the text before the first '|': a cell "7|a" gives "7", and a
                    // cell with no '|' is used whole.
                    if (spliced.Length > 0)
                    {
                        MType = spliced.First();
                    }
                    else
                    {
                        MType = textDictionary[y][x];
                    }
                }
                // With no master data, or an empty cell, the tile gets a random type key.
                // Random.Range with ints excludes the upper bound, so the key is 4 to 15.
                if (MType.Length == 0)
                {
                    MType = UnityEngine.Random.Range(4, 16).ToString();
                }

                //一致しているかどうか判定するため、文字列のまま
                //最後に数字に直す
                masuSelecter.AddMasuTypeByKey(mapDataConverter.Main2DCSVData[y][x].gameObject, MType);

            }

        }
        // Links tiles into paths once every block has a type.
        masuSelecter.SetPath();

       int characterId= -1;

        Debug.Log(" Current M_ID = " + MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.m_ID.ToString());

        // A saved character id above 0 is used. Otherwise the default id is taken and written into
        // the run with a fresh mission log.
        if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.m_ID > 0)
        {
            characterId = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.m_ID;
        }
        else
        {
            characterId = GameMainParameter.Instance.DefaultCharacterId;


            MonoSingleton<DRAUserData>.Instance.IkuseiData.SetIkuseiCharacter(characterId);
            MonoSingleton<DRAUserData>.Instance.IkuseiData.InitializeMissionLog();
        }

        //イベントのメインキャラクターIdをセットする
        DraEventDramaView.SetMainCharacterRequest(int.Parse(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.SpriteId) + 1);

        Debug.Log(" Final M_ID =" + characterId.ToString());

        //キャラクター情報を整理する
        CharacterSelecter.CharacterData data = characterSelecter.GetCharacterDataByKey(characterId);
        // If the id has no character data, no player is spawned, DRAGameMaster.Instance.Player is
        // left as it was, and only an error is logged.
        if (data != null)
        {
            //キャラをスポーンさせる
            var player = CharacterPool.LoadOrCreate(StartMasu.gameObject).GetComponent<DraPlayer>();



            // The player keeps the run's stats and learned skills, unlike NPCs, which SetUpNPCData
            // gives empty packs.
            DraSimpleCharacterPack dra = new DraSimpleCharacterPack
            {
                BaseProperty = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property,
                LearnedSkillList = MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills
            };


            player.SetupPlayer(dra, MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.InclinationType, data);
            // The player goes to StartMasu, or to the saved tile, with the extra flag set: a run
            // saved mid-roll has moves left, and without the flag the piece is never placed and the
            // board never loads. A saved tile is used once and then cleared so later switches do
            // not reuse it.
            if(LoadDataStartMasu==null)
            player.SetToMasuPosition(StartMasu,true);

            else
            {
                player.SetToMasuPosition(LoadDataStartMasu,true);
                LoadDataStartMasu = null;
            }
                // The new player is registered first, then both camera follow and look-at are
                // bound to the shared aim target.
                DRAGameMaster.Instance.Player = player;
                DRAGameMaster.Instance.mainGameCameraStateMachine.BindFollowTarget(DRAGameMaster.Instance.CameraFollowAndAimTarget);
                DRAGameMaster.Instance.mainGameCameraStateMachine.BindLookAtTarget(DRAGameMaster.Instance.CameraFollowAndAimTarget);
                DRAGameMaster.Instance.DoResetCameraPosition();

            // Applies the tile changes listed in DRAGameMaster.LastUnlockBossMap to the new board.
            CheckUnlockMass();

        }
        else
        {
            Debug.LogError(" Fail to load target character ID  => " + ((int)characterId).ToString());

        }



        isSwitchMaping = false;
    }

    /// <summary>
    /// Sets fog, lens flare and camera mode for the target map, then starts SwitchMap. It returns
    /// at once when a switch is already running. The five interior maps request a scene load when
    /// their scene is not yet in loadedMapsLog. MapName values not listed in the switch keep the
    /// current render and camera settings.
    /// </summary>
    public void DoSwitchMap(MapName targetMap,bool skipLoading=false, bool reSetNpc = true , bool checkTutorial = true)
    {
        if (isSwitchMaping)
        {
            return;
        }
        isSwitchMaping = true;
        //カメラの設定
        switch (targetMap)
        {
            case MapName.MainMap:
                RenderSettings.fog = true;
                LensFlareSensor.IsInside = false;

                if (DRAGameMaster.Instance.LensFlareSensor != null)
                    DRAGameMaster.Instance.LensFlareSensor.SetLensFlareVisable();
                DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeCameraMode(CameraMode.OutsideMode);

                break;
            case MapName.Cottage:
            case MapName.BeachHouse:
            case MapName.Hospital:
            case MapName.DokkiriHouse:
            case MapName.Factory:
                isNeedloadScene = loadedMapsLog.Contains(targetMap.ToString()) ? false : true;


                RenderSettings.fog = false;
                LensFlareSensor.IsInside = true;
                if (DRAGameMaster.Instance.LensFlareSensor != null)
                    DRAGameMaster.Instance.LensFlareSensor.SetLensFlareUnvisable();

                DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeCameraMode(CameraMode.InsideMode_01);

                break;
        }


        // CurrentMapName changes before the coroutine starts, so code that runs during the switch
        // already sees the target map.
        CurrentMapName = targetMap;
        StartCoroutine(SwitchMap(targetMap,skipLoading,reSetNpc, checkTutorial));
    }



    /// <summary>
    /// Rebuilds the board for targetMap over several frames. The steps are: optional loading modal,
    /// additive scene load, tile rebuild, start-tile choice, placement of player and NPCs, BGM
    /// change, movable-range update and an optional tutorial.
    /// </summary>
    public IEnumerator SwitchMap(MapName targetMap, bool skipLoading = false , bool reSetNpc=true , bool checkTutorial = true)
    {
       
        isSwitchMaping = true;

        bool needSetToMasu = false;

        // The modal is opened only when it is not skipped and not already shown. It is closed near
        // the end under the same conditions.
        if (!skipLoading && !Browser.ExistModal("LoadingModal")) 
        {
            Browser.ShowModal("LoadingModal",null);
        }

            if (isNeedloadScene)
            {
            //フェードインしている際に、ダンジョンのシーンを召喚します。
            
            string targetMapString = targetMap.ToString();


            // The scene loads additively. Its SubSceneObject roots are then attached to the
            // matching Maps entry, and the name is logged so later switches skip the load.
            yield return MonoSingleton<SceneLoadManager>.Instance.LoadTargetScene(targetMapString, LoadSceneMode.Additive);
            checkDungeonIsSettingUp();

            loadedMapsLog.Add(targetMapString);


            isNeedloadScene = false;

        }

     
        yield return new WaitForSeconds(0.2f);

        ShaderSetUnscaleTimeWapper.Instance.UpdateMaterialList();

        // NPCs and the player sit under tiles of the old map. Moving them under this loader first
        // keeps them active when the old map is deactivated below.
        masuSelecter.ClearMapData();
        foreach (Transform t in NowActiveNPCList.Select(i => i.npc.transform))
        {
            t.SetParent(this.transform);
        }

        DRAGameMaster.Instance.Player.transform.SetParent(this.transform);

        //マップの準備を行う
        foreach (GameObject gameObject in Maps)
        {
            gameObject.SetActive(false);
        }

        Maps[(int)targetMap].SetActive(true);



        // Block collection is redone for the newly active map before the cell data is applied.
        yield return mapDataConverter.GetAllBlocksInit();


        //マスタから取ってきたデータを初期化
        var textDictionary = new Dictionary<int, List<string>>();


        //Road,Ground情報はマスタから取らずに、オブジェクトの名前から直接参照する
        //DataManagerからデータを取ってくる

        if (DataManager.Instance)
        {
            textDictionary = DataConvertBase<MapDataManager>.Instance.GetDataByKey(targetMap);

            foreach (int y in textDictionary.Keys)
            {
                textDictionary[y].RemoveAll(x => x.Contains("X"));
            }
        }

        foreach (int y in mapDataConverter.Main2DCSVData.Keys)
        {
            int X = mapDataConverter.Main2DCSVData[y].Count;

            mapDataConverter.Main2DCSVData[y].Sort((x, y) => -x.position.x.CompareTo(y.position.x));

            //CSVDataはCSVFileからロードしてきたデータ
            for (int x = 0; x < X; x++)
            {
                //もしRoadのタグを見つけたら、それに対して設定してはいけない
                if (mapDataConverter.Main2DCSVData[y][x].CompareTag("Road"))
                {
                    masuSelecter.AddMasuTypeByKey(mapDataConverter.Main2DCSVData[y][x].gameObject, MasuType.Road);
                    continue;
                }

                string MType = "";

                //あちらはNULLs
                if (textDictionary.Keys.Count > 0)
                {
                    //20220826　地面本来ではスプリットを作って、横から注目するため、下記のものを使う
                    string[] spliced = textDictionary[y][x].Split('|');
                    if (spliced.Length > 0)
                    {
                        MType = spliced.First();
                    }
                    else
                    {
                        MType = textDictionary[y][x].Replace("E","");

                    }
                }
                if (MType.Length == 0)
                {
                    MType = UnityEngine.Random.Range(4, 16).ToString();
                }

                //一致しているかどうか判定するため、文字列のまま
                //最後に数字に直す
                masuSelecter.AddMasuTypeByKey(mapDataConverter.Main2DCSVData[y][x].gameObject, MType);

            }

        }


        masuSelecter.SetPath();

        //何らかの原因（イベントなど）があります場合、前のマップの座標のデータはなくなります。
        //マップを移動する際、何があったか気にせずに、プレイヤーのある位置をリセットする
        masuSelecter.ResetAllMasuList();


        //開始位置を前のマップの入口情報で判定する
        //リロードからの場合スキップ
        Masu targetStartMasu = null;



        // The first choice of start tile is one whose type equals PreviousEntranceType.
        targetStartMasu = masuSelecter.GetAllMasuList().Find(x=>x.GetMasuType()==PreviousEntranceType);


        // On maps other than the main map, the fallback is the first tile whose type name, before
        // '_', is "Entrance". A pending LoadDataStartMasu overrides that choice and sets
        // needSetToMasu, which is passed to SetToMasuPosition below. It is consulted only when no
        // PreviousEntranceType tile matched.
        if(targetStartMasu==null&& targetMap != MapName.MainMap)
        {
            targetStartMasu = masuSelecter.GetAllMasuList().Find(x=>x.masuType.ToString().Split('_').First()=="Entrance");


            if (LoadDataStartMasu != null)
            {
                needSetToMasu = true;
                targetStartMasu = LoadDataStartMasu;
                LoadDataStartMasu = null;

            }
        }

        // Keeps the old StartMasu when nothing was found, for example on the main map when no tile
        // matches PreviousEntranceType.
        StartMasu = targetStartMasu!=null?targetStartMasu:StartMasu;

        // On a return to the main map with the challenge state set, the challenge NPC goes back on
        // the tile whose name contains "npcchallenge" (case-insensitive) and is shown. The local
        // StartMasu here shadows the field only inside this block.
        if(targetMap== MapName.MainMap&& DRAGameMaster.Instance.Player.isGotChallengeCardState)
        {
            var StartMasu = GameObject.FindGameObjectsWithTag("Masu").Select(item=>item.GetComponent<Masu>()).ToList().Find(x => x.gameObject.name.ToLower().Contains("NpcChallenge".ToLower()));

            ChallengeCardNPC.NPC.SetToMasuPosition(StartMasu);
            ChallengeCardNPC.NPC.gameObject.SetActive(true);

        }


        // From here StartMasu is the field again. The NPCs and the player are reparented under the
        // start tile, then the player is placed on it.
        foreach (Transform t in NowActiveNPCList.Select(i => i.npc.transform))
        {
            t.SetParent(StartMasu.transform);
        }

        DRAGameMaster.Instance.Player.transform.SetParent(StartMasu.transform);
        DRAGameMaster.Instance.Player.SetToMasuPosition(StartMasu,needSetToMasu);
        DRAGameMaster.Instance.ExitCameraMoveMode();

        DRAGameMaster.Instance.DoResetCameraPosition();

        // After a short pause the BGM is switched, and the coroutine waits until its asset bundle
        // has loaded.
        yield return new WaitForSeconds(0.5f);
        DRAGameMaster.Instance.SwitchBgmByMapName();

        yield return new WaitUntil(() => !AudioSystem.IsLoadingBgmAssetBound);

        // Unlocks are reapplied and the movable range is recomputed with a plain 6, without the
        // Sports doubling used at load.
        CheckUnlockMass();

        DRAGameMaster.Instance.Player.moveDirectionHint.CalculateAllNextMovableMasu(6);
        // With reSetNpc, CharacterMoveDirectionHint moves the NPCs to random tiles. The load path
        // passes false and restores the saved NPCs itself.
        if (reSetNpc)
        {
            CharacterMoveDirectionHint.Instance.MoveNPCToRandomMasu(DRAGameMaster.Instance.PlayerNpcSpawnAmount, 1);
        }

            // Waits for the modal's own init, plus half a second, before closing it.
            if (!skipLoading && Browser.ExistModal("LoadingModal"))
            {
                yield return new WaitUntil(() => LoadingModal.Instance.isInitDone);
                yield return new WaitForSeconds(0.5f);

                LoadingModal.Instance.DoClose();
            }



        yield return new WaitForSeconds(0.15F);
        // The dungeon tutorial plays when DRAGameMaster reports it is needed. A marker
        // "FirstTimeEnterDungeon.dat" is then stocked in memory.
        if (checkTutorial)
        {
            if (DRAGameMaster.Instance.NeedPlayEnterDungeonTutorial(targetMap))
            {
                yield return DRAGameMaster.Instance.EnterDungeonTutorial(targetMap);
                SimpleSaveTextFile.StockTextInMemory("FirstTimeEnterDungeon.dat", "1", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
            }
        }

        // Cleared only at the very end, so DoSwitchMap rejects new switches until the tutorial is
        // done.
        isSwitchMaping = false;

        yield break;
    }



    /// <summary>
    /// Spawns one NPC per goal entry, each with a character not yet used in this call. When
    /// havingNpcList is given, that same list is appended to, so the caller sees the new sprite
    /// ids. Each goal entry gets its npc set and is added to NowActiveNPCList.
    /// </summary>
    public void CreateRandomNPC(List<NowActiveNpcInfo> goalMasuList,List<string> havingNpcList=null)
    {
        List<string> createdNPCIdList = new List<string>();

        if (havingNpcList != null)
        {
            createdNPCIdList = havingNpcList;
        }

        foreach (var goalMasu in goalMasuList)
        {

            // The pool is given StartMasu's object, or the player's current tile when StartMasu is
            // unset. SetUpNPCData then moves the NPC to the goal tile.
            GameObject go = StartMasu ? StartMasu.gameObject : DRAGameMaster.Instance.Player.currentStopMasu.gameObject;

            var npc = CharacterPool.LoadOrCreate(go).GetComponent<DraPlayer>();
            npc.needSaveNpc = true;


            // PickNPC also adds its excluded ids to createdNPCIdList, so the list grows by more
            // than the picked ids.
            CharacterGrothTable.CharacterList NPCList = PickNPC(createdNPCIdList);
            createdNPCIdList.Add(NPCList.SpriteId);

            var masu = goalMasu.currentMasu;

            SetUpNPCData(npc, masu, NPCList);

            SendNPCDataToMasu(masu, NPCList);
            goalMasu.npc = npc;

            //NPC情報を登録しておく
            NowActiveNPCList.Add(goalMasu);

        }

        
    }


    /// <summary>
    /// Reads the saved NPC placement from a flat array of pairs: [a, b, c, d] puts character a on
    /// saved tile b and character c on tile d. The array needs an even length, and a repeated
    /// character id makes Dictionary.Add throw.
    /// </summary>
    void SetLastNPC()
    {
        var goalMasuDic = new Dictionary<int, int>();
        for (int i = 0; i < DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.NpcMasuIdDictionary.Length; i += 2)
        {
            goalMasuDic.Add(DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.NpcMasuIdDictionary[i], DRAGameMaster.Instance.DRA_INGAME_SAVE_DATA.NpcMasuIdDictionary[i + 1]);
        }
        // Tile info comes back for the values in dictionary order and is paired by position.
        // Character ids beyond the returned count are logged and dropped.
        var goalMasuInfoList = DRAGameMaster.Instance.Player.moveDirectionHint.GetTargetMasuList(goalMasuDic.Values.ToList());
        var npcMasuIdDictionary = new Dictionary<int, NowActiveNpcInfo>();

        int dicIndex = 0;
        foreach (var item in goalMasuDic)
        {
            if (dicIndex >= goalMasuInfoList.Count)
            {
                Debug.LogError("dicIndex is out of range");
                continue;
            }
            npcMasuIdDictionary.Add(item.Key, goalMasuInfoList[dicIndex]);
            dicIndex++;
        }
        CreateNPC(npcMasuIdDictionary);
    }

    /// <summary>
    /// Unlike CreateRandomNPC, each key is used directly as the character id, and the pool is given
    /// the player's current tile.
    /// </summary>
    public void CreateNPC(Dictionary<int, NowActiveNpcInfo> npcMasuIdDictionary)
    {
        foreach (var pair in npcMasuIdDictionary)
        {
            DraPlayer player = CharacterPool.LoadOrCreate(DRAGameMaster.Instance.Player.currentStopMasu.gameObject).GetComponent<DraPlayer>();
            player.needSaveNpc = true;


            CharacterGrothTable.CharacterList NPCList = DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(pair.Key);
            var masu = pair.Value.currentMasu;

            SetUpNPCData(player, masu, NPCList);

            SendNPCDataToMasu(masu, NPCList);
            pair.Value.npc = player;

            //NPC情報を登録しておく
            NowActiveNPCList.Add(pair.Value);

        }
    }

    /// <summary>
    /// Picks a random character, never the player's own sprite id. notNeedNPC is changed in place:
    /// before filtering, it gains the player's sprite id, the challenge NPC's sprite id when the
    /// challenge state is set, and the partner of any listed paired id. If every candidate is
    /// excluded, ElementAt on the empty sequence throws.
    /// </summary>
    CharacterGrothTable.CharacterList PickNPC(List<string> notNeedNPC = null)
    {
        var NPCList = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary().Where(u => u.SpriteId != MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.SpriteId);

        notNeedNPC.Add(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.SpriteId);

        if (DRAGameMaster.Instance.Player.isGotChallengeCardState)
        {
         
            notNeedNPC.Add(ChallengeCardNPC.NpcSpriteId);
        }

        if (notNeedNPC.Count() != 0)
        {


            // The ids in each pair are excluded together: if either one is listed, both are.
            notNeedNPC = AddAnotherNPCToNotNeedList(notNeedNPC, "111", "112");

            notNeedNPC = AddAnotherNPCToNotNeedList(notNeedNPC, "115", "116");

            notNeedNPC = AddAnotherNPCToNotNeedList(notNeedNPC, "120", "136");

            notNeedNPC = AddAnotherNPCToNotNeedList(notNeedNPC, "137", "138");

            NPCList = NPCList.Where(i => !notNeedNPC.Contains(i.SpriteId));


        }

        // Random.Range with ints excludes the upper bound, so the index is 0 to Count-1.
        int index = UnityEngine.Random.Range(0, NPCList.Count());


        return NPCList.ElementAt(index);
    }

    /// <summary>
    /// Adds the missing partner when exactly one of the two ids is present. Example: ["111"]
    /// becomes ["111", "112"], while a list with both or neither is unchanged. Returns the same
    /// list it was given.
    /// </summary>
    List<string> AddAnotherNPCToNotNeedList(List<string> oriList, string character1, string character2)

    {

        if (oriList.Contains(character1) && !oriList.Contains(character2))
        {
            oriList.Add(character2);

        }
        if (oriList.Contains(character2) && !oriList.Contains(character1))
        {
            oriList.Add(character1);

        }




        return oriList;
    }

    /// <summary>
    /// State of the single challenge-card NPC. NPCid and NpcSpriteId are refreshed on each
    /// CreateChallengeCardNPC call.
    /// </summary>
    public class ChallengeCardNPCData
    {
        public DraPlayer NPC;
        public int NPCid;
        public string NpcSpriteId;
    }

    //挑戦者カードのNPCを現在のマップの中に召喚する。
    public ChallengeCardNPCData ChallengeCardNPC;



    /// <summary>
    /// Shows the challenge NPC for the given sprite id; -1 means none and returns at once. The
    /// first call spawns the NPC from the pool and places it on the tile whose name contains
    /// "npcchallenge". Later calls only reset its character data and reactivate it where it stands.
    /// The CharaPower effect is attached only if it is missing.
    /// </summary>
    public void CreateChallengeCardNPC(int npcID)
    {
        if(npcID==-1)
        {
            return;
        }

        CharacterGrothTable.CharacterList NPCList = DataConvertBase<CharacterDataManager>.Instance.GetCharacterBySpriteId(npcID.ToString());

        if (ChallengeCardNPC == null)
        {
            GameObject NPCGameObject = CharacterPool.LoadOrCreate(StartMasu.gameObject);

            ChallengeCardNPC = new ChallengeCardNPCData();

            ChallengeCardNPC.NPC = NPCGameObject.GetComponent<DraPlayer>();

            var toMasu = GameObject.FindGameObjectsWithTag("Masu").Select(item => item.GetComponent<Masu>()).ToList().Find(x => x.gameObject.name.ToLower().Contains("npcchallenge"));

           

            SetUpNPCData(ChallengeCardNPC.NPC,
                toMasu
                , NPCList);
        }
        else
        {
            CharacterSelecter.CharacterData data = characterSelecter.GetCharacterDataByKey(NPCList.m_ID);


            DraSimpleCharacterPack dra = new DraSimpleCharacterPack
            {
                BaseProperty = new CharacterPropertyBase.CharacterSimplePropertyPack(),
                LearnedSkillList = new DraCharacterSkill.CharacterSkillPack()
            };
            ChallengeCardNPC.NPC.SetupPlayer(dra,
                MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.InclinationType,
                data);
            ChallengeCardNPC.NPC.gameObject.SetActive(true);
        }

        ChallengeCardNPC.NPCid = NPCList.m_ID;
        ChallengeCardNPC.NpcSpriteId = NPCList.SpriteId;

    if (!ChallengeCardNPC.NPC.CheckHasEffect("CharaPower"))
        {
            ChallengeCardNPC.NPC.AddEffect(EffectSpawnManager.Instance.SpawnInNormalEffect("CharaPower", Vector3.zero, ChallengeCardNPC.NPC.CharacterEffectContainer, true));
        }
    }
    /// <summary>
    /// Destroys the challenge NPC and drops the record, so the next CreateChallengeCardNPC spawns a
    /// fresh one.
    /// </summary>
    public void KillChallengeCardNPC()
    {
        Destroy(ChallengeCardNPC.NPC.gameObject);
        ChallengeCardNPC = null;
    }

    /// <summary>
    /// Returns the challenge NPC's id while its object is active, else -1, the same sentinel
    /// CreateChallengeCardNPC treats as none.
    /// </summary>
    public int GetChallengeNPCID()
    {
        if(ChallengeCardNPC != null && ChallengeCardNPC.NPC.gameObject.activeSelf)
        {
            return ChallengeCardNPC.NPCid;
        }
        else
        {
            return -1;
        }
    }


    /// <summary>
    /// Sets a character up as an NPC: data from characterSelecter by m_ID, empty stat and skill
    /// packs, and the player's inclination type. It then places the NPC on masu.
    /// </summary>
    public void SetUpNPCData( DraPlayer npc,Masu masu, CharacterGrothTable.CharacterList NPCList) 
    {
        int npcId = NPCList.m_ID;

        CharacterSelecter.CharacterData data = characterSelecter.GetCharacterDataByKey(npcId);
        
        DraSimpleCharacterPack dra = new DraSimpleCharacterPack 
        {
            BaseProperty = new CharacterPropertyBase.CharacterSimplePropertyPack(), 
            LearnedSkillList = new DraCharacterSkill.CharacterSkillPack() 
        };
        npc.SetupPlayer(dra,
            MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.InclinationType,
            data);

        npc.SetToMasuPosition(masu);

    }

    /// <summary>
    /// Looks up the character record for the sprite id and the top rarity of its card. It then
    /// stores on the tile the NPC list for that sprite id at that rarity.
    /// </summary>
    void SendNPCDataToMasu( Masu goal, CharacterGrothTable.CharacterList NPCList)
    {

        var chara = DataConvertBase<CharacterDataManager>.Instance.GetCharacterBySpriteId(NPCList.SpriteId);
        var rarity= GachaCardAndPresentManager.Instance.GetCharaCardTopRarityById(chara.m_ID);

        var mId = NPCList.SpriteId;
        var CharaList = DataConvertBase<CharacterDataManager>.Instance.GetNPCList(int.Parse(mId), rarity);


        goal.SetNPCData(CharaList);
    }

    /// <summary>
    /// Reassigns NPCs to the given goals, one per goal. Extra NPCs are removed from the end of the
    /// list, which holds the farthest ones after GetClosestNpcMasu has sorted it. The rest are
    /// reused with new random characters. Example: 5 NPCs and 3 goals destroy 2; 3 NPCs and 5 goals
    /// reuse 3 and create 2 through CreateRandomNPC.
    /// </summary>
    public void ChangeNPCMasu(List<NowActiveNpcInfo> goalMasuInfo)
    {
        List<NowActiveNpcInfo> newActiveInfo = new List<NowActiveNpcInfo>();
        List<string> usingNPC = new List<string>();
        while (NowActiveNPCList.Count > goalMasuInfo.Count)
        {
            NowActiveNPCList.Last().currentMasu.SetNPCData(null);

           Destroy(NowActiveNPCList.Last().npc.gameObject);


            NowActiveNPCList.Remove(NowActiveNPCList.Last());
        }
        int index = 0;


        // Clears the NPC data on every remaining old tile before any new data is written, so a
        // tile that is also a new goal is not wiped after being filled.
        NowActiveNPCList.ForEach(x => { x.currentMasu.SetNPCData(null); });

        //現存Npcを移動する
        foreach (var NPCMasuInfo in NowActiveNPCList)
        {
            DraPlayer npc = NPCMasuInfo.npc;

            npc.needSaveNpc = true;
            // The NPC is hidden while it is set up again. needSaveNpc keeps it in
            // GetNowActiveNpcMasuIdDictionary.
            npc.gameObject.SetActive(false);

            CharacterGrothTable.CharacterList NewNPCList = PickNPC(usingNPC);
            usingNPC.Add(NewNPCList.SpriteId);

            SetUpNPCData(npc, goalMasuInfo[index].currentMasu, NewNPCList);

            SendNPCDataToMasu(goalMasuInfo[index].currentMasu, NewNPCList);

            // The goal entry itself becomes the live record, keeping its tile and other fields.
            var nowData = goalMasuInfo[index];
            nowData.npc = npc;
            
            newActiveInfo.Add(nowData);
            index++;
        }

        NowActiveNPCList = newActiveInfo;

        if (index >= goalMasuInfo.Count)
        {
            return;
        }

        List<NowActiveNpcInfo> newNPCGoalList = new List<NowActiveNpcInfo>();

        //もしNPCの数が足りない場合
        for (; index < goalMasuInfo.Count; index++)
        {
            newNPCGoalList.Add(goalMasuInfo[index]);
        }

        // usingNPC is passed on so the new NPCs avoid the characters just given out.
        CreateRandomNPC(newNPCGoalList, usingNPC);
    }

    /// <summary>
    /// Calls CheckIfNeedChange on every active BattleBossMasu and TreasureMasu, then converts the
    /// tiles whose type name is in DRAGameMaster.LastUnlockBossMap. BattleBoss_n and Treasure_n for
    /// n from 1 to 5 become Level_n. BattleBoss_10 to BattleBoss_50 lose their first child and
    /// become Level_1. Other listed types keep their type and only get their material updated.
    /// </summary>
    public void CheckUnlockMass()
    {
        var changeList = DRAGameMaster.Instance.LastUnlockBossMap;


        var bossMasus = FindObjectsOfType<BattleBossMasu>();
        foreach (var boss in bossMasus)
        {
            boss.CheckIfNeedChange(true);
        }



        var treasureMasus = FindObjectsOfType<TreasureMasu>();
        foreach (var tre in treasureMasus)
        {
            tre.CheckIfNeedChange();
        }


        List<Masu> targetMasuList = masuSelecter.GetAllMasuList().Where(item => changeList.Contains(item.masuType.ToString())).ToList();

        var currentMapName = DRAGameMaster.Instance.mapLoader.CurrentMapName;

        foreach (var map in targetMasuList)
        {

            switch (map.masuType)
            {

                case MasuType.BattleBoss_1:
                case MasuType.Treasure_1:
                    map.ReplaceMasuType(MasuType.Level_1, false, false);
                    break;

                case MasuType.BattleBoss_2:
                case MasuType.Treasure_2:
                    map.ReplaceMasuType(MasuType.Level_2, false, false);
                    break;
                case MasuType.BattleBoss_3:
                case MasuType.Treasure_3:
                    map.ReplaceMasuType(MasuType.Level_3, false, false);
                    break;
                case MasuType.BattleBoss_4:
                case MasuType.Treasure_4:
                    map.ReplaceMasuType(MasuType.Level_4, false, false);
                    break;
                case MasuType.BattleBoss_5:
                case MasuType.Treasure_5:
                    map.ReplaceMasuType(MasuType.Level_5, false, false);
                    break;
                case MasuType.BattleBoss_10:
                case MasuType.BattleBoss_20:
                case MasuType.BattleBoss_30:
                case MasuType.BattleBoss_40:
                case MasuType.BattleBoss_50:

                    // These bosses unlock the next island's fog: BattleBoss_20 gives 20 / 10 + 1 =
                    // 3. BattleBoss_50 unlocks no fog.
                    if(map.masuType != MasuType.BattleBoss_50)
                    {
                        DRAGameMaster.Instance.mapLoader.DoUnlockFog((int.Parse(map.masuType.ToString().Split('_')[1]) / 10) + 1);
                    }

                    if (map.transform.childCount > 0)
                    {
                        Destroy (map.transform.GetChild(0).gameObject);
                    }


                    map.ReplaceMasuType(MasuType.Level_1, false, false);
                    break;
            }

            //変更をさせる。
            //イベントを閉じる判定を避けるために、MapMasuUpdateメソッドを使用しない。
            map.UpdateMaterial();


        }

    }


    /// <summary>
    /// Sorts NowActiveNPCList in place by distanceToPlayer and returns the nearest entry, or null
    /// when there is none. The new order persists and decides which NPCs ChangeNPCMasu removes.
    /// </summary>
    public NowActiveNpcInfo GetClosestNpcMasu()
    {
        NowActiveNPCList.Sort((a,b)=>a.distanceToPlayer.CompareTo(b.distanceToPlayer) );
        if(NowActiveNPCList.Count==0)
        {
            return null;
        }

        return NowActiveNPCList.First();
    }

    /// <summary>
    /// Returns the live list, not a copy, so changes the caller makes affect this loader.
    /// </summary>
    public List<NowActiveNpcInfo> GetNowActiveNpcList()
    {
        return NowActiveNPCList;
    }

    /// <summary>
    /// Clones each live NPC and sets the clone up again on the same tile from its character id. It
    /// then copies the original's x and y position. The clones are not added to NowActiveNPCList.
    /// </summary>
    public List<DraPlayer> CopyNowActiveNpc()
    {
        List<DraPlayer> players = new List<DraPlayer>();

        foreach (NowActiveNpcInfo npc in NowActiveNPCList)
        {
            DraPlayer player = UnityEngine.Object.Instantiate(npc.npc);
            SetUpNPCData(player, npc.currentMasu, DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(npc.npc.GetCharacterId()));
            player.gameObject.transform.SetPositonX(npc.npc.gameObject.transform.position.x);
            player.gameObject.transform.SetPositonY(npc.npc.gameObject.transform.position.y);
            players.Add(player);
        }
        return players;
    }

    /// <summary>
    /// Maps character id to tile uId for NPCs flagged needSaveNpc. Two such NPCs with the same
    /// character id make Dictionary.Add throw.
    /// </summary>
    public Dictionary<int, int> GetNowActiveNpcMasuIdDictionary()
    {
        var dictionary = new Dictionary<int, int>();
        for (int i = 0; i < NowActiveNPCList.Count; i++)
        {
            if (NowActiveNPCList[i].npc.needSaveNpc)
            {
                dictionary.Add(NowActiveNPCList[i].npc.GetCharacterId(), NowActiveNPCList[i].currentMasu.uId);
            }
        }
        return dictionary;
    }

    /// <summary>
    /// Animated unlock, run only when the island's fog exists and is active. The fog's tweens are
    /// stopped, it sinks to local y -10 over 10 seconds, and it is then hidden. The island's hidden
    /// objects are shown at once and their materials registered. An inactive fog leaves them
    /// hidden.
    /// </summary>
    public void DoNormalUnlockFog(int islandID)
    {
        Debug.Log("Unlock Id :" + islandID);
        if (fogCache.ContainsKey(islandID))
        {

            if (fogCache[islandID] != null && fogCache[islandID].activeInHierarchy)
            {

                // Stopping earlier tweens keeps two sinking animations from running on the same
                // fog.
                fogCache[islandID].transform.DOKill();

                {
                    Debug.Log(fogCache[islandID]);

                    fogCache[islandID].transform.DOLocalMoveY(-10f, 10, false).OnComplete(() =>
                   {
                       // The entry is checked again because the fog object can be destroyed during
                       // the 10-second tween.
                       if (fogCache[islandID] != null)
                       {
                           fogCache[islandID].SetActive(false);
                       }
                   });

                    if (IgnoreIslandObjectsCache.ContainsKey(islandID))
                    {
                        int count = IgnoreIslandObjectsCache[islandID].Length;
                        for (int i = 0; i < count; i++)
                        {
                            if (IgnoreIslandObjectsCache[islandID][i] != null)
                            {
                                IgnoreIslandObjectsCache[islandID][i].SetActive(true);

                                ShaderSetUnscaleTimeWapper.Instance.AddNewMaterialFromTargetContainer(IgnoreIslandObjectsCache[islandID][i].transform);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            Debug.Log("Not found Id :" + islandID);
        }
    }

    /// <summary>
    /// Instant unlock, the variant CheckUnlockMass calls through DRAGameMaster's mapLoader. It
    /// hides the fog if it is active. Unlike DoNormalUnlockFog, it always shows the island's cached
    /// objects.
    /// </summary>
    public void DoUnlockFog(int islandID)
    {
        Debug.Log("Unlock Id :" + islandID);
        if (fogCache.ContainsKey(islandID))
        {

            if (fogCache[islandID].gameObject.activeInHierarchy)
            {
                fogCache[islandID].SetActive(false);
            }

            if (IgnoreIslandObjectsCache.ContainsKey(islandID))
            {
                int count = IgnoreIslandObjectsCache[islandID].Length;
                for (int i = 0; i < count; i++)
                {
                    if (IgnoreIslandObjectsCache[islandID][i] != null)
                    {
                        IgnoreIslandObjectsCache[islandID][i].SetActive(true);
                        ShaderSetUnscaleTimeWapper.Instance.AddNewMaterialFromTargetContainer(IgnoreIslandObjectsCache[islandID][i].transform);
                    }
                }
            }
        }
        else
        {
            Debug.Log("Not found Id :" + islandID);
        }
    }

    /// <summary>
    /// Returns the world position of the island's center transform, or Vector3.zero for an unknown
    /// id.
    /// </summary>
    public Vector3 GetIslandCenterPoint(int islandID)
    {
        if (islandCenterCache.ContainsKey(islandID))
        {
            return islandCenterCache[islandID].position;
        }
        return Vector3.zero;
    }
}
