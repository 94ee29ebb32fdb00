/*
 * Groups plain data records for missions, level tabs, hierarchy groups, named battles and per-wave
 * battle setups. The nested types hold fields only, and the outer class has no state of its own.
 */
using System.Collections.Generic;
using static DraIkuseiEnums;

public class MissionTable
{
    public MissionTable()
    {
    }

    public class MissionList
    {
        public int mission_ID;
        public int mission_Type;
        public string mission_Description;
        public int mission_Pow;
    }

    public class LevelTabList
    {
        public int tab_Id;
        public string tab_Name;
    }

    public class LevelGroupNameList
    {
        public int hierarchy_Group_Id;
        public int tab_Id;
        public string hierarchy_Group_Name;
        public string tower_Name;
        public int start_Level;
    }

    public class BattleNameList
    {
        public int hierarchy_ID;
        public int hierarchy_Group_Id;
        public string battle_Name;
        public CoinType coinType;
        public int medalNum;
        /// <summary>
        /// The list fields start empty, so loaders can add entries without null checks.
        /// </summary>
        public List<MissionList> missionList = new List<MissionList>();
        public List<int> monsterIcon = new List<int>();
    }

    public class BattleDataList
    {
        public int normal_battle_ID;
        public int hierarchy_ID;
        public int wave;
        public int battle_Type;
        public string background_Name;
        public List<int> enemyList = new List<int>();
    }

    public class IkuseiMissionDataList
    {
        public int No;
        public string MissionName;
        /// <summary>
        /// Unlike MissionList.mission_ID, this ID is held as a string.
        /// </summary>
        public string MissionID;
        public int Hap005Money;
        public string NameKey;
    }
}
