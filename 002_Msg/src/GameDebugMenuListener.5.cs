/*
 * Debug menus that let a tester edit battle-side user data: add equipment and elements, unlock
 * battle levels, set party member presets, change a character's level, stats and skills, finish
 * mission goals and set mission progress. Each method builds an array of labels from
 * `Game.Marker.D(...).Text`, and passes it to `DebugMenu.OpenTree`. It also passes a callback that
 * receives the chosen index `n`. That index is mapped back to a source list built in the same
 * order. A callback either opens a deeper menu or writes to
 * `MonoSingleton<DRAUserData>.Instance.BattleData` or the focused character, then saves and
 * redraws whatever screen is found. The level, stat and skill edits act on
 * `GetLastSelectParty()[focusingCharacterIndex]`, so they only run while a `DraBattlePartyPage`
 * object exists.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using RSG;
using System.Diagnostics;
using Sirenix.Serialization;
using System.IO;

public partial class GameDebugMenuListener
{
    /// <summary>
    /// Shows one entry per equipment row and adds the picked item to the battle inventory. The list
    /// must not be empty, because the type is read from element 0. That single type is used for
    /// every pick, so the list is expected to hold one equipment type.
    /// </summary>
    public static void ScEquipmentAdding(List<BattleEquipmentList> equipmentList)
    {
        List<string> itemNameList = new List<string>();
        // Labels are added in list order, so index n of the menu is also index n of
        // `equipmentList`.
        foreach(var i in equipmentList)
        {
            itemNameList.Add(Game.Marker.D(i.m_EquipmentName + "+1").Text);
        }
        string[] itemList = itemNameList.ToArray();
        DraIkuseiEnums.EquipmentType type = equipmentList[0].EquipmentType;
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), itemList, (n) =>
        {
            string name = itemList[n];
            string languageKey = equipmentList[n].languageKey;
            // The new equipment is filled from the data manager's entry for the row's language
            // key, not from the row object itself.
            IkuseiEquipmentList.SimpleEquipment simpleEquipment = new IkuseiEquipmentList.SimpleEquipment(type);
            simpleEquipment.Set(IkuseiEquipmenetDataManager.Instance.GetBattleEquipmentByLangungeKey(languageKey));
            MonoSingleton<DRAUserData>.Instance.BattleData.AddEquipment(simpleEquipment);
        });

    }

    /// <summary>
    /// Top level of the element menu, with one entry per character in the list below. Each entry
    /// opens `ScElementAdding` with the elements whose `JpName` contains that character.
    /// </summary>
    public static void ScElement()
    {
        string[] itemList = new string[] {
        Game.Marker.D("牙").Text,
        Game.Marker.D("眼").Text,
        Game.Marker.D("肉").Text,
        Game.Marker.D("皮").Text,
        Game.Marker.D("毛").Text,
        Game.Marker.D("魂").Text,
        };
        
        // Fetched once when the menu opens; the callback filters this same list for every pick.
        List<ElementList> ElementList = ElementDataManager.Instance.GetElementLists();
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), itemList, (n) =>
        {
            string name = itemList[n];
            switch (name)
            {
                // The filter uses `Contains`, so an element whose name holds two of these
                // characters appears under both entries.
                case "牙":
                    ScElementAdding(ElementList.Where(i => i.JpName.Contains("牙")).ToList());
                    break;
                case "眼":
                    ScElementAdding(ElementList.Where(i => i.JpName.Contains("眼")).ToList());
                    break;
                case "肉":
                    ScElementAdding(ElementList.Where(i => i.JpName.Contains("肉")).ToList());
                    break;
                case "皮":
                    ScElementAdding(ElementList.Where(i => i.JpName.Contains("皮")).ToList());
                    break;
                case "毛":
                    ScElementAdding(ElementList.Where(i => i.JpName.Contains("毛")).ToList());
                    break;
                case "魂":
                    ScElementAdding(ElementList.Where(i => i.JpName.Contains("魂")).ToList());
                    break;
            }
        });
    }

    /// <summary>
    /// Lists the given elements and grants 10 of the picked one.
    /// </summary>
    public static void ScElementAdding(List<ElementList> elementList)
    {
        List<string> itemNameList = new List<string>();
        foreach (var i in elementList)
        {
            itemNameList.Add(Game.Marker.D(i.JpName + "+10").Text);
        }
        string[] itemList = itemNameList.ToArray();

        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), itemList, (n) =>
        {
            string name = itemList[n];
            // Looks the element up again by name rather than by index. When an entry reads like
            // `NAME+10`, splitting on '+' and taking the first piece gives `NAME`.
            var element = ElementDataManager.Instance.GetElementByElementName(name.Split('+')[0]);
            int ID = element.element_ID;
            // The amount 10 matches the "+10" shown in the label.
            MonoSingleton<DRAUserData>.Instance.BattleData.AddElement(ID,10);

        });
    }

    /// <summary>
    /// Hub for the party-page tools. Each sub-panel opens only when a `DraBattlePartyPage` is
    /// present, except the skill panel, whose lookup is done at learn time.
    /// </summary>
    public static void ScBattleStatus()
    {
        string[] itemList = new string[] {
        Game.Marker.D("レベルアップ").Text,
        Game.Marker.D("ステータス").Text,
        Game.Marker.D("スキル").Text,
        };
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), itemList, (n) =>
        {
            string name = itemList[n];
            switch (name)
            {
                case "レベルアップ":
                    ScBattleStatusLevelUpPanel();
                    break;
                case "ステータス":
                    ScBattleStatusAdjustPanel();
                    break;
                case "スキル":
                    ScBattleStatusSkillPanel();
                    break;
            }
        });
    }

    /// <summary>
    /// First level of a three-step unlock menu: tab, then hierarchy group
    /// (`ScBattleReleaseTabMenu`), then battle (`ScBattleReleaseLevelMenu`).
    /// </summary>
    public static void ScBattleLevelRelease()
    {
        List<MissionTable.LevelTabList> tabDataList = MissionDataManager.Instance.GetLevelTabLists();
        List<string> tabNameList = tabDataList.Select(i => Game.Marker.D(i.tab_Name).Text).ToList();
        // The animation entry is appended last, so every earlier index maps one-to-one onto
        // `tabDataList`.
        tabNameList.Add(Game.Marker.D("バトル開放アニメーション").Text);
        string[] itemList = tabNameList.ToArray();
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), itemList, (n) =>
        {
            if(itemList[n] == "バトル開放アニメーション")
            {
                // The win animation is only triggered when the battle menu modal is open;
                // otherwise the pick does nothing.
                if (Browser.ExistModal("DraBattleMenu"))
                {
                    DraBattleMenu.FindObjectOfType<DraBattleMenu>().DebugStartBattleWin();
                }
            }
            else
            {
                ScBattleReleaseTabMenu(tabDataList[n].tab_Id);
            }
        });
    }

    public static void ScBattleReleaseTabMenu(int tabID)
    {
        // Keeps only the hierarchy groups of the chosen tab, in the order the data manager returns
        // them, which is also the menu order.
        List<MissionTable.LevelGroupNameList> levelNameGroupData = MissionDataManager.Instance.GetLevelGroupNameList().Where(i => i.tab_Id == tabID).ToList();
        string[] levelNameGroupList = levelNameGroupData.Select(i => Game.Marker.D(i.hierarchy_Group_Name).Text).ToArray();

        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), levelNameGroupList, (n) =>
        {
            ScBattleReleaseLevelMenu(levelNameGroupData[n].hierarchy_Group_Id);
        });
    }

    public static void ScBattleReleaseLevelMenu(int hierarchy_group_id)
    {
        // Keeps only the battles in the chosen group, again so index n matches both lists.
        List<MissionTable.BattleNameList> levelGroupData = MissionDataManager.Instance.GetBattleNameDictionary().Where(i => i.hierarchy_Group_Id == hierarchy_group_id).ToList();
        string[] levelList = levelGroupData.Select(i => Game.Marker.D(string.Format("{0}まで解放", i.battle_Name)).Text).ToArray();

        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), levelList, (n) =>
        {
            // Raises the highest cleared level to the chosen battle's `hierarchy_ID`, then redraws
            // the battle menu if one exists so the newly unlocked entries appear.
            MonoSingleton<DRAUserData>.Instance.BattleData.UpdateBattleHighestLevel(levelGroupData[n].hierarchy_ID);
            DraBattleMenu menu = DraBattleMenu.FindObjectOfType<DraBattleMenu>();
            if (menu != null)
            {
                menu.RenderTab();
                menu.SetDefaultMenuInfo();
            }
        });
    }

    /// <summary>
    /// Lists each distinct member name once, in the order it is first seen. For example, preset
    /// rows named A, B, A give the menu A, B.
    /// </summary>
    public static void ScBattlePartyMemberData()
    {
        List<DebugPartyMemberData> dataList = BattleCharacterDataManager.Instance.GetAllDebugPartyMemberData();
        List<string> memberNameList = new List<string>();
        for(int i = 0; i < dataList.Count; i ++)
        {
            if (!memberNameList.Contains(dataList[i].Name))
            {
                memberNameList.Add(dataList[i].Name);
            }
        }

        string[] itemList = (memberNameList.Select(i => Game.Marker.D(i).Text).ToArray());

        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), itemList, (n) =>
        {
            // Passes the entry text on; the next menu keeps presets whose `Name` equals that text.
            ScBattlePartyMemberDataMenu(itemList[n]);
        });
    }

    /// <summary>
    /// Entries 0 to 2 mark the selected battle's mission 1 to 3 as done; entry 3 resets all mission
    /// records.
    /// </summary>
    public static void ScBattleMissionSetting()
    {
        string[] itemList = new string[] {
        Game.Marker.D("選択しているバトルミッション1完成").Text,
        Game.Marker.D("選択しているバトルミッション2完成").Text,
        Game.Marker.D("選択しているバトルミッション3完成").Text,
        Game.Marker.D("全てのバトルミッションリセット").Text,
        };

        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), itemList, (n) =>
        {
            // The reset deletes both stored record files and reloads battle data, so in-memory
            // state matches the now-missing files.
            if (n == 3)
            {
                SimpleSaveTextFile.DeleteStockText(Path.Combine("UserDataFile", "MissionRecord.data"),SimpleDirRoot.PersistentDataPath);
                SimpleSaveTextFile.DeleteStockText(Path.Combine("UserDataFile", "GotRewardLevel.data"),SimpleDirRoot.PersistentDataPath);
                MonoSingleton<DRAUserData>.Instance.BattleData.LoadAllData();
            }

            // This call runs for every index, including 3 right after the reset, as long as the
            // battle menu modal is open.
            if (Browser.ExistModal("DraBattleMenu"))
            {
                DraBattleMenu.FindObjectOfType<DraBattleMenu>().DebugSetMissionClear(n);
            }
        });
    }

    /// <summary>
    /// Builds a saved character from a debug preset and registers it as a finished, playable party
    /// member.
    /// </summary>
    public static void ScBattlePartyMemberDataMenu(string name)
    {
        List<DebugPartyMemberData> debugMemberDataList = BattleCharacterDataManager.Instance.GetAllDebugPartyMemberData().Where(i => i.Name == name).ToList();
        List<string> debugMemberDataNameList = debugMemberDataList.Select(i => i.DebugPanelText).ToList();

        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), debugMemberDataNameList, (n) =>
        {
            DebugPartyMemberData memberData = debugMemberDataList[n];

            DRAUserData.CharacterIkuseiData characterInfo = new DRAUserData.CharacterIkuseiData();
            CharacterGrothTable.CharacterList characterBase = CharacterDataManager.Instance.GetCharacterById(memberData.CharacterID);
            // Creates the character from the preset's character ID and rarity before any stats are
            // set, because the growth type used below comes from this character.
            characterInfo.SetIkuseiCharacter(characterBase.m_ID, memberData.Rare);

            int lv = memberData.Lv;
            CharacterPropertyBase.CharacterBaseProperty property = new CharacterPropertyBase.CharacterBaseProperty();
            // Starts from the growth-table row for the preset level. The seven stats below are
            // then replaced, not added to, by the preset's bonus values.
            property.Set(CharacterDataManager.Instance.GetGrowthTableByGrowType(characterInfo.CharacterInfo.growType)[lv]);
            property.m_hp = memberData.BonusHp;
            property.m_str = memberData.BonusStr;
            property.m_vit = memberData.BonusVit;
            property.m_int = memberData.BonusInt;
            property.m_end = memberData.BonusEnd;
            property.m_agi = memberData.BonusAgi;
            property.m_lck = memberData.BonusLck; 

            // A fresh property pack is assigned, so nothing from a previous save of this character
            // carries over.
            characterInfo.Property = new CharacterPropertyBase.CharacterSimplePropertyPack();
            characterInfo.Property.Set(property);

            List<DraCharacterSkill.SkillNamePack> skillList = new List<DraCharacterSkill.SkillNamePack>();
            foreach(int i in memberData.Skills)
            {
                DraCharacterSkill.SkillNamePack skillBase = new DraCharacterSkill.SkillNamePack();
                DraIkuseiEnums.SkillId ID = (DraIkuseiEnums.SkillId)i;
                // A skill ID of 0 leaves the pack empty, but it is still added, so the list keeps
                // one entry per preset skill slot.
                if (ID != 0)
                {
                    skillBase.Set(SkillDataManager.Instance.GetSkillBySkillId(ID));
                }
                skillList.Add(skillBase);
            }

            characterInfo.LearnedSkills.ReplaceAll(skillList);

            // The key is the lower-cased rarity, an underscore and the character ID; a rarity
            // printing as "SR" with ID 12 gives "sr_12".
            string key = characterInfo.CharacterInfo.GetCardRarity().ToString().ToLower() + "_" + characterInfo.CharacterInfo.m_ID.ToString();
            // The stored text is a '|'-separated list of keys. A key is appended with a trailing
            // '|' only if it is not already present, so repeated picks do not duplicate it.
            string playCharaData = SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
            if (!playCharaData.Split('|').Contains(key))
            {
                playCharaData = playCharaData + key + "|";
            }

            SimpleSaveTextFile.StockTextInMemory("EndIkuseiChara.dat", playCharaData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
            characterInfo.DoSave(false);

            // The party data is refreshed after the save so the open party page and member-select
            // modal, if found, redraw from the new data.
            MonoSingleton<DRAUserData>.Instance.BattleData.UpdatePartyMemberData();
            //再描画
            DraBattlePartyPage battlePartyPage = DraBattlePartyPage.FindObjectOfType<DraBattlePartyPage>();
            if (battlePartyPage != null)
            {
                battlePartyPage.RefreshPartyPage();
            }
            DraBattlePartyMemberSelectModal modal = DraBattlePartyMemberSelectModal.FindObjectOfType<DraBattlePartyMemberSelectModal>();
            if (modal != null)
            {
                modal.SetUpOriMemberMessage();
            }
        });
    }

    /// <summary>
    /// Offers level gains of 1, 5, 10 or 30 for the focused party character. Nothing opens when no
    /// party page exists.
    /// </summary>
    public static void ScBattleStatusLevelUpPanel()
    {
        DraBattlePartyPage battlePartyPage = DraBattlePartyPage.FindObjectOfType<DraBattlePartyPage>();
        if (battlePartyPage != null)
        {
            string[] itemList = new string[] {
            Game.Marker.D("レベル+1").Text,
            Game.Marker.D("レベル+5").Text,
            Game.Marker.D("レベル+10").Text,
            Game.Marker.D("レベル+30").Text,
            };

            List<ElementList> ElementList = ElementDataManager.Instance.GetElementLists();
            DebugMenu.OpenTree(Game.Marker.D("SCテスト"), itemList, (n) =>
            {
                string name = itemList[n];
                // Defaults to 1, so an entry that matches no case still raises the level by one.
                int lv = 1;
                switch (name)
                {
                    case "レベル+1":
                        lv = 1;
                        break;
                    case "レベル+5":
                        lv = 5;
                        break;
                    case "レベル+10":
                        lv = 10;
                        break;
                    case "レベル+30":
                        lv = 30;
                        break;
                }

                // The page captured when the menu opened is reused here, so it is redrawn after
                // the level change.
                ScBattleLevelUp(battlePartyPage, lv);
                battlePartyPage.RefreshPartyPage();
            });
        }
    }

    /// <summary>
    /// Sets the focused character's base stats to the growth-table row for its new level and saves.
    /// Any earlier manual stat changes to the base property are replaced.
    /// </summary>
    public static void ScBattleLevelUp(DraBattlePartyPage battlePartyPage, int upLv)
    {
        DRAUserData.CharacterIkuseiData characterInfo = MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty()[battlePartyPage.focusingCharacterIndex];
        // Clamped to the maximum level. With level 95, +10 and a maximum of 100, the result is
        // 100, and that value indexes the growth table.
        int lv = Mathf.Min(characterInfo.Property.BaseProperty.GetLv() + upLv, GameMainParameter.Instance.CharacterMaxLevel);
        CharacterPropertyBase.CharacterBaseProperty property = new CharacterPropertyBase.CharacterBaseProperty();
        property.Set(CharacterDataManager.Instance.GetGrowthTableByGrowType(characterInfo.CharacterInfo.growType)[lv]);
        UnityEngine.Debug.Log(property.ToJSON());
        StatusChangeData statusData = new StatusChangeData();
        statusData.NewProperty.Set(property, true);
        statusData.NewProperty.Add(characterInfo.GetFullPropertyWithOutBaseProperty());
        characterInfo.Property = new CharacterPropertyBase.CharacterSimplePropertyPack();
        characterInfo.Property.Set(property);
        // Both the base property and the character's current HP are reset so HP matches the new
        // level's values.
        characterInfo.Property.BaseProperty.ReSetCurrentHp();
        characterInfo.ResetCurrentHp();
        if (TalentPlanGame.Instance)
        {
            TalentPlanGame.Instance.UpdateAllUi();
        }
        characterInfo.DoSave(false);

    }

    /// <summary>
    /// Lists the stats that `ScBattleStatusUp` can raise. The label text picked here is what
    /// `ScBattleStatusUp` matches in its own switch.
    /// </summary>
    public static void ScBattleStatusAdjustPanel()
    {
        DraBattlePartyPage battlePartyPage = DraBattlePartyPage.FindObjectOfType<DraBattlePartyPage>();
        if (battlePartyPage != null)
        {
            string[] itemList = new string[] {
            Game.Marker.D("発言力").Text,
            Game.Marker.D("集中力初期値").Text,
            Game.Marker.D("集中力回復量").Text,
            Game.Marker.D("腕力").Text,
            Game.Marker.D("体力").Text,
            Game.Marker.D("知力").Text,
            Game.Marker.D("忍耐").Text,
            Game.Marker.D("素早さ").Text,
            Game.Marker.D("幸運").Text,
            };


            DebugMenu.OpenTree(Game.Marker.D("SCテスト"), itemList, (n) =>
            {
                ScBattleStatusUp(itemList[n]);
            });

            // Runs as soon as the menu opens, before any pick; the redraw after a change happens
            // inside `ScBattleStatusUp`.
            battlePartyPage.RefreshPartyPage();
        }
    }

    /// <summary>
    /// Raises one stat of the focused character by 1, 10, 30 or 100 and saves it.
    /// </summary>
    public static void ScBattleStatusUp(string property)
    {

        string[] itemList = new string[] {
        Game.Marker.D(property + "+1").Text,
        Game.Marker.D(property + "+10").Text,
        Game.Marker.D(property + "+30").Text,
        Game.Marker.D(property + "+100").Text,
        };


        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), itemList, (n) =>
        {
            DraBattlePartyPage battlePartyPage = DraBattlePartyPage.FindObjectOfType<DraBattlePartyPage>();
            string selectItem = itemList[n];
            int statusUp = 0;
            // The amount comes from the index, not the label, so index 2 always means +30.
            switch(n)
            {
                case 0:
                    statusUp = 1;
                    break;
                case 1:
                    statusUp = 10;
                    break;
                case 2:
                    statusUp = 30;
                    break;
                case 3:
                    statusUp = 100;
                    break;
            }

            // The party page is looked up again at pick time; with no page open the pick does
            // nothing.
            if (statusUp != 0 && battlePartyPage != null)
            {           
                DRAUserData.CharacterIkuseiData characterInfo = MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty()[battlePartyPage.focusingCharacterIndex];
                CharacterPropertyBase.CharacterBaseProperty baseProperty = new CharacterPropertyBase.CharacterBaseProperty();
                // Works on a copy of the current base property; the character's own property is
                // swapped for a new pack only after the change is made.
                baseProperty.Set(characterInfo.Property.BaseProperty, true);
                switch (property)
                {
                    case "発言力":
                        // Each add takes a cap: 9999 for this stat, 999 for recovery, and 99999
                        // for the five core stats. The initial-value add takes no cap.
                        baseProperty.AddHp(statusUp, false, 9999);
                        break;
                    case "集中力初期値":
                        baseProperty.AddCurrentMp(statusUp);
                        break;
                    case "集中力回復量":
                        baseProperty.AddCurrentMpRecover(statusUp, 999);
                        break;
                    case "腕力":
                        baseProperty.AddStr(statusUp, false, 99999);
                        break;
                    case "体力":
                        baseProperty.AddVit(statusUp, false, 99999);
                        break;
                    case "知力":
                        baseProperty.AddInt(statusUp, false, 99999);
                        break;
                    case "忍耐":
                        baseProperty.AddEnd(statusUp, false, 99999);
                        break;
                    case "素早さ":
                        baseProperty.AddAgi(statusUp, false, 99999);
                        break;
                    case "幸運":
                        baseProperty.AddLck(statusUp, false, 99999);
                        break;
                }
                StatusChangeData statusData = new StatusChangeData();
                statusData.NewProperty.Set(baseProperty, true);
                statusData.NewProperty.AddPropertyWithLimitValue(characterInfo.GetFullPropertyWithOutBaseProperty(), 9999);
                // The character gets a new property pack holding only the adjusted base property,
                // which is then saved. If the property text matched no case, this still saves an
                // unchanged copy.
                characterInfo.Property = new CharacterPropertyBase.CharacterSimplePropertyPack();
                UnityEngine.Debug.Log(baseProperty.ToJSON());
                characterInfo.Property.Set(baseProperty);
                characterInfo.DoSave(false);
                battlePartyPage.RefreshPartyPage();
            }

        });
    }
    /// <summary>
    /// Lists every player-usable active skill at level 1, with a first entry that clears all
    /// learned skills.
    /// </summary>
    public static void ScBattleStatusSkillPanel()
    {
        // A level-1 skill is one whose numeric ID ends in 1; ID 1021 is kept and 1022 is not.
        List<DraIkuseiEnums.SkillId> allActiveLv1Skills = SkillDataManager.Instance.GetActiveSkillIDList().Where(i => ((int)i) % 10 == 1).ToList();
        List<DraCharacterSkill.CharacterSkillBase> learnableSkillList = new List<DraCharacterSkill.CharacterSkillBase>();
        foreach (var skillID in allActiveLv1Skills)
        {
            var skillInfo = SkillDataManager.Instance.GetSkillBySkillId(skillID);
            if (skillInfo.m_PlayerEnable == 1)
            {
                learnableSkillList.Add(skillInfo);
            }
        }

        List<string> skillNameList = learnableSkillList.Select(i => CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, i.m_skillName)).ToList();
        // Inserted at index 0, which is why picks from 1 up read `learnableSkillList[n - 1]`.
        skillNameList.Insert(0, "全部スキル消す");
        var skillItemArray = skillNameList.Select(i => Game.Marker.D(i).Text).ToArray();

        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), skillItemArray, (n) =>
        {
            if(n == 0)
            {
                ScBattleLearnSkill(DraIkuseiEnums.SkillId.SKILL_ID_NONE);
                return;
            }
            ScBattleShowSeriesSkillLv(learnableSkillList[n - 1].m_SkillID);
        });

    }

    /// <summary>
    /// Shows the ten levels of one skill series. IDs are consecutive from the level-1 ID: 1021
    /// gives 1021 to 1030, and each ID must resolve to a skill.
    /// </summary>
    public static void ScBattleShowSeriesSkillLv(DraIkuseiEnums.SkillId skillLv1ID)
    {
        List<DraCharacterSkill.CharacterSkillBase> skillList = new List<DraCharacterSkill.CharacterSkillBase>();
        for (int i = 0; i < 10; i++)
        {
            var id = (DraIkuseiEnums.SkillId)((int)skillLv1ID + i);
            skillList.Add(SkillDataManager.Instance.GetSkillBySkillId(id));

        }
        // The level shown is the ID's last digit, with 0 shown as 10; 1025 gives Lv5 and 1030
        // gives Lv10.
        var skillItemArray = skillList.Select(i => CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.SkillName, i.m_skillName) + "Lv" + (((int)i.m_SkillID % 10) == 0 ? 10 : ((int)i.m_SkillID % 10))).ToArray();

        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), skillItemArray, (n) =>
        {
            ScBattleLearnSkill(skillList[n].m_SkillID);

        });
    }

    /// <summary>
    /// Teaches one skill to the focused party character, or with the default NONE clears all
    /// learned skills, then saves and redraws. It does nothing when no party page exists.
    /// </summary>
    public static void ScBattleLearnSkill(DraIkuseiEnums.SkillId skillID = DraIkuseiEnums.SkillId.SKILL_ID_NONE)
    {
        DraBattlePartyPage battlePartyPage = DraBattlePartyPage.FindObjectOfType<DraBattlePartyPage>();
        if (battlePartyPage != null)
        {
            DRAUserData.CharacterIkuseiData characterInfo = MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty()[battlePartyPage.focusingCharacterIndex];
            DraCharacterSkill.SkillNamePack skillBase = new DraCharacterSkill.SkillNamePack();

            if (skillID != DraIkuseiEnums.SkillId.SKILL_ID_NONE)
            {
                skillBase.Set(SkillDataManager.Instance.GetSkillBySkillId(skillID));
                // The skill is passed as a one-item list to `SetNewLeranedSkills`.
                characterInfo.LearnedSkills.SetNewLeranedSkills(new List<DraCharacterSkill.SkillNamePack>() { skillBase });
            }
            else
            {
                characterInfo.LearnedSkills.LeranedSkills.Clear();
            }
            characterInfo.DoSave(false);

            battlePartyPage.RefreshPartyPage();
        }
    }

    /// <summary>
    /// Lists one entry per ID group, where the group is `ID / 1000`, and completes the picked
    /// group's goal.
    /// </summary>
    public static void ScVellalixFollower()
    {
        List<string> itemNameList = new List<string>();
        // Starts at 0 and a label is only written when the group changes. Rows below ID 1000
        // (group 0) therefore get no entry, and only the first text of each consecutive run is
        // shown.
        int groupNumber = 0;
        foreach(var i in VellalixManager.Instance.VellalixList)
        {
            int vellalixGroup = i.ID / 1000;
            if (groupNumber != vellalixGroup)
            {
                itemNameList.Add(Game.Marker.D($"Group {vellalixGroup} : {i.VellalixText}").Text);
                groupNumber = vellalixGroup;
            }
        }

        string[] itemList = itemNameList.ToArray();


        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), itemList, (n) =>
        {
            string list = itemList[n];
            // Splitting on spaces gives "Group", the group number, ":", then the text. For "Group
            // 3 : T", `data[1]` is "3" and `data[3]` is "T".
            string[] data = list.Split(' ');
            var id = (int.Parse(data[1]) % 1000);
            // Takes the goal of the first row whose text equals `data[3]` and sets progress for
            // that ID to it. The progress file is then rewritten so the change persists.
            var goal = VellalixManager.Instance.VellalixList.Where(i => i.VellalixText == data[3]).ToList()[0].GoalProgress;
            VellalixManager.Instance.AddVellalixProgress(id, goal, false);
            DataConvertBase<DraVellalixDataManager>.Instance.UpdateVellalixProgressFile();
        });
    }
    /// <summary>
    /// Sets the stored mission progress to 10, 20, 30, 40 or 50 for the first to fifth entry, then
    /// flushes the player slot.
    /// </summary>
    public static void ScMission()
    {
        string[] itemList = new string[]
        {
        Game.Marker.D("第1の島ボス").Text,
        Game.Marker.D("第2の島ボス").Text,
        Game.Marker.D("第3の島ボス").Text,
        Game.Marker.D("第4の島ボス").Text,
        Game.Marker.D("第5の島ボス").Text,
        };

        List<ElementList> ElementList = ElementDataManager.Instance.GetElementLists();
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), itemList, (n) =>
        {
            string name = itemList[n];
            switch (name)
            {
                case "第1の島ボス":
                    PrefsFormatter.SetInt("MissionProgress", 10);
                    break;
                case "第2の島ボス":
                    PrefsFormatter.SetInt("MissionProgress", 20);
                    break;
                case "第3の島ボス":
                    PrefsFormatter.SetInt("MissionProgress", 30);
                    break;
                case "第4の島ボス":
                    PrefsFormatter.SetInt("MissionProgress", 40);
                    break;
                case "第5の島ボス":
                    PrefsFormatter.SetInt("MissionProgress", 50);
                    break;
            }
            // Flushes even when no case matched, so the stored value is then left as it was.
            PlayerSlot.Flush();
        });
    }
}
