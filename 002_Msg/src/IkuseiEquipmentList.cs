/*
 * Defines equipment stats and the five-slot loadout that holds them. EquipmenetList catalog
 * entries become SimpleEquipment through GetSimpleEquipment, and EquipmenetPart puts each
 * SimpleEquipment into a slot, or into the sorted Jinki list, by its own EquipmentType. Saving
 * writes only m_ID values through SaveEquipmenetPack, with -1 for an empty slot. Loading turns
 * those IDs back into equipment, either from the IkuseiEquipmenetDataManager data or from the
 * user's battle EquipmentBag. EquipmentProperty holds the eight stat values and the arithmetic
 * that turns them into battle or Ikusei status.
 */
using System.Collections.Generic;
using static DraIkuseiEnums;
using System.Linq;
using UnityEngine;

public class IkuseiEquipmentList
{
    /// <summary>
    /// Eight stat values for one piece of equipment, kept as floats. CaculateBattleStatus
    /// multiplies base stats by them, while CaculateIkuseiStatus truncates them to flat values.
    /// </summary>
    public class EquipmentProperty 
    {
        public float m_hp = 0; //HP
        public float m_cp = 0; //CP
        public float m_str = 0; //力
        public float m_vit = 0; //タフネス
        public float m_int = 0; //知性
        public float m_end = 0; //気合
        public float m_agi = 0; //素早さ
        public float m_lck = 0; //運の良さ

        /// <summary>
        /// Copies all eight values field by field, so later changes to the source do not reach this
        /// instance; SimpleEquipment.Set instead shares the EquipmentProperty reference.
        /// </summary>
        public void Set(EquipmentProperty newEquipmentProperty)
        {
            m_hp = newEquipmentProperty.m_hp;
            m_cp = newEquipmentProperty.m_cp;
            m_str = newEquipmentProperty.m_str;
            m_vit = newEquipmentProperty.m_vit;
            m_int = newEquipmentProperty.m_int;
            m_end = newEquipmentProperty.m_end;
            m_agi = newEquipmentProperty.m_agi;
            m_lck = newEquipmentProperty.m_lck;
        }

        /// <summary>
        /// Multiplies each base stat from property (cast to int) by the matching equipment value,
        /// scales the product by 1 + wakuwakuPower / dividedBy, and rounds it with
        /// GetBattleAddingValue. Example: base m_str 50, equipment m_str 2, wakuwakuPower 10 and
        /// dividedBy 100 give 50 * 2 * 1.1 = 110. With the defaults the factor is 1.01, and an
        /// equipment value of 0 gives 0 for that stat. The input property is not modified.
        /// </summary>
        public CharacterPropertyBase.CharacterBaseProperty CaculateBattleStatus(CharacterPropertyBase.CharacterBaseProperty property,float wakuwakuPower = 1,float dividedBy = 100f)
        {
            
            var battleProperty = new CharacterPropertyBase.CharacterBaseProperty()
            {
                m_hp = GetBattleAddingValue(((int)property.m_hp * m_hp) * (1 + (wakuwakuPower / dividedBy))),
                m_cp = GetBattleAddingValue(((int)property.m_cp * m_cp) * (1 + ((wakuwakuPower / dividedBy)))),
                m_str = GetBattleAddingValue(((int)property.m_str * m_str) * (1 + ((wakuwakuPower / dividedBy)))),
                m_vit = GetBattleAddingValue(((int)property.m_vit * m_vit) * (1 + ((wakuwakuPower / dividedBy)))),
                m_int = GetBattleAddingValue(((int)property.m_int * m_int) * (1 + ((wakuwakuPower / dividedBy)))),
                m_end = GetBattleAddingValue(((int)property.m_end * m_end) * (1 + ((wakuwakuPower / dividedBy)))),
                m_agi = GetBattleAddingValue(((int)property.m_agi * m_agi) * (1 + ((wakuwakuPower / dividedBy)))),
                m_lck = GetBattleAddingValue(((int)property.m_lck * m_lck) * (1 + ((wakuwakuPower / dividedBy)))),
            };
            return battleProperty;
        }

        /// <summary>
        /// Converts to int but floors negative non-whole values instead of truncating toward zero.
        /// For -2.5, int.TryParse fails on its fractional text, so the method returns (int)(-3.5) =
        /// -3. For -2 the parse succeeds and it returns -2. Positive values such as 2.7 truncate to
        /// 2.
        /// </summary>
        private int GetBattleAddingValue(float oriValue)
        {
            var retValue = 0;
            if(oriValue < 0 && !int.TryParse(oriValue.ToString(), out retValue))
            {
                return (int)(oriValue - 1);
            }
            return (int)oriValue;
        }
        
        /// <summary>
        /// Truncates each of the eight values to int with no base stat and no scaling; 3.9 becomes
        /// 3 and -3.9 becomes -3.
        /// </summary>
        public CharacterPropertyBase.CharacterBaseProperty CaculateIkuseiStatus()
        {

            var retValue = new CharacterPropertyBase.CharacterBaseProperty()
            {
                m_hp = (int)m_hp,
                m_cp = (int)m_cp,
                m_str = (int)m_str,
                m_vit = (int)m_vit,
                m_int = (int)m_int,
                m_end = (int)m_end,
                m_agi = (int)m_agi,
                m_lck = (int)m_lck,
            };
            return retValue;
        }

        /// <summary>
        /// Raises the six stats other than m_hp and m_cp by power / dividedBy of themselves,
        /// truncating each increase: m_str 25 with power 10 becomes 25 + (int)2.5 = 27. A negative
        /// power lowers the stats. The method mutates this instance and returns it for chaining, so
        /// calling it on a property shared through SimpleEquipment.Set changes every holder of that
        /// reference.
        /// </summary>
        public EquipmentProperty DoMultiply(float power,float dividedBy = 100)
        {
            // A zero power would add nothing anyway; the early return skips the work.
            if(power == 0)
            {
                return this;
            }
            m_str = m_str + (int)(m_str * (power / dividedBy));
            m_vit = m_vit + (int)(m_vit * (power / dividedBy));
            m_int = m_int + (int)(m_int * (power / dividedBy));
            m_end = m_end + (int)(m_end * (power / dividedBy));
            m_agi = m_agi + (int)(m_agi * (power / dividedBy));
            m_lck = m_lck + (int)(m_lck * (power / dividedBy));
            return this;
        }

        /// <summary>
        /// Plain float sum of all eight values, m_hp and m_cp included, with no truncation.
        /// </summary>
        public float GetEquipmentValue()
        {
            return m_hp + m_cp + m_str + m_vit + m_int + m_end + m_agi + m_lck;
        }

        /// <summary>
        /// Largest of the eight values, starting from 0, so the result is 0 when every value is
        /// zero or negative.
        /// </summary>
        public float GetHighestEquipmentValue()
        {
            float ret = 0;
            if(m_hp > ret)
            {
                ret = m_hp;
            }
            if(m_cp > ret)
            {
                ret = m_cp;
            }
            if(m_str> ret)
            {
                ret = m_str;
            }
            if (m_vit > ret)
            {
                ret = m_vit;
            }
            if (m_int > ret)
            {
                ret = m_int;
            }
            if (m_end > ret)
            {
                ret = m_end;
            }
            if (m_agi > ret)
            {
                ret = m_agi;
            }
            if (m_lck > ret)
            {
                ret = m_lck;
            }
            return ret;
        }

        /// <summary>
        /// Sums only the six stats without m_hp and m_cp, then truncates the total once, so 1.5 +
        /// 1.5 gives 3, not 2.
        /// </summary>
        public int GetEquipmentPropertySum()
        {
            return (int)(m_str + m_vit + m_int + m_end + m_agi + m_lck);
        }
    }

    /// <summary>
    /// One equipment catalog entry; it carries sell locations, price and unlock data that
    /// SimpleEquipment does not copy.
    /// </summary>
    public class EquipmenetList
    {
        public int m_ID;
        public string m_EquipmentName;
        public string m_Description;
        public EquipmentProperty property;
        public EquipmentType EquipmentType;
        /// <summary>
        /// Starts empty rather than null, so callers can iterate it without a null check.
        /// </summary>
        public List<SellCardLocation> SellCardLocations = new List<SellCardLocation>();
        public int Rank;
        public int Price;
        public string BattleEffect;
        public string BattleSe;
        public string UnlockLimit;
        public string languageKey;
        

        /// <summary>
        /// The weapon type passed to the constructor is only a starting value; Set overwrites
        /// EquipmentType and the other copied fields with this entry's values. The result shares
        /// this entry's EquipmentProperty object.
        /// </summary>
        public SimpleEquipment GetSimpleEquipment()
        {
            return new SimpleEquipment(EquipmentType.Equipment_TYPE_WEAPON).Set(this);
        }

        public void ShowData()
        {
            Debug.Log(string.Format("|EquipmenetList| ID:{0} [Name:{1}] [EffectDescription:{2}] [EquipmentType:{3}] [Price:{4}] [UnlockLimit:{5}]\n", m_ID, m_EquipmentName, m_Description, EquipmentType, Price, UnlockLimit));
        }
    }

    /// <summary>
    /// The per-slot form of equipment that EquipmenetPart holds and saves by m_ID; an instance with
    /// m_ID -1 marks an empty slot.
    /// </summary>
    public class SimpleEquipment
    {
        public int m_ID;
        public string m_EquipmentName;
        public string m_Description;
        public EquipmentProperty property;
        public EquipmentType EquipmentType;
        public string BattleEffect;
        public string BattleSe;
        public int Rank;
        public string languageKey;
        /// <summary>
        /// Builds the empty-slot placeholder for equipmentType: ID and Rank -1, both texts "None",
        /// and an EquipmentProperty with every stat 0. SaveEquipmenetPack writes this -1 ID, and
        /// LoadData skips it.
        /// </summary>
        public SimpleEquipment(EquipmentType equipmentType)
        {
            m_ID = -1;
            m_EquipmentName = "None";
            m_Description = "None";
            property = new EquipmentProperty();
            EquipmentType = equipmentType;
            BattleEffect = "";
            BattleSe = "";
            Rank = -1;
            languageKey = "";
        }

        /// <summary>
        /// Copies the catalog fields and returns this. property is assigned by reference, not
        /// copied, so stat changes made through either object are seen by both.
        /// </summary>
        public SimpleEquipment Set(EquipmenetList equipmenetList)
        {
            m_ID = equipmenetList.m_ID;
            m_EquipmentName = equipmenetList.m_EquipmentName;
            m_Description = equipmenetList.m_Description;
            property = equipmenetList.property;
            EquipmentType = equipmenetList.EquipmentType;
            BattleEffect = equipmenetList.BattleEffect;
            BattleSe = equipmenetList.BattleSe;
            Rank = equipmenetList.Rank;
            languageKey = equipmenetList.languageKey;
            return this;
        }

        /// <summary>
        /// Works like the other overload but for a BattleEquipmentList. Rank is not assigned, so it
        /// keeps its current value, which is -1 on a fresh instance.
        /// </summary>
        public SimpleEquipment Set(BattleEquipmentList battleEquipmentList)
        {
            m_ID = battleEquipmentList.m_ID;
            m_EquipmentName = battleEquipmentList.m_EquipmentName;
            m_Description = battleEquipmentList.m_Description;
            property = battleEquipmentList.property;
            EquipmentType = battleEquipmentList.EquipmentType;
            BattleEffect = battleEquipmentList.m_BattleEffect;
            BattleSe = battleEquipmentList.m_BattleSe;
            languageKey = battleEquipmentList.languageKey;
            return this;
        }
    }

    /// <summary>
    /// The five fixed slots plus a Jinki list. Each slot starts as an empty placeholder rather than
    /// null, so m_ID and property can be read right away.
    /// </summary>
    public class EquipmenetPart
    {
        public SimpleEquipment Weapon = new SimpleEquipment(EquipmentType.Equipment_TYPE_WEAPON);
        public SimpleEquipment HeadGear = new SimpleEquipment(EquipmentType.Equipment_TYPE_HEADGEAR);
        public SimpleEquipment Armor = new SimpleEquipment(EquipmentType.Equipment_TYPE_ARMOR);
        public SimpleEquipment Shoes = new SimpleEquipment(EquipmentType.Equipment_TYPE_SHOES);
        public SimpleEquipment Accessory = new SimpleEquipment(EquipmentType.Equipment_TYPE_ACCESSORY);
        public List<SimpleEquipment> Jinki = new List<SimpleEquipment>();
        /// <summary>
        /// Serializes only the slot and Jinki IDs; names and stat values are rebuilt from the data
        /// when it is loaded.
        /// </summary>
        public string CreateSaveData()
        {
            return new SaveEquipmenetPack().SetToJson(this);
        }

        /// <summary>
        /// Restores slots from JSON written by CreateSaveData. With isIkusei, each ID other than -1
        /// is looked up in the IkuseiEquipmenetDataManager data and rebuilt through
        /// GetSimpleEquipment; otherwise the IDs are matched against the battle EquipmentBag.
        /// Either way, SetEquipment places each item by its own EquipmentType, not by the field it
        /// was saved in. A slot with no match keeps its current item, and Jinki is not cleared
        /// first.
        /// </summary>
        public void LoadData(string data,bool isIkusei)
        {
            var loadedData = JsonUtility.FromJson<SaveEquipmenetPack>(data);
            if (isIkusei)
            {
                var allData = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists();
                if (loadedData.Weapon != -1)
                {
                    SetEquipment(allData[loadedData.Weapon].GetSimpleEquipment());
                }
                if (loadedData.HeadGear != -1)
                {
                    SetEquipment(allData[loadedData.HeadGear].GetSimpleEquipment());
                }
                if (loadedData.Armor != -1)
                {
                    SetEquipment(allData[loadedData.Armor].GetSimpleEquipment());
                }
                if (loadedData.Shoes != -1)
                {
                    SetEquipment(allData[loadedData.Shoes].GetSimpleEquipment());
                }
                if (loadedData.Accessory != -1)
                {
                    SetEquipment(allData[loadedData.Accessory].GetSimpleEquipment());
                }
                // Jinki IDs are appended straight to the list, which skips SetEquipment's
                // duplicate check and ID sort. The list keeps the saved order, which is ascending
                // when the saved list was built through SetEquipment.
                if (loadedData.Jimki.Length != 0)
                {
                    foreach (var item in loadedData.Jimki)
                    {
                        Jinki.Add(allData[item].GetSimpleEquipment());
                    }
                }
            }
            else
            {
                // The battle branch restores only the five slots; the Jimki IDs are not read here.
                var dataPool = new List<int>();
                dataPool.Add(loadedData.Weapon);
                dataPool.Add(loadedData.HeadGear);
                dataPool.Add(loadedData.Armor);
                dataPool.Add(loadedData.Shoes);
                dataPool.Add(loadedData.Accessory);
                foreach(var item in dataPool)
                {
                    // Takes the first bag item with the saved ID, even if another party member
                    // already wears it; LoadBattleEquipmentData is the variant that skips copies
                    // already in use.
                    var findEquiptment = MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag.Where(i => i.m_ID == item).ToList();
                    if (findEquiptment.Count > 0)
                    {
                        SetEquipment(findEquiptment.First());
                    }
                }
            }

        }
        /// <summary>
        /// Works like the battle branch of LoadData, but for each saved ID it picks the first bag
        /// copy that IsEquipmentInParty reports as not used in partyIndex's party, so two copies of
        /// one item can go to two characters. If every copy is taken, the slot keeps what it had.
        /// Jinki IDs are not restored.
        /// </summary>
        public void LoadBattleEquipmentData(string data,PartyIndex partyIndex)
        {
            var loadedData = JsonUtility.FromJson<SaveEquipmenetPack>(data);
            var dataPool = new List<int>();
            dataPool.Add(loadedData.Weapon);
            dataPool.Add(loadedData.HeadGear);
            dataPool.Add(loadedData.Armor);
            dataPool.Add(loadedData.Shoes);
            dataPool.Add(loadedData.Accessory);
            foreach (var item in dataPool)
            {
                var dataPool2 = MonoSingleton<DRAUserData>.Instance.BattleData;
                var partyCharacterDatas = dataPool2.PartyCharacterBattleDataDictionary[partyIndex];
                var findEquiptment = MonoSingleton< DRAUserData>.Instance.BattleData.EquipmentBag.Where(i => i.m_ID == item).ToList();
                for (int i = 0; i < findEquiptment.Count; i++)
                {
                    // The break stops at the first free copy, so each saved ID fills at most one
                    // slot.
                    if(!dataPool2.IsEquipmentInParty(partyCharacterDatas, findEquiptment[i]))
                    {
                        SetEquipment(findEquiptment[i]);
                        break;
                    }
                }
            }

        }
        /// <summary>
        /// Puts equipment into the slot named by its own EquipmentType and replaces what was there.
        /// A Jinki item is added only if that exact instance is not already in the list, which is
        /// reference equality because SimpleEquipment defines no Equals; the list is then sorted by
        /// ascending m_ID. Any other type is ignored. Passing null throws when EquipmentType is
        /// read.
        /// </summary>
        public void SetEquipment(SimpleEquipment equipment)
        {
            switch (equipment.EquipmentType)
            {
                case EquipmentType.Equipment_TYPE_WEAPON:
                    Weapon = equipment;
                    break;
                case EquipmentType.Equipment_TYPE_HEADGEAR:
                    HeadGear = equipment;
                    break;
                case EquipmentType.Equipment_TYPE_ARMOR:
                    Armor = equipment;
                    break;
                case EquipmentType.Equipment_TYPE_SHOES:
                    Shoes = equipment;
                    break;
                case EquipmentType.Equipment_TYPE_ACCESSORY:
                    Accessory = equipment;
                    break;
                case EquipmentType.Equipment_TYPE_JINKI:
                    if(Jinki.Contains(equipment) == false)
                    {
                        Jinki.Add(equipment);
                        // A single item needs no sorting; with more, IDs 7 and 3 are reordered to
                        // 3 and 7.
                        if(Jinki.Count >1)
                        {
                            Jinki.Sort(delegate (SimpleEquipment a, SimpleEquipment b) {
                                return a.m_ID.CompareTo(b.m_ID);
                            });
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns whatever occupies one of the five slots, which is a placeholder when the slot is
        /// empty. Jinki and any other type return null, so callers must check for null.
        /// </summary>
        public SimpleEquipment GetEquipment(EquipmentType equipmentType)
        {
            switch(equipmentType)
            {
                case EquipmentType.Equipment_TYPE_WEAPON:
                    return Weapon;
                case EquipmentType.Equipment_TYPE_HEADGEAR:
                    return HeadGear;
                case EquipmentType.Equipment_TYPE_ARMOR:
                    return Armor;
                case EquipmentType.Equipment_TYPE_SHOES:
                    return Shoes;
                case EquipmentType.Equipment_TYPE_ACCESSORY:
                    return Accessory;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Compares by reference against the five slots only. A different instance with the same
        /// m_ID, or an item held in Jinki, gives false.
        /// </summary>
        public bool HavingSameEquipment(SimpleEquipment equipment)
        {
            if (Weapon == equipment
                || HeadGear == equipment
                || Armor == equipment
                || Shoes == equipment
                || Accessory == equipment)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empties a slot by installing a fresh placeholder instead of null, so later reads of m_ID
        /// or property still work and the slot saves as -1. Jinki and any unmatched type are left
        /// unchanged.
        /// </summary>
        public void ReleaseEquipment(EquipmentType equipmentType)
        {
            switch (equipmentType)
            {
                case EquipmentType.Equipment_TYPE_WEAPON:
                    Weapon = new SimpleEquipment(EquipmentType.Equipment_TYPE_WEAPON);
                    break;
                case EquipmentType.Equipment_TYPE_HEADGEAR:
                    HeadGear = new SimpleEquipment(EquipmentType.Equipment_TYPE_HEADGEAR);
                    break;
                case EquipmentType.Equipment_TYPE_ARMOR:
                    Armor = new SimpleEquipment(EquipmentType.Equipment_TYPE_ARMOR);
                    break;
                case EquipmentType.Equipment_TYPE_SHOES:
                    Shoes = new SimpleEquipment(EquipmentType.Equipment_TYPE_SHOES);
                    break;
                case EquipmentType.Equipment_TYPE_ACCESSORY:
                    Accessory = new SimpleEquipment(EquipmentType.Equipment_TYPE_ACCESSORY);
                    break;
            }
        }

        public void ReleaseAllEquipment()
        {
            // Casts the values 1 through 5 to EquipmentType and releases each. Only values that
            // match one of ReleaseEquipment's five cases reset a slot, and Jinki is never touched.
            for(int i = 1;i < 6;i++)
            {
                ReleaseEquipment(((EquipmentType)i));
            }
        }
    }

    /// <summary>
    /// JSON shape for an EquipmenetPart: one m_ID per slot, -1 for an empty slot, and the Jinki IDs
    /// in list order under Jimki.
    /// </summary>
    public class SaveEquipmenetPack
    {
        public int Weapon;
        public int HeadGear;
        public int Armor;
        public int Shoes;
        public int Accessory;
        public int[] Jimki;

        /// <summary>
        /// Fills the fields from equipmenet and returns JsonUtility's JSON for this object. The
        /// five slots must be non-null because their m_ID is read directly.
        /// </summary>
        public string SetToJson(EquipmenetPart equipmenet)
        {
            Weapon = equipmenet.Weapon.m_ID;
            HeadGear = equipmenet.HeadGear.m_ID;
            Armor = equipmenet.Armor.m_ID;
            Shoes = equipmenet.Shoes.m_ID;
            Accessory = equipmenet.Accessory.m_ID;
            List<int> JimikIDs = new List<int>();
            for (int i = 0; i < equipmenet.Jinki.Count; i++)
            {
                JimikIDs.Add(equipmenet.Jinki[i].m_ID);
            }
            Jimki = JimikIDs.ToArray();
            return JsonUtility.ToJson(this);
        }
    }

}
