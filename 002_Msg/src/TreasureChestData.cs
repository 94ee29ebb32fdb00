/*
 * Holds two plain record types: a treasure chest reward entry, and a TreasureChestMasuData entry
 * that lists treasure names. The outer class has no state.
 */
using System.Collections.Generic;
using static DraIkuseiEnums;
using UnityEngine;

public class TreasureChestData
{
    public TreasureChestData()
    {
    }

    public class TreasureChestList
    {
        public int m_Id;
        public string m_Name;
        public string m_Description;
        public string m_value;
        public TreasureChestRewardType m_RewardType;
        public string m_SpriteId;
    }

    public class TreasureChestMasuData
    {
        public int m_Id;
        public string m_Name;
        public MasuType m_MasuType;
        public bool m_isRandom;
        /// <summary>
        /// Not initialized, so it stays null until something assigns it.
        /// </summary>
        public List<string> m_Treasures;
    }
}
