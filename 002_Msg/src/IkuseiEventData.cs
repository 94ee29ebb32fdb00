/*
 * Records stat values as a list of EventLog entries and converts the list to and from JSON. Each
 * EventLog wraps a CharacterGrothTable.GrothTable, given directly or built from a
 * CharacterBaseProperty, and EventLogList collects them. SaveEventLogPack stores the list
 * column-wise, one int array per stat, where index i across all arrays is the i-th log. LoadData
 * reverses this into fresh EventLog objects.
 */
using System.Collections.Generic;
using static DraIkuseiEnums;
using UnityEngine;

public class IkuseiEventData : MonoBehaviour
{
    public class EventLog {
        public CharacterGrothTable.GrothTable grothProperty;

        public EventLog(CharacterGrothTable.GrothTable grothProperty)
        {
            this.grothProperty = grothProperty;
        }

        /// <summary>
        /// Copies the eight stats of a CharacterBaseProperty into a new GrothTable by adding them
        /// onto its defaults. eCpRecover, tableType and eLv stay at whatever GrothTable initializes
        /// them to.
        /// </summary>
        public EventLog(CharacterPropertyBase.CharacterBaseProperty grothProperty)
        {
            var eventLog = new CharacterGrothTable.GrothTable();
            eventLog.eHp += grothProperty.m_hp;
            eventLog.eCp += grothProperty.m_cp;
            eventLog.eStr += grothProperty.m_str;
            eventLog.eVit += grothProperty.m_vit;
            eventLog.eInt += grothProperty.m_int;
            eventLog.eEnd += grothProperty.m_end;
            eventLog.eAgi += grothProperty.m_agi;
            eventLog.eLck += grothProperty.m_lck;
            this.grothProperty = eventLog;
        }
    }

    public class EventLogList
    {
        public List<EventLog> EventLogs = new List<EventLog>();

        public void AddEvent(EventLog newLog)
        {
            EventLogs.Add(newLog);
        }


        public string CreateSaveData()
        {
            return new SaveEventLogPack().SetToJson(this);
        }

        /// <summary>
        /// Replaces the whole list rather than appending to it. The entry count comes from
        /// _eHp.Length, and the same index is read from every other array, so each must be at least
        /// that long or an IndexOutOfRangeException is thrown. tableType and eLv are not saved, so
        /// every loaded entry gets GROW_TYPE_NONE and level 0.
        /// </summary>
        public void LoadData(string data)
        {
            EventLogs = new List<EventLog>();
            var pack = JsonUtility.FromJson<SaveEventLogPack>(data);
            for(int i = 0, LoopEnd = pack._eHp.Length; i < LoopEnd; i++)
            {
                EventLogs.Add(
                    new EventLog(
                        new CharacterGrothTable.GrothTable()
                        {
                            tableType = GrowType.GROW_TYPE_NONE,
                            eLv = 0,
                            eHp = pack._eHp[i],
                            eCp = pack._eCp[i],
                            eCpRecover = pack._eCpRecover[i],
                            eStr = pack._eStr[i],
                            eVit = pack._eVit[i],
                            eInt = pack._eInt[i],
                            eEnd = pack._eEnd[i],
                            eAgi = pack._eAgi[i],
                            eLck = pack._eLck[i],
                        }
                        )
                    );
            }
        }
    }

    /// <summary>
    /// Stores the log column-wise, so element i of every array belongs to log i. Adding a stat
    /// means adding it here, in SetToJson and in LoadData.
    /// </summary>
    public class SaveEventLogPack
    {
        public int[] _eHp;
        public int[] _eCp;
        public int[] _eCpRecover;
        public int[] _eStr;
        public int[] _eVit;
        public int[] _eInt;
        public int[] _eEnd;
        public int[] _eAgi;
        public int[] _eLck;

        /// <summary>
        /// Walks EventLogs once and appends each stat to its own list, then converts the lists to
        /// arrays and serializes them with JsonUtility. An empty log yields empty arrays.
        /// </summary>
        public string SetToJson(EventLogList npcLog)
        {
            var eHp = new List<int>();
            var  eCp = new List<int>();
            var  eCpRecover = new List<int>();
            var  eStr = new List<int>();
            var  eVit = new List<int>();
            var  eInt = new List<int>();
            var  eEnd = new List<int>();
            var  eAgi = new List<int>();
            var  eLck = new List<int>();

            foreach(var item in npcLog.EventLogs)
            {
                eHp.Add(item.grothProperty.eHp);
                eCp.Add(item.grothProperty.eCp);
                eCpRecover.Add(item.grothProperty.eCpRecover);
                eStr.Add(item.grothProperty.eStr);
                eVit.Add(item.grothProperty.eVit);
                eInt.Add(item.grothProperty.eInt);
                eEnd.Add(item.grothProperty.eEnd);
                eAgi.Add(item.grothProperty.eAgi);
                eLck.Add(item.grothProperty.eLck);
            }

            _eHp = eHp.ToArray();
            _eCp = eCp.ToArray();
            _eCpRecover = eCpRecover.ToArray();
            _eStr = eStr.ToArray();
            _eVit = eVit.ToArray();
            _eInt = eInt.ToArray();
            _eEnd = eEnd.ToArray();
            _eAgi = eAgi.ToArray();
            _eLck = eLck.ToArray();
            return JsonUtility.ToJson(this);
        }
    }
}
