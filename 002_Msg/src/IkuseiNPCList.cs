/*
 * Records which NPCs have given gifts and saves or restores that record as JSON. NpcLog keeps two
 * parallel lists, the gift NPC IDs and their top card rarities, and SetNpc appends to both
 * together. SaveNpcLogPack converts them to arrays for JsonUtility, and LoadData rebuilds the
 * lists from such a pack. Only the two lists are saved, not the most recent gift.
 */
using System.Collections.Generic;
using System.Linq;
using static DraIkuseiEnums;
using UnityEngine;

public class IkuseiNPCList
{
    public IkuseiNPCList()
    {
    }

    public class NPCList
    {
        public int m_Id;
        public string Name;
        public int GiveCard;
        public CharacterPropertyBase.CharacterBaseProperty GrowProperty;

        public NPCList(int id, string name, int giveCard, CharacterPropertyBase.CharacterBaseProperty newGrowProperty)
        {
            m_Id = id;
            Name = name;
            GiveCard = giveCard;
            GrowProperty = newGrowProperty;
        }
    }

    public class NpcLog
    {
        public NPCList CurrentGotGift;
        public List<int> totalGotNpcGift = new List<int>();
        public List<int> totalGotNpcRarity = new List<int>();

        /// <summary>
        /// The rarity is looked up in GachaCardAndPresentManager by the same ID, which keeps both
        /// lists the same length.
        /// </summary>
        public void SetNpc(NPCList npc)
        {
            CurrentGotGift = npc;
            totalGotNpcGift.Add(npc.m_Id);
            totalGotNpcRarity.Add((int)GachaCardAndPresentManager.Instance.GetCharaCardTopRarityById(npc.m_Id));
        }

        public string CreateSaveData()
        {
            return new SaveNpcLogPack().SetToJson(this);
        }

        /// <summary>
        /// Appends to the current lists rather than replacing them. When the rarity array is absent
        /// or shorter than the gift array, 0 fills the gap, so index i in both lists still refers
        /// to the same gift.
        /// </summary>
        public void LoadData(string data)
        {
            var pack = JsonUtility.FromJson<SaveNpcLogPack>(data);
            for (var i = 0; i < pack.totalGotNpcGiftLog.Length; i++)
            {
                totalGotNpcGift.Add(pack.totalGotNpcGiftLog[i]);
                if (pack.totalGotNpcRarityLog == null)
                {
                    totalGotNpcRarity.Add(0);
                }
                else if (i < pack.totalGotNpcRarityLog.Length)
                {
                    totalGotNpcRarity.Add(pack.totalGotNpcRarityLog[i]);
                }
                else
                {
                    totalGotNpcRarity.Add(0);
                }
            }
        }
    }

    public class SaveNpcLogPack
    {
        public int[] totalGotNpcGiftLog;
        public int[] totalGotNpcRarityLog;

        public string SetToJson(NpcLog npcLog)
        {
            totalGotNpcGiftLog = npcLog.totalGotNpcGift.ToArray();
            totalGotNpcRarityLog = npcLog.totalGotNpcRarity.ToArray();

            return JsonUtility.ToJson(this);
        }
    }
}
