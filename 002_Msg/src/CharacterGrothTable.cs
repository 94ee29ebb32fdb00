/*
 * Holds a character's profile record and its compact save form, plus a table of growth stats. The
 * save form keeps only the ID and card rarity. LoadData rebuilds every other field by looking that
 * ID up in CharacterDataManager. GrothTable instances are scaled in place by DoMultiply, summed
 * with Add, and dumped to the log as text.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CharacterGrothTable
{
    public class CharacterList
    {
        public int m_ID;
        public string Name;
        public string NameShort;
        public DraIkuseiEnums.InclinationType InclinationType;
        public DraIkuseiEnums.GrowType growType;
        public string GiveCard;
        public DraIkuseiEnums.ProductTag Tag;
        public string SpriteId;
        public string[] BustupFaceIds;
        public Vector2[] BustupFacePositions;
        public Vector3[] BattleMemberSelectFacePositions;
        public Vector3[] BattleModeFacePositions;
        [HideInInspector]
        public DraIkuseiEnums.CardRarity CardRarity;

        /// <summary>
        /// Empty defaults: ID -1, empty strings, None enum values, and rarity set to
        /// IKUSEI_CARD_RARITY_COUNTER. The face arrays are filled so indexing never hits null: 3
        /// face IDs of "000" and 4 positions per array.
        /// </summary>
        public CharacterList()
        {
            m_ID = -1;
            Name = "";
            NameShort = "";
            InclinationType = DraIkuseiEnums.InclinationType.None;
            growType = DraIkuseiEnums.GrowType.GROW_TYPE_NONE;
            GiveCard = "";
            Tag = DraIkuseiEnums.ProductTag.None;
            SpriteId = "";
            CardRarity = DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_COUNTER;
            BustupFaceIds = new string[3] { "000", "000", "000" };

            BustupFacePositions = new Vector2[4] {
                Vector2.zero,
                Vector2.zero,
                Vector2.zero,
                Vector2.zero,
            };
            // Vector2.zero converts implicitly to a Vector3 with z = 0, so these elements start as
            // (0,0,0).
            BattleMemberSelectFacePositions = new Vector3[4]
            {
                Vector2.zero,
                Vector2.zero,
                Vector2.zero,
                Vector2.zero,
            };
            BattleModeFacePositions = new Vector3[4]
            {
                Vector2.zero,
                Vector2.zero,
                Vector2.zero,
                Vector2.zero,
            };
        }

        /// <summary>
        /// Copies profile fields from newData but leaves BustupFacePositions and CardRarity
        /// untouched. The arrays are assigned by reference, so they stay shared with newData's
        /// arrays.
        /// </summary>
        public void Set(CharacterList newData)
        {
            this.m_ID = newData.m_ID;
            this.Name = newData.Name;
            this.NameShort = newData.NameShort;
            this.InclinationType = newData.InclinationType;
            this.growType = newData.growType;
            this.GiveCard = newData.GiveCard;
            this.Tag = newData.Tag;
            this.SpriteId = newData.SpriteId;
            this.BustupFaceIds = newData.BustupFaceIds;
            this.BattleMemberSelectFacePositions = newData.BattleMemberSelectFacePositions;
            this.BattleModeFacePositions = newData.BattleModeFacePositions;
        }

        public void SetCardRare(DraIkuseiEnums.CardRarity cardRarity)
        {
            CardRarity = cardRarity;
        }

        public DraIkuseiEnums.CardRarity GetCardRarity()
        {
            return CardRarity;
        }

        /// <summary>
        /// Only the ID and rarity are persisted. LoadData recovers everything else from the master
        /// lookup by that ID.
        /// </summary>
        public string CreateSaveData()
        {
            SaveCharacterPack saveData = new SaveCharacterPack();
            return saveData.SetToJson(m_ID, CardRarity);
        }

        public void LoadData(string data)
        {
            // The JSON must hold the SaveCharacterPack field names m_ID and m_cardRarity, or those
            // fields keep their defaults.
            SaveCharacterPack saveData = JsonUtility.FromJson<SaveCharacterPack>(data);
            CharacterList source = DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(saveData.m_ID);
            Set(source);
            // Set skips BustupFacePositions, so it is copied here. Rarity comes from the save, not
            // from the master record.
            BustupFacePositions = source.BustupFacePositions;
            SetCardRare(saveData.m_cardRarity);
        }

        public void ShowData()
        {
            Debug.Log(string.Format("|CharacterList| ID:{0} [Name:{1}] [NameShort:{2}] [InclinationType:{3}] [growType:{4}] [GiveCard:{5}] [Tag:{6}]\n",
                m_ID, Name, NameShort, InclinationType, growType, GiveCard, Tag));
        }
    }


    /// <summary>
    /// Serialized by JsonUtility under its field names, so renaming either field stops existing
    /// saves from loading into it.
    /// </summary>
    public class SaveCharacterPack
    {
        public int m_ID;
        public DraIkuseiEnums.CardRarity m_cardRarity;

        /// <summary>
        /// Fills this instance and serializes it, so the returned JSON reflects exactly the two
        /// arguments.
        /// </summary>
        public string SetToJson(int id, DraIkuseiEnums.CardRarity cardRarity)
        {
            this.m_ID = id;
            this.m_cardRarity = cardRarity;
            return JsonUtility.ToJson(this);
        }
    }


    public class GrothTable
    {
        public DraIkuseiEnums.GrowType tableType;
        public int eLv;         //レベル
        public int eHp;         //発言
        public int eCp;         //CP
        public int eCpRecover;  //CP回復
        public int eStr;        //腕力
        public int eVit;        //体力
        public int eInt;        //知
        public int eEnd;        //耐
        public int eAgi;        //素早さ
        public int eLck;        //幸せ
        public GrothTable() { }
        /// <summary>
        /// eLv, eCp and eCpRecover are not parameters and stay 0 here.
        /// </summary>
        public GrothTable(DraIkuseiEnums.GrowType type, int hp, int str, int vit, int intel, int end, int agl, int luk)
        {
            this.tableType = type;
            this.eHp = hp;
            this.eStr = str;
            this.eVit = vit;
            this.eInt = intel;
            this.eEnd = end;
            this.eAgi = agl;
            this.eLck = luk;
        }

        /// <summary>
        /// Mutates this table and returns it for chaining. Each of the seven stats is floored after
        /// scaling, e.g. eHp 15 × 1.5 = 22.5 → 22. eLv, eCp and eCpRecover are not scaled.
        /// </summary>
        public CharacterGrothTable.GrothTable DoMultiply(float mul, bool showDebug = false)
        {
            this.eHp = Mathf.FloorToInt(this.eHp * mul);
            this.eStr = Mathf.FloorToInt(this.eStr * mul);
            this.eVit = Mathf.FloorToInt(this.eVit * mul);
            this.eInt = Mathf.FloorToInt(this.eInt * mul);
            this.eEnd = Mathf.FloorToInt(this.eEnd * mul);
            this.eAgi = Mathf.FloorToInt(this.eAgi * mul);
            this.eLck = Mathf.FloorToInt(this.eLck * mul);

            if (showDebug)
            {
                this.ShowData();
            }

            return this;
        }

        /// <summary>
        /// Adds every stat including eCp and eCpRecover, but not eLv or tableType, which keep this
        /// table's values.
        /// </summary>
        public void Add(GrothTable newGroth)
        {
            this.eHp += newGroth.eHp;
            this.eCp += newGroth.eCp;
            this.eCpRecover += newGroth.eCpRecover;
            this.eStr += newGroth.eStr;
            this.eVit += newGroth.eVit;
            this.eInt += newGroth.eInt;
            this.eEnd += newGroth.eEnd;
            this.eAgi += newGroth.eAgi;
            this.eLck += newGroth.eLck;
        }

        /// <summary>
        /// Builds "label+value" lines under a header and drops the final newline. It logs the text
        /// and also returns it.
        /// </summary>
        public string ShowData()
        {
            Dictionary<string, int> params01 = new Dictionary<string, int>();
            params01.Add("Lv:", eLv);
            params01.Add("発言:", eHp);
            params01.Add("集中初期:", eCp);
            params01.Add("集中回復:", eCpRecover);
            params01.Add("腕力:", eStr);
            params01.Add("体力:", eVit);
            params01.Add("知力:", eInt);
            params01.Add("忍耐:", eEnd);
            params01.Add("素早:", eAgi);
            params01.Add("幸運:", eLck);

            List<KeyValuePair<string, int>> list = params01.ToList();
            string debugStr = "|GrothTable|\n";
            foreach (KeyValuePair<string, int> item in list)
            {
                debugStr += item.Key + item.Value.ToString() + "\n";
            }
            debugStr = debugStr.TrimEnd('\n');
            Debug.Log(debugStr);
            return debugStr;
        }
    }

}
