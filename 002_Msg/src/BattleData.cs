/*
 * Holds one battle's settings as plain public fields: scene name, enemy lists, mission flags,
 * collected element ids, ally data, audio and background paths, and behaviour flags. Every
 * collection starts empty rather than null, and nothing here checks or links the values; other
 * code fills and reads them.
 */
using System.Collections.Generic;

/// <summary>
/// バトル情報クラス
/// </summary>
public class BattleData
{
    public string BattleScene;

    public List<EnemyTable.EnemyList> EnemyDatas = new List<EnemyTable.EnemyList>();

    public List<EnemyTable.EnemyList> IkuseiEnemyDatas = new List<EnemyTable.EnemyList>();

    public Dictionary<int, List<EnemyTable.EnemyList>> BattleWaveEnemyDatas = new Dictionary<int, List<EnemyTable.EnemyList>>();

    public Dictionary<MissionTable.MissionList, bool> MissionDatas = new Dictionary<MissionTable.MissionList, bool>();

    public List<int> GotElements = new List<int>();
    
    public List<DRAUserData.CharacterIkuseiData> IkuseiAllieDatas = new List<DRAUserData.CharacterIkuseiData>();
    
    public List<DRAUserData.CharacterIkuseiData> BattleAllieDatas = new List<DRAUserData.CharacterIkuseiData>();

    /// <summary>
    /// Audio and background paths start as empty strings, so readers get a non-null value when
    /// nothing assigns them.
    /// </summary>
    public string bgmName = "";
    
    public string BackgroundBgAbFilePath = "";

    public int hierarchyID;

    public bool IkuseiEffectEnable = true;

    public bool isDoubleResult = false;

    /// <summary>
    /// NPCバトルかどうかを判定するフラグ
    /// </summary>
    public bool isNPCBattle = false;

    public bool canUseGiveUp = false;

    public bool havingMission = false;

    public bool useDrakBackground = false;

    public bool UseEventCurtain = false; 
}
