/*
 * Keeps the battle-side user state: five party slots, an equipment bag, element counts,
 * per-hierarchy mission flags, the highest cleared level, reward levels taken and arena (tougi)
 * score tables. Each collection has a Save method that flattens it into a delimited string, passes
 * it through DraEncoder.Encrypt and hands it to SimpleSaveTextFile under UserDataFile, and a Load
 * method that decrypts and parses it back. Element, equipment, mission, level, reward and arena
 * changes save at once through their methods, while party edits stay in memory until SavePartyData
 * is called. Element IDs 171, 172 and 173 are routed to DRACoinManager coin counts instead of
 * ElementBag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public partial class DRAUserData : MonoSingleton<DRAUserData>
{
    public class CharacterBattleData
    {
        //キャラクターデータ
        public Dictionary<DraIkuseiEnums.PartyIndex, List<CharacterIkuseiData>> PartyCharacterBattleDataDictionary;

        //装備データ
        public List<IkuseiEquipmentList.SimpleEquipment> EquipmentBag;

        //エレメントデータ
        public Dictionary<int, int> ElementBag;

        //バトルの記録
        public Dictionary<int, List<bool>> BattleMissionClearRecord;

        //最高Level(階層のIDと考えていい)
        public int HighestBattleLevel;

        //闘技場の記録
        public Dictionary<int, List<TougiRecordData>> TougiRecord;

        /// <summary>
        /// Slot last handed out by GetParty or read by LoadLastSelectPartyIndex; GetLastSelectParty
        /// and GetNextParty start from it.
        /// </summary>
        public DraIkuseiEnums.PartyIndex lastSelectPartyIndex;
        /// <summary>
        /// One-based page number of the last slot: a slot whose cast value is 2 gives page 3.
        /// </summary>
        public int LastTeamPage => (int)lastSelectPartyIndex + 1;

        /// <summary>
        /// Names under UserDataFile that ClearAllData deletes one by one; filled by the
        /// constructor.
        /// </summary>
        private List<string> fileNameList;
        /// <summary>
        /// Hierarchy IDs whose reward was already taken; UpdateGotRewardLevel adds each ID once and
        /// the list is saved as comma-separated numbers.
        /// </summary>
        public List<int> GotRewardLevel;


        /// <summary>
        /// Creates every collection empty and adds the five party keys 0 to 4, so the dictionary
        /// indexer in the party methods finds each slot even before any party file is loaded.
        /// HighestBattleLevel stays 0 here; LoadHighestBattleLevelData turns a missing file into 1.
        /// </summary>
        public CharacterBattleData()
        {
            PartyCharacterBattleDataDictionary =
                new Dictionary<DraIkuseiEnums.PartyIndex, List<CharacterIkuseiData>>();
            EquipmentBag = new List<IkuseiEquipmentList.SimpleEquipment>();
            BattleMissionClearRecord = new Dictionary<int, List<bool>>();
            GotRewardLevel = new List<int>();
            TougiRecord = new Dictionary<int, List<TougiRecordData>>();
            ElementBag = new Dictionary<int, int>();

            // This local list hides the field of the same name until it is stored once all names
            // are added.
            List<string> fileNameList = new List<string>();
            fileNameList.Add("party.data");
            fileNameList.Add("lastPartyIndex.data");
            fileNameList.Add("Equipment.data");
            fileNameList.Add("Element.data");
            fileNameList.Add("MissionRecord.data");
            fileNameList.Add("GotRewardLevel.data");
            fileNameList.Add("HighestBattleLevel.data");
            fileNameList.Add("tougiRecord.data");
            fileNameList.Add("BattleMenuRecord.data");
            this.fileNameList = fileNameList;
            // Casts 0 to 4 to PartyIndex, so these five values are the keys every other party
            // method indexes with.
            for (int i = 0; i < 5; i++)
            {
                PartyCharacterBattleDataDictionary.Add((DraIkuseiEnums.PartyIndex)i,
                    new List<CharacterIkuseiData>());
            }
        }


        #region party

        /// <summary>
        /// Stores the caller's list object itself, so later changes to that list show up in the
        /// slot; nothing is saved here.
        /// </summary>
        public void SetParty(DraIkuseiEnums.PartyIndex index, List<CharacterIkuseiData> members)
        {
            PartyCharacterBattleDataDictionary[index] = members;
        }

        /// <summary>
        /// A slot holds at most four members; a fifth add is dropped without notice or save.
        /// </summary>
        public void AddMemberToParty(DraIkuseiEnums.PartyIndex index, CharacterIkuseiData members)
        {
            if (PartyCharacterBattleDataDictionary[index].Count < 4)
            {
                PartyCharacterBattleDataDictionary[index].Add(members);
            }
        }

        /// <summary>
        /// List.Remove compares with Equals, which CharacterIkuseiData does not override, so only
        /// that same object is removed, not another instance of the same character.
        /// </summary>
        public void RemoveMemberFromParty(DraIkuseiEnums.PartyIndex index, CharacterIkuseiData members)
        {
            if (PartyCharacterBattleDataDictionary[index].Contains(members))
            {
                PartyCharacterBattleDataDictionary[index].Remove(members);
            }
        }

        /// <summary>
        /// 選ぶ場所番号目が入っているなら入れ替え
        /// </summary>
        public void ChangeMemberToParty(DraIkuseiEnums.PartyIndex index, CharacterIkuseiData members, int memberIndex)
        {
            //memberのIndexを4以上に設定しても編集できない
            if (memberIndex >= 4)
            {
                // Slots are 0 to 3, so any index of 4 or more leaves the party unchanged.
                return;
            }

            //入れようとしているメンバーは既にパーティーに入っているか
            bool memberIsInTheParty = PartyCharacterBattleDataDictionary[index].Select(s => s.CharacterInfo.m_ID)
                .Contains(members.CharacterInfo.m_ID);
            // Only read when the member is already in the party; it then holds that member's
            // current slot.
            int targetIndex = 0;

            if (memberIsInTheParty)
            {
                //パーティーに入っているメンバーを抜き取る
                var removeMemberTmp = PartyCharacterBattleDataDictionary[index].Where(s =>
                        s.CharacterInfo.m_ID == members.CharacterInfo.m_ID)
                    .ElementAt(0);
                // Presence is decided by CharacterInfo.m_ID, so a different object for the same
                // character counts as already in the party and its slot is found here.
                targetIndex = PartyCharacterBattleDataDictionary[index].IndexOf(removeMemberTmp);
            }

            //入れようとしている位置がパーティーの人数と変わらないか、入れ替えようとしている場合は入れ替える
            if (memberIndex >= PartyCharacterBattleDataDictionary[index].Count)
            {
                // Target slot is past the end: an already present character is replaced in its own
                // slot by the new object rather than moved. Example: party [A, B], placing A' at
                // index 3 gives [A', B].
                if (memberIsInTheParty)
                {
                    PartyCharacterBattleDataDictionary[index][targetIndex] = members;
                }
                else
                {
                    // New character: appended at the end, not at memberIndex, and still capped at
                    // four. Example: with two members, memberIndex 3 puts it at index 2.
                    AddMemberToParty(index, members);
                }
            }
            else
            {
                if (memberIsInTheParty)
                {
                    // The member already in the party gives up its old slot to whoever sits in the
                    // target slot, which makes this a swap. Example: [A, B, C], placing C at 0:
                    // targetIndex 2 takes A, then slot 0 takes C, giving [C, B, A]. When the
                    // target is its own slot the list only gets the new object.
                    PartyCharacterBattleDataDictionary[index][targetIndex] =
                        PartyCharacterBattleDataDictionary[index][memberIndex];
                }

                PartyCharacterBattleDataDictionary[index][memberIndex] = members;
            }
        }

        /// <summary>
        /// Puts in a fresh list, so code still holding the old list keeps its members.
        /// </summary>
        public void ClearParty(DraIkuseiEnums.PartyIndex index)
        {
            PartyCharacterBattleDataDictionary[index] = new List<CharacterIkuseiData>();
        }

        /// <summary>
        /// Each call records the slot and saves it to lastPartyIndex.data, so merely reading a
        /// party changes which one GetLastSelectParty and GetNextParty use. The returned list is
        /// the live slot.
        /// </summary>
        public List<CharacterIkuseiData> GetParty(DraIkuseiEnums.PartyIndex index)
        {
            lastSelectPartyIndex = index;
            SaveLastSelectPartyIndex();
            return PartyCharacterBattleDataDictionary[index];
        }

        public List<CharacterIkuseiData> GetLastSelectParty()
        {
            // Reads the recorded slot without saving anything.
            return PartyCharacterBattleDataDictionary[lastSelectPartyIndex];
        }

        /// <summary>
        /// Steps from the last selected slot and wraps by clamping rather than modulo: slot 4 plus
        /// 1 gives 5, which becomes PARTY_01; slot 0 minus 1 becomes PARTY_05; slot 4 plus 2 gives
        /// 6, which also becomes PARTY_01. The result goes through GetParty, so the new slot is
        /// recorded and saved.
        /// </summary>
        public List<CharacterIkuseiData> GetNextParty(int offset)
        {
            int before = (int)lastSelectPartyIndex + offset;
            DraIkuseiEnums.PartyIndex afterIndex;
            if (before >= 5)
            {
                afterIndex = DraIkuseiEnums.PartyIndex.PARTY_01;
            }
            else if (before < 0)
            {
                afterIndex = DraIkuseiEnums.PartyIndex.PARTY_05;
            }
            else
            {
                afterIndex = (DraIkuseiEnums.PartyIndex)before;
            }

            return GetParty(afterIndex);
        }

        /// <summary>
        /// Sums each member's GetBattleValue; an empty party gives 0.
        /// </summary>
        public int GetBattleValue(List<CharacterIkuseiData> party)
        {
            int ret = 0;
            for (int i = 0; i < party.Count; i++)
            {
                ret += party[i].GetBattleValue();
            }

            return ret;
        }

        /// <summary>
        /// Picks the first empty slot met while enumerating the dictionary; if PARTY_04 is reached
        /// full before an empty slot is met, it returns without creating anything. The new party
        /// has four random members and is set without saving.
        /// </summary>
        public void CreateRandomParty()
        {
            DraIkuseiEnums.PartyIndex partyIndex = DraIkuseiEnums.PartyIndex.PARTY_01;
            foreach (var key in PartyCharacterBattleDataDictionary)
            {
                if (key.Value.Count == 0)
                {
                    partyIndex = key.Key;
                    break;
                }

                if (key.Key == DraIkuseiEnums.PartyIndex.PARTY_04)
                {
                    return;
                }
            }


            var party = new List<CharacterIkuseiData>();
            for (int i = 0; i < 4; i++)
            {
                CharacterIkuseiData data = new CharacterIkuseiData();
                CharacterGrothTable.CharacterList randomCharacter = GetRandomCharacter();
                // Random.Range with ints excludes the maximum, so the rarity cast is 0 to 3.
                int cardRarity = UnityEngine.Random.Range(0, 4);
                data.SetIkuseiCharacter(randomCharacter.m_ID, (DraIkuseiEnums.CardRarity)cardRarity);
                SetRandomSkill(data);
                SetRandomEquipment(data);
                party.Add(data);
            }

            SetParty(partyIndex, party);
        }

        /// <summary>
        /// Gives 1 to 5 skills (Random.Range(1, 6)), each drawn from the active skill list and
        /// redrawn until its m_PlayerEnable is 1; the same skill can be drawn twice. The retry loop
        /// only ends on such a skill, so the list needs at least one.
        /// </summary>
        private void SetRandomSkill(CharacterIkuseiData characterData)
        {
            characterData.LearnedSkills = new DraCharacterSkill.CharacterSkillPack();

            var selectedSkill = new List<DraCharacterSkill.SkillNamePack>();

            int learnSkillnum = UnityEngine.Random.Range(1, 6);

            for (int i = 0; i < learnSkillnum; i++)
            {
                DraCharacterSkill.SkillNamePack newSkillNamePack = new DraCharacterSkill.SkillNamePack();
                DraCharacterSkill.CharacterSkillBase newSkill = new DraCharacterSkill.CharacterSkillBase();


                //randomでスキル習得させる
                var skillIDEnums = DataConvertBase<SkillDataManager>.Instance.GetActiveSkillIDList();
                var getSkillID = skillIDEnums[
                    UnityEngine.Random.Range(0, skillIDEnums.Count)];

                var skillData =
                    DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(getSkillID);

                while (skillData.m_PlayerEnable != 1)
                {
                    getSkillID = skillIDEnums[
                        UnityEngine.Random.Range(0, skillIDEnums.Count)];
                    skillData =
                        DataConvertBase<SkillDataManager>.Instance.GetSkillBySkillId(getSkillID);
                }

                newSkill.Set(skillData);
                newSkillNamePack.Set(newSkill);

                selectedSkill.Add(newSkillNamePack);
            }

            characterData.LearnedSkills.SetNewLeranedSkills(selectedSkill);
        }

        /// <summary>
        /// For equipment types 1 to 5 in turn, Random.Range(1, 11) yields 1 to 10 and values 6 to
        /// 10 pass, an even chance per slot; a passing slot takes a random bag item of that type,
        /// or stays empty if the bag has none. Items come from the singleton's BattleData bag and
        /// are not removed, so one item can end up on several members.
        /// </summary>
        private void SetRandomEquipment(CharacterIkuseiData characterData)
        {
            characterData.EquipmentInfo = new IkuseiEquipmentList.EquipmenetPart();

            for (int i = 1; i < 6; i++)
            {
                if (UnityEngine.Random.Range(1, 11) > 5)
                {
                    var haveEquipment = MonoSingleton<DRAUserData>.Instance.BattleData.EquipmentBag
                        .Where(e => (int)e.EquipmentType == i).ToList();
                    if (haveEquipment.Count == 0)
                    {
                        continue;
                    }

                    int getEquipNum = UnityEngine.Random.Range(0, haveEquipment.Count);
                    var getEquipment = haveEquipment[getEquipNum];
                    characterData.EquipmentInfo.SetEquipment(getEquipment);
                }
            }
        }

        /// <summary>
        /// Uniform pick over the whole character list, which must not be empty.
        /// </summary>
        private CharacterGrothTable.CharacterList GetRandomCharacter()
        {
            var characterList = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary();
            int randomReturn = UnityEngine.Random.Range(0, characterList.Count);
            return characterList[randomReturn];
        }

        #endregion

        #region equipment

        /// <summary>
        /// Appends and saves the whole bag at once.
        /// </summary>
        public void AddEquipment(IkuseiEquipmentList.SimpleEquipment equipment)
        {
            EquipmentBag.Add(equipment);
            SaveEquipmentData();
        }

        /// <summary>
        /// True as soon as any member's equipment part reports the same equipment; an empty party
        /// gives false.
        /// </summary>
        public bool IsEquipmentInParty(List<CharacterIkuseiData> party, IkuseiEquipmentList.SimpleEquipment equipment)
        {
            for (int i = 0; i < party.Count; i++)
            {
                var isResult = party[i].EquipmentInfo.HavingSameEquipment(equipment);
                if (isResult) return true;
            }

            return false;
        }

        #endregion

        #region element

        /// <summary>
        /// Looks in three places in order: IDs 171, 172 and 173 read coin counts from
        /// DRACoinManager; other IDs read ElementBag; IDs not in the bag are mapped through the
        /// element's name_Key to a battle equipment, and the number of bag items with that
        /// equipment's m_ID is returned. Anything else gives 0.
        /// </summary>
        public int GetElementCount(int elementID)
        {
            switch (elementID)
            {
                case 171:
                    {
                        return DRACoinManager.Instance.GetDataByEnum(CoinType.Monokuma);
                    }
                case 172:
                    {
                        return DRACoinManager.Instance.GetDataByEnum(CoinType.GoldMonokuma);
                    }
                case 173:
                    {
                        return DRACoinManager.Instance.GetDataByEnum(CoinType.Monomi);
                    }

                default:
                    {
                        if (ElementBag.ContainsKey(elementID))
                        {
                            return ElementBag[elementID];
                        }
                        else
                        {
                            //装備の場合カウント
                            var languageKey = DataConvertBase<ElementDataManager>.Instance.GetElementByID(elementID)
                                .name_Key;

                            var equip = DataConvertBase<IkuseiEquipmenetDataManager>.Instance
                                .GetBattleEquipmentByLangungeKey(languageKey);
                            if (equip != null)
                            {
                                // Every copy with the same m_ID counts, so three copies of one
                                // item give 3.
                                if (EquipmentBag.Where(item => item.m_ID == equip.m_ID).Count() > 0)
                                {
                                    return EquipmentBag.Where(item => item.m_ID == equip.m_ID).Count();
                                }
                            }
                        }

                        return 0;
                    }
            }
        }

        /// <summary>
        /// A coin ID already present in ElementBag sends the amount to DRACoinManager; any other
        /// present ID adds to its count. An ID not yet present, coin IDs included, gets a new
        /// ElementBag entry holding addCount. The bag is saved in every case.
        /// </summary>
        public void AddElement(int elementID, int addCount = 1)
        {
            if (ElementBag.ContainsKey(elementID))
            {
                switch (elementID)
                {
                    case 171:
                        {
                            DRACoinManager.Instance.AddDataByEnum(CoinType.Monokuma, addCount);
                            break;
                        }

                    case 172:
                        {
                            DRACoinManager.Instance.AddDataByEnum(CoinType.GoldMonokuma, addCount);
                            break;
                        }

                    case 173:
                        {
                            DRACoinManager.Instance.AddDataByEnum(CoinType.Monomi, addCount);
                            break;
                        }
                    default:
                        {
                            ElementBag[elementID] += addCount;
                            break;
                        }
                }
            }
            else
            {
                ElementBag.Add(elementID, addCount);
            }

            SaveElementData();
        }

        /// <summary>
        /// Coin IDs are taken off DRACoinManager first. A bag entry drops by minusCount and is
        /// removed at 0 or less, so 3 minus 5 removes the entry instead of storing -2. An ID not in
        /// the bag is treated as equipment: MinusEquipment removes minusCount items and unequips
        /// party members, and this path calls no Save method.
        /// </summary>
        public void MinusElement(int elementID, int minusCount)
        {
            if (CheckMinusCoin(elementID, minusCount))
            {
                return;
            }

            if (ElementBag.ContainsKey(elementID))
            {
                var newValue = ElementBag[elementID] - minusCount;
                if (newValue > 0)
                {
                    ElementBag[elementID] = newValue;
                }
                else
                {
                    ElementBag.Remove(elementID);
                }

                SaveElementData();
            }
            else
            {
                MinusEquipment(elementID, minusCount);
            }
        }

        /// <summary>
        /// Performs the coin decrease itself and reports whether the ID was a coin, so MinusElement
        /// stops there for 171 to 173.
        /// </summary>
        private bool CheckMinusCoin(int elementID, int minusCount)
        {
            switch (elementID)
            {
                case 171:
                    DRACoinManager.Instance.DecreaseDataByEnum(CoinType.Monokuma, minusCount);
                    return true;

                case 172:
                    DRACoinManager.Instance.DecreaseDataByEnum(CoinType.GoldMonokuma, minusCount);
                    return true;

                case 173:
                    DRACoinManager.Instance.DecreaseDataByEnum(CoinType.Monomi, minusCount);
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Removes one item per pass, matching the element's name_Key against each item's
        /// languageKey. It prefers an item no party member holds; only when every copy is worn does
        /// it take the first one, strip it from every member holding it and remove it. With no copy
        /// left, First throws InvalidOperationException.
        /// </summary>
        private void MinusEquipment(int elementID, int minusCount)
        {
            string equipNameKey = DataConvertBase<ElementDataManager>.Instance.GetElementByID(elementID)
                .name_Key;
            for (int i = 0; i < minusCount; i++)
            {
                // Rebuilt on every pass because the previous removal changes which copies remain.
                var unequipmentedList = GetUnEquipmentedList(equipNameKey);
                if (unequipmentedList.Count > 0)
                {
                    EquipmentBag.Remove(unequipmentedList.First());
                }
                else
                {
                    var removeEquipment = EquipmentBag.Where(e => e.languageKey == equipNameKey).First();
                    AllCharacterReleaseEquipment(removeEquipment);
                    EquipmentBag.Remove(removeEquipment);
                }
            }
        }

        /// <summary>
        /// Starts from every bag item with the key and drops each one that any member of any slot
        /// reports as the same equipment.
        /// </summary>
        private List<IkuseiEquipmentList.SimpleEquipment> GetUnEquipmentedList(string equipNameKey)
        {
            var unUsedEquipment = EquipmentBag.Where(e => e.languageKey == equipNameKey).ToList();

            foreach (var pt in PartyCharacterBattleDataDictionary)
            {
                foreach (var member in pt.Value)
                {
                    unUsedEquipment = unUsedEquipment.Where(e => !member.EquipmentInfo.HavingSameEquipment(e))
                        .ToList();
                }
            }

            return unUsedEquipment;
        }

        /// <summary>
        /// Clears the slot of that equipment's type on every member of every slot who holds the
        /// same equipment.
        /// </summary>
        private void AllCharacterReleaseEquipment(IkuseiEquipmentList.SimpleEquipment removeEquipment)
        {
            foreach (var party in PartyCharacterBattleDataDictionary)
            {
                foreach (var member in party.Value)
                {
                    if (member.EquipmentInfo.HavingSameEquipment(removeEquipment))
                    {
                        member.EquipmentInfo.ReleaseEquipment(removeEquipment.EquipmentType);
                    }
                }
            }
        }

        #endregion

        #region battle record

        /// <summary>
        /// An unknown hierarchy gets three false flags added to the dictionary, so it appears in
        /// the next SaveMissionRecordData even though nothing is saved here.
        /// </summary>
        public List<bool> GetBattleMissionRecord(int hierarchyID)
        {
            if (!BattleMissionClearRecord.ContainsKey(hierarchyID))
            {
                BattleMissionClearRecord.Add(hierarchyID,
                    new List<bool>() { false, false, false });
            }

            return BattleMissionClearRecord[hierarchyID];
        }

        /// <summary>
        /// Counts true flags across all hierarchies; no records give 0.
        /// </summary>
        public int GetBattleMissionTotalClearCount()
        {
            int cleared = 0;
            foreach (var record in BattleMissionClearRecord)
            {
                foreach (var missionRecord in record.Value)
                {
                    if (missionRecord)
                    {
                        cleared += 1;
                    }
                }
            }

            return cleared;
        }

        /// <summary>
        /// Stores the caller's list itself and saves. LoadMissionRecordData reads exactly three
        /// flags per hierarchy, so lists saved here need at least three entries.
        /// </summary>
        public void UpdateBattleMissionRecord(int hierarchyID, List<bool> newRecord)
        {
            if (!BattleMissionClearRecord.ContainsKey(hierarchyID))
            {
                BattleMissionClearRecord.Add(hierarchyID, newRecord);
            }
            else
            {
                BattleMissionClearRecord[hierarchyID] = newRecord;
            }

            SaveMissionRecordData();
        }

        /// <summary>
        /// Only a level at or above the current one is taken, then clamped to 1 through
        /// MaxHierarchyID. Example: current 4 and ID 4 re-saves 4; current 0 and ID 0 stores 1.
        /// </summary>
        public void UpdateBattleHighestLevel(int hierarchyID)
        {
            if (hierarchyID >= HighestBattleLevel)
            {
                HighestBattleLevel =
                    Mathf.Clamp(hierarchyID, 1, DataConvertBase<MissionDataManager>.Instance.MaxHierarchyID);
                SaveHightestLevelData();
            }
        }

        /// <summary>
        /// Adds the ID once but saves on every call.
        /// </summary>
        public void UpdateGotRewardLevel(int hierarchyID)
        {
            if (!GotRewardLevel.Contains(hierarchyID))
            {
                GotRewardLevel.Add(hierarchyID);
            }

            SaveGotRewardLevel();
        }

        #endregion

        #region save load

        /// <summary>
        /// Writes "slot_member_member_;" per slot, each member as "id|rarity|equipment". Example:
        /// slot 0 with one member of ID 12, rarity 1 and equipment string E gives "0_12|1|E_;". The
        /// loader splits on ';', '_' and '|', so the equipment string must contain none of them.
        /// </summary>
        public void SavePartyData()
        {
            var returnValue = "";
            foreach (var item in PartyCharacterBattleDataDictionary)
            {
                var returnS = (int)item.Key + "_";
                {
                    foreach (var data in item.Value)
                    {
                        returnS += data.CharacterInfo.m_ID + "|" + (int)data.CharacterInfo.CardRarity
                                                           + "|" + data.EquipmentInfo.CreateSaveData()
                                   + "_";
                    }
                }
                returnValue += returnS + ";";
            }

            returnValue = DraEncoder.Encrypt(returnValue);

            SimpleSaveTextFile.StockTextInMemory(
                Path.Combine("UserDataFile", "party.data"),
                returnValue, SimpleDirRoot.PersistentDataPath,
                SimpleFileActionTypes.Byte
            );
        }

        /// <summary>
        /// A missing file leaves the in-memory slots untouched. The piece after the trailing ';' is
        /// empty and skipped. Each saved slot gets a fresh list before members are read from pieces
        /// 1 to 4, stopping at the first empty piece: "0_12|1|E_" splits into "0", "12|1|E" and "",
        /// so one member is read. Each member loads its finished save through DoLoadAll(false),
        /// then the battle equipment from the party string on top.
        /// </summary>
        public void LoadPartyData()
        {
            try
            {
                string loadValue = SimpleSaveTextFile.ReadTextFromMemory(
                    Path.Combine("UserDataFile", "party.data"),
                    SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
                if (loadValue == "")
                {
                    return;
                }

                loadValue = DraEncoder.Decrypt(loadValue);

                var splitData = loadValue.Split(';');
                for (int i = 0; i < splitData.Length - 1; i++)
                {
                    var loadPartyData = splitData[i].Split('_');
                    var partyIndex = (DraIkuseiEnums.PartyIndex)int.Parse(loadPartyData[0]);

                    var party = new List<CharacterIkuseiData>();

                    SetParty(partyIndex, party);
                    for (int sn = 1; sn < 5; sn++)
                    {
                        if (loadPartyData[sn] == "" || loadPartyData[sn] == ";")
                        {
                            break;
                        }

                        var loadCharacterData = loadPartyData[sn].Split('|');
                        CharacterIkuseiData newCharacterData = new CharacterIkuseiData();
                        newCharacterData.SetIkuseiCharacter(int.Parse(loadCharacterData[0]),
                            (DraIkuseiEnums.CardRarity)int.Parse(loadCharacterData[1]));
                        newCharacterData.DoLoadAll(false);
                        newCharacterData.EquipmentInfo.LoadBattleEquipmentData(loadCharacterData[2], partyIndex);

                        party.Add(newCharacterData);
                    }
                }
            }
            catch (Exception)
            {
                // Any parse or load error lands here: the stocked party file is deleted, while
                // slots already rebuilt in this call stay in memory.
                Debug.Log(" clear party Data");
                SimpleSaveTextFile.DeleteStockText(
                    Path.Combine("UserDataFile", "party.data"),
                    SimpleDirRoot.PersistentDataPath);
            }
        }

        /// <summary>
        /// Saved as "lastSelectPartyIndex:&lt;n&gt;", e.g. "lastSelectPartyIndex:2".
        /// </summary>
        public void SaveLastSelectPartyIndex()
        {
            var returnS = $"lastSelectPartyIndex:{(int)lastSelectPartyIndex}";
            var saveFilePath = Path.Combine("UserDataFile", "lastPartyIndex.data");

            returnS = DraEncoder.Encrypt(returnS);

            SimpleSaveTextFile.StockTextInMemory(
                saveFilePath,
                returnS, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte
            );
        }

        /// <summary>
        /// No file resets to PARTY_01; otherwise the number after the last ':' is parsed, and a bad
        /// number throws.
        /// </summary>
        public void LoadLastSelectPartyIndex()
        {
            var loadValue = SimpleSaveTextFile.ReadTextFromMemory(
                Path.Combine("UserDataFile", "lastPartyIndex.data"),
                SimpleDirRoot.PersistentDataPath,
                SimpleFileActionTypes.Byte);
            if (loadValue == "")
            {
                lastSelectPartyIndex = DraIkuseiEnums.PartyIndex.PARTY_01;
                return;
            }

            loadValue = DraEncoder.Decrypt(loadValue);
            lastSelectPartyIndex = (DraIkuseiEnums.PartyIndex)int.Parse(loadValue.Split(':').Last());
        }
        
        /// <summary>
        /// Reloads every member from its finished save; unlike LoadPartyData it does not apply the
        /// party file's battle equipment afterwards.
        /// </summary>
        public void UpdatePartyMemberData()
        {
            foreach (var party in PartyCharacterBattleDataDictionary)
            {
                foreach (var member in party.Value)
                {
                    member.DoLoadAll(false);
                }
            }
        }

        /// <summary>
        /// One "type:id;" entry per item, e.g. "2:35;", so bag order and duplicates are kept.
        /// </summary>
        public void SaveEquipmentData()
        {
            var returnValue = "";
            foreach (var item in EquipmentBag)
            {
                returnValue += $"{(int)item.EquipmentType}:{item.m_ID};";
            }

            returnValue = DraEncoder.Encrypt(returnValue);

            SimpleSaveTextFile.StockTextInMemory(
                Path.Combine("UserDataFile", "Equipment.data"),
                returnValue, SimpleDirRoot.PersistentDataPath,
                SimpleFileActionTypes.Byte
            );
        }

        /// <summary>
        /// Cleared first, so with no file the bag ends empty. Each entry is rebuilt from the master
        /// data found by ID, keeping the saved type; the last split piece is the empty text after
        /// the final ';'.
        /// </summary>
        public void LoadEquipmentData()
        {
            EquipmentBag.Clear();
            var loadValue = SimpleSaveTextFile.ReadTextFromMemory(
                Path.Combine("UserDataFile", "Equipment.data"),
                SimpleDirRoot.PersistentDataPath,
                SimpleFileActionTypes.Byte);
            if (loadValue == "")
            {
                return;
            }

            loadValue = DraEncoder.Decrypt(loadValue);

            var splitData = loadValue.Split(';');
            for (int i = 0; i < splitData.Length - 1; i++)
            {
                var splitItem = splitData[i].Split(':');

                var equipType = (DraIkuseiEnums.EquipmentType)int.Parse(splitItem[0]);
                var equipId = int.Parse(splitItem[1]);
                var battleQquipment = DataConvertBase<IkuseiEquipmenetDataManager>.Instance
                    .GetBattleEquipmentByID(equipId);

                var newEquipment = new IkuseiEquipmentList.SimpleEquipment(equipType);
                newEquipment.Set(battleQquipment);

                EquipmentBag.Add(newEquipment);
            }
        }

        /// <summary>
        /// One "id:count;" per entry, e.g. "5:3;".
        /// </summary>
        public void SaveElementData()
        {
            string returnValue = "";
            foreach (var item in ElementBag)
            {
                returnValue += $"{item.Key}:{item.Value};";
            }

            var saveFilePath = Path.Combine("UserDataFile", "Element.data");

            returnValue = DraEncoder.Encrypt(returnValue);
            SimpleSaveTextFile.StockTextInMemory(
                saveFilePath,
                returnValue, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte
            );
        }

        /// <summary>
        /// Cleared first; each "id:count" goes back in with Add.
        /// </summary>
        public void LoadElementData()
        {
            ElementBag.Clear();
            var loadValue = SimpleSaveTextFile.ReadTextFromMemory(
                Path.Combine("UserDataFile", "Element.data"),
                SimpleDirRoot.PersistentDataPath,
                SimpleFileActionTypes.Byte);
            if (loadValue == "")
            {
                return;
            }

            loadValue = DraEncoder.Decrypt(loadValue);

            var splitData = loadValue.Split(';');
            for (int i = 0; i < splitData.Length - 1; i++)
            {
                var splitItem = splitData[i].Split(':');

                var id = int.Parse(splitItem[0]);
                var count = int.Parse(splitItem[1]);

                ElementBag.Add(id, count);
            }
        }

        /// <summary>
        /// Each hierarchy becomes "id:flag:flag:flag;" through bool.ToString, e.g.
        /// "4:True:False:True;", which bool.Parse reads back.
        /// </summary>
        public void SaveMissionRecordData()
        {
            var returnValue = "";
            foreach (var item in BattleMissionClearRecord)
            {
                var returnS = item.Key.ToString();
                foreach (var itemMission in item.Value)
                {
                    returnS += $":{itemMission}";
                }

                returnValue += returnS + ";";
            }

            var saveFilePath = Path.Combine("UserDataFile", "MissionRecord.data");

            returnValue = DraEncoder.Encrypt(returnValue);
            SimpleSaveTextFile.StockTextInMemory(
                saveFilePath,
                returnValue, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte
            );
        }

        /// <summary>
        /// Reads flags 1 to 3 only; extra flags are dropped, fewer make the parse throw.
        /// </summary>
        public void LoadMissionRecordData()
        {
            BattleMissionClearRecord.Clear();

            var loadValue = SimpleSaveTextFile.ReadTextFromMemory(
                Path.Combine("UserDataFile", "MissionRecord.data"),
                SimpleDirRoot.PersistentDataPath,
                SimpleFileActionTypes.Byte);
            if (loadValue == "")
            {
                return;
            }

            loadValue = DraEncoder.Decrypt(loadValue);
            var splitData = loadValue.Split(';');
            for (int i = 0; i < splitData.Length - 1; i++)
            {
                var splitItem = splitData[i].Split(':');

                var hierarchyID = int.Parse(splitItem[0]);
                var recordItem = new List<bool>()
                {
                    bool.Parse(splitItem[1]),
                    bool.Parse(splitItem[2]),
                    bool.Parse(splitItem[3])
                };

                BattleMissionClearRecord.Add(hierarchyID, recordItem);
            }
        }

        /// <summary>
        /// Written as "3,5,"; the loader's TryParse skips the empty piece after the last comma.
        /// </summary>
        public void SaveGotRewardLevel()
        {
            var returnValue = "";
            foreach (var value in GotRewardLevel)
            {
                returnValue += value + ",";
            }

            var saveFilePath = Path.Combine("UserDataFile", "GotRewardLevel.data");

            returnValue = DraEncoder.Encrypt(returnValue);
            SimpleSaveTextFile.StockTextInMemory(
                saveFilePath,
                returnValue, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte
            );
        }

        /// <summary>
        /// Cleared first; any piece that is not a number is skipped.
        /// </summary>
        public void LoadGotRewardLevel()
        {
            GotRewardLevel.Clear();

            var loadValue = SimpleSaveTextFile.ReadTextFromMemory(
                Path.Combine("UserDataFile", "GotRewardLevel.data"),
                SimpleDirRoot.PersistentDataPath,
                SimpleFileActionTypes.Byte);
            if (loadValue == "")
            {
                return;
            }

            loadValue = DraEncoder.Decrypt(loadValue);
            var split = loadValue.Split(',');
            int loadId = 0;
            for (int i = 0; i < split.Length; i++)
            {
                if (int.TryParse(split[i], out loadId))
                {
                    GotRewardLevel.Add(loadId);
                }
            }
        }

        /// <summary>
        /// Plain number text, encrypted like the other files.
        /// </summary>
        public void SaveHightestLevelData()
        {
            var returnValue = $"{HighestBattleLevel}";

            var saveFilePath = Path.Combine("UserDataFile", "HighestBattleLevel.data");

            returnValue = DraEncoder.Encrypt(returnValue);
            SimpleSaveTextFile.StockTextInMemory(
                saveFilePath,
                returnValue, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte
            );
        }

        /// <summary>
        /// No file gives 1. With a file, a failed TryParse sets the out value to 0, so unreadable
        /// text gives 0, not 1.
        /// </summary>
        public void LoadHighestBattleLevelData()
        {
            int highestLevel = 1;
            var loadValue = SimpleSaveTextFile.ReadTextFromMemory(
                Path.Combine("UserDataFile", "HighestBattleLevel.data"),
                SimpleDirRoot.PersistentDataPath,
                SimpleFileActionTypes.Byte);
            if (loadValue != "")
            {
                loadValue = DraEncoder.Decrypt(loadValue);
                int.TryParse(loadValue, out highestLevel);
            }

            HighestBattleLevel = highestLevel;
        }

        /// <summary>
        /// One line per hierarchy: "id:" then the records joined by ':', each as
        /// "member,member;battleValue;score". Example: hierarchy 7 with one record of members 3 and
        /// 9, value 1200 and score 50 gives "7:3,9;1200;50" and a newline. The ';' after the
        /// members is written only after the last member, so a record needs at least one member ID
        /// for the loader to find three pieces.
        /// </summary>
        public void SaveTougiData()
        {
            var returnValue = "";
            foreach (var data in TougiRecord)
            {
                var records = data.Value;
                returnValue += $"{data.Key}:";

                for (int i = 0; i < records.Count; i++)
                {
                    var item = records[i];
                    for (int memberIndex = 0; memberIndex < item.TeamMemberId.Count; memberIndex++)
                    {
                        returnValue += item.TeamMemberId[memberIndex];
                        if (memberIndex == item.TeamMemberId.Count - 1)
                        {
                            returnValue += ";";
                        }
                        else
                        {
                            returnValue += ",";
                        }
                    }

                    returnValue += $"{item.BattleValue};";
                    returnValue += item.Score;
                    if (i != records.Count - 1)
                    {
                        returnValue += ":";
                    }
                }

                returnValue += "\n";
            }

            returnValue = DraEncoder.Encrypt(returnValue);

            SimpleSaveTextFile.StockTextInMemory(
                Path.Combine("UserDataFile", "tougiRecord.data"),
                returnValue,
                SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte
            );
        }

        /// <summary>
        /// Cleared first. Blank lines, such as the one after the final newline, are skipped; each
        /// line replaces that hierarchy's list.
        /// </summary>
        public void LoadTougiData()
        {
            TougiRecord.Clear();
            var loadValue = SimpleSaveTextFile.ReadTextFromMemory(
                Path.Combine("UserDataFile", "tougiRecord.data"),
                SimpleDirRoot.PersistentDataPath,
                SimpleFileActionTypes.Byte);
            if (loadValue == "")
            {
                return;
            }

            loadValue = DraEncoder.Decrypt(loadValue);

            var splitData = loadValue.Split('\n');

            for (int i = 0; i < splitData.Length; i++)
            {
                if (splitData[i].Trim().Length == 0)
                {
                    continue;
                }

                var split = splitData[i].Split(':');
                int hierarchyId = int.Parse(split[0]);
                List<TougiRecordData> dataSets = new List<TougiRecordData>();
                TougiRecordData newData;
                // Index 0 is the hierarchy ID and each later piece is one record.
                for (int dataIndex = 1; dataIndex < split.Length; dataIndex++)
                {
                    var splitItem = split[dataIndex].Split(';');
                    var splitPartyId = splitItem[0].Split(',');

                    var value = 0;
                    List<int> teamList = new List<int>();
                    foreach (var split2 in splitPartyId)
                    {
                        // Member IDs that are not numbers are skipped instead of failing the load.
                        if (int.TryParse(split2, out value))
                        {
                            teamList.Add(value);
                        }
                    }

                    newData = new TougiRecordData()
                        { HierarchyId = hierarchyId, TeamMemberId = teamList };
                    newData.BattleValue = int.Parse(splitItem[1]);
                    newData.Score = int.Parse(splitItem[2]);

                    dataSets.Add(newData);
                }

                if (TougiRecord.ContainsKey(hierarchyId))
                {
                    TougiRecord[hierarchyId] = dataSets;
                }
                else
                {
                    TougiRecord.Add(hierarchyId, dataSets);
                }
            }
        }

        /// <summary>
        /// Keeps each hierarchy's list sorted by score from high to low and at most 20 long, then
        /// saves all records. A score not above the last one is appended; otherwise it goes in
        /// before the first strictly lower score, so equal scores stay in arrival order. Example:
        /// [90, 70, 50] with 70 gives [90, 70, 70, 50]; with 40 gives [90, 70, 50, 40].
        /// </summary>
        public void SetNewTougiData(TougiRecordData data)
        {
            List<TougiRecordData> recordList;
            if (TougiRecord.ContainsKey(data.HierarchyId))
            {
                recordList = TougiRecord[data.HierarchyId];
                if (data.Score <= recordList.Last().Score)
                {
                    recordList.Add(data);
                }
                else
                {
                    for (int index = 0; index < recordList.Count; index++)
                    {
                        if (recordList[index].Score < data.Score)
                        {
                            recordList.Insert(index, data);
                            break;
                        }
                    }
                }

                if (recordList.Count > 20)
                {
                    // Take returns a new list of the 20 highest, which is why the list is stored
                    // back into the dictionary afterwards.
                    recordList = recordList.Take(20).ToList();
                }
            }
            else
            {
                recordList = new List<TougiRecordData>()
                {
                    data
                };
            }

            TougiRecord[data.HierarchyId] = recordList;
            SaveTougiData();
        }

        /// <summary>
        /// Returns the live list; for an unknown hierarchy it logs and returns a new empty list
        /// that is not stored.
        /// </summary>
        public List<TougiRecordData> GetTougiRecord(int hierarchyID)
        {
            if (TougiRecord.ContainsKey(hierarchyID))
            {
                return TougiRecord[hierarchyID];
            }

            Debug.Log("登録してない闘技場記録 : " + hierarchyID);
            return new List<TougiRecordData>();
        }

        /// <summary>
        /// The list is kept sorted high to low, so the first record holds the best score; unknown
        /// hierarchies give 0.
        /// </summary>
        public int GetHighestRecord(int hierarchyID)
        {
            if (TougiRecord.ContainsKey(hierarchyID))
            {
                return TougiRecord[hierarchyID].First().Score;
            }

            return 0;
        }

        /// <summary>
        /// Reloads every collection from the stocked files, discarding unsaved changes wherever a
        /// file exists.
        /// </summary>
        public void LoadAllData()
        {
            LoadElementData();
            LoadEquipmentData();
            LoadMissionRecordData();
            LoadPartyData();
            LoadLastSelectPartyIndex();
            LoadHighestBattleLevelData();
            LoadTougiData();
            LoadGotRewardLevel();
        }

        /// <summary>
        /// After the files are gone and the slots emptied, LoadAllData falls back to defaults
        /// (HighestBattleLevel 1, last slot PARTY_01, empty collections) and StoreSaveData is
        /// called.
        /// </summary>
        public void ClearAllData()
        {
            foreach (var name in fileNameList)
            {
                SimpleSaveTextFile.DeleteStockText(Path.Combine("UserDataFile", name),
                    SimpleDirRoot.PersistentDataPath);
            }

            // The party loader keeps the parties in memory when there is no file (a party made
            // but not saved yet), so the slots are emptied here.
            for (int i = 0; i < 5; i++)
            {
                ClearParty((DraIkuseiEnums.PartyIndex)i);
            }

            LoadAllData();
            SimpleSaveTextFile.StoreSaveData();
        }

        #endregion
    }
}
