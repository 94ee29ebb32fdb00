/*
 * Debug-menu handlers for the training mode. They equip an item, run battle cheats, test random
 * treasure chests and change vending or purchase save flags. Each public Sc method opens a
 * DebugMenu tree with a label array and a callback that gets the chosen index, and uses that index
 * to look up the same array or list the labels came from. The bad-status tool runs as a chain of
 * three menus (character, then kind, then level); each later menu keeps the earlier picks in its
 * closure. GotoParticularRandomTreasure is a coroutine that waits for a map switch to finish
 * before it moves the player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Video;

public partial class GameDebugMenuListener
{
    


    /// <summary>
    /// Opens a menu with one entry per equipment, in the order GetEquipmenetLists returns. The
    /// callback fetches the list again each time, so index n lines up only while that order stays
    /// the same.
    /// </summary>
    public static void ScIkuseiEquipment()
    {
        // 例: 表示（左ラベル、選択肢配列、関数）
        string[] pulldown_01 = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists().Select(item => item.m_EquipmentName).ToArray();
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), pulldown_01, (int n) => {
            // With no TalentPlanGame instance the callback does nothing, so no equipment, record
            // or save is written.
            if (!TalentPlanGame.Instance) return;
            MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists()[n].GetSimpleEquipment());
            // The record type depends on the equipment type: JINKI equipment gets one value and
            // every other type gets the other.
            var vellalixGetType = 0;
            if(DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists()[n].EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_JINKI)
            {
                vellalixGetType = 103;
            }
            else
            {
                vellalixGetType = 16;
            }
            MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddGetTypeVellalixRecode(vellalixGetType,DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists()[n].m_ID);
            // Saves only after both the equipment and the record entry are updated, so both
            // changes go into the same save.
            MonoSingleton<DRAUserData>.Instance.IkuseiData.DoSave(true);

            TalentPlanGame.Instance.UpdateAllUi();      
        });
    }

    /// <summary>
    /// Builds the battle debug menu. The six fixed entries always come first and take indices 0 to
    /// 5; battle masu types are appended after them.
    /// </summary>
    public static void ScIkuseiBattle()
    {
        List<string> allButtons = new List<string>();
        allButtons.Add("強制戦闘勝利(BattleWin)");
        allButtons.Add("状態異常賦与(SetBadStatus)");
        allButtons.Add("キャラの覚醒値を表示する");
        allButtons.Add("キャラの覚醒値を非表示する");
        allButtons.Add("戦闘LogSpeed + 0.1");
        allButtons.Add("戦闘LogSpeed - 0.1");
        if (MasuSelecter.Instance)
        {
            // Keeps converter entries whose ReturnType name contains "Battle". There is no
            // de-duplication, so a ReturnType shared by several entries shows up once per entry.
            var battles = MasuSelecter.Instance.cacheConvertDictionary.Values.Where(item => item.ReturnType.ToString().Contains("Battle")).Select(item => item.ReturnType.ToString()).ToArray();
            allButtons = allButtons.Concat(battles).ToList();
        }
       
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), allButtons, (int n) => {
            // Dispatches on the label text, not the index, so each case string must match the text
            // added above character for character.
            var str = allButtons[n];
            switch (str)
            {
                case "強制戦闘勝利(BattleWin)":
                    // Clears the last menu selection and hides the menu before the forced win,
                    // whether or not a battle is running.
                    MonoSingleton<DebugMenu>.Instance.ClearLastSelect();
                    DebugMenu debugMenu = MonoSingleton<DebugMenu>.Instance;
                    debugMenu.Hide();
                    if (BattleSystem.Instance)
                    {
                        BattleSystem.Instance.battleModal.DebugWin();
                    }
                    break;
                case "状態異常賦与(SetBadStatus)":
                    if(BattleSystem.Instance)
                    {
                        SeletBadStatusCharacter();
                    }
                    break;
                case "キャラの覚醒値を表示する":
                    ControlBattleKakuseiDebugUi(true);
                    break;
                case "キャラの覚醒値を非表示する":
                    ControlBattleKakuseiDebugUi(false);
                    break;
                case "戦闘LogSpeed + 0.1":
                    if (BattleSystem.Instance)
                    {
                        BattleSystem.Instance.ShowLogWaitTime += 0.1f;
                        if(BattleSystem.Instance.DebugLogSpeedText != null)
                        {
                            // Rounds to one decimal for display, so float drift such as 0.30000001
                            // is shown as ActionWaitTime:0.3.
                            BattleSystem.Instance.DebugLogSpeedText.text = string.Format("ActionWaitTime:{0}", Math.Round(BattleSystem.Instance.ShowLogWaitTime, 1));
                            BattleSystem.Instance.DebugLogSpeedText.transform.parent.gameObject.SetActive(true);
                        }
                    }
                    break;
                case "戦闘LogSpeed - 0.1":
                    if (BattleSystem.Instance)
                    {
                        BattleSystem.Instance.ShowLogWaitTime -= 0.1f;
                        // Clamps at zero: a wait time of 0.05 minus 0.1 gives -0.05, which is
                        // reset to 0.
                        if(BattleSystem.Instance.ShowLogWaitTime < 0.0f)
                        {
                            BattleSystem.Instance.ShowLogWaitTime = 0.0f;
                        }

                        if (BattleSystem.Instance.DebugLogSpeedText != null)
                        {
                            BattleSystem.Instance.DebugLogSpeedText.text = string.Format("ActionWaitTime:{0}", Math.Round(BattleSystem.Instance.ShowLogWaitTime, 1));
                            BattleSystem.Instance.DebugLogSpeedText.transform.parent.gameObject.SetActive(true);
                        }
                    }
                    break;
                default:
                    // Every appended battle label ends up here. Such labels exist only if
                    // MasuSelecter.Instance was present when the menu was opened.
                    MonoSingleton<DebugMenu>.Instance.ClearLastSelect();
                    debugMenu = MonoSingleton<DebugMenu>.Instance;
                    debugMenu.Hide();
                    BattleData data = new BattleData();
                    // Turns the label back into a MasuType with Enum.Parse. This works because the
                    // label came from ReturnType.ToString(). The Value string is then parsed as
                    // the enemy group id, and int.Parse throws if it is not numeric.
                    var groupId = int.Parse(MasuSelecter.Instance.CheckMasuType((MasuType)Enum.Parse(typeof(MasuType), str)).Value);
                    data.BattleScene = null;
                    var battleDataList = DataConvertBase<EnemyDataManager>.Instance.GetIkuseiBattleTableListByGroupId(groupId);
                    // Unity's integer Random.Range excludes the maximum, so this picks one table
                    // at random from 0 to Count-1.
                    var battleData = battleDataList[UnityEngine.Random.Range(0, battleDataList.Count)];
                    var enemyList = new List<EnemyTable.EnemyList>();
                    foreach (var id in battleData.PickEnemyList)
                    {
                        enemyList.Add(DataConvertBase<EnemyDataManager>.Instance.GetIkuseienemyByID(id));
                    }
                    data.BattleScene = battleData.BattleScene;
                    data.IkuseiEnemyDatas = enemyList;
                    // Any label that contains "Boss" gets the first BGM name; every other battle
                    // gets the second.
                    if (str.Contains("Boss"))
                    {
                        data.bgmName = "DR2_BGM_036";
                    }
                    else
                    {
                        data.bgmName = "DR2_BGM_035";
                    }
                    // The only ally is the player's current training data.
                    data.IkuseiAllieDatas = new List<DRAUserData.CharacterIkuseiData> { MonoSingleton<DRAUserData>.Instance.IkuseiData };
                    var p = Browser.ShowModal<BattleResultData>("BattleModal?DebugDetial=true", new ModalOption { Param = data });
                    // Once the modal returns a result, character status is always refreshed. A
                    // record entry is added only when the result reports a win.
                    p.Then(res =>
                    {
                        //プレイヤーのステータスを更新
                        TalentPlanGame.Instance.UpdateCharacterStatus();

                        if (res.IsBattleWin)
                        {
                            //戦闘勝利したっぽいので、うさみ覚醒度アップ
                            MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddVellalixRecode(20, 1);
                        }
                    });
                    break;
            }
        });
    }

    /// <summary>
    /// Shows or hides the parent object of each slot's awakening-value debug text. Only living
    /// slots with a Property are touched, so a dead slot keeps whatever visibility it had.
    /// </summary>
    static void ControlBattleKakuseiDebugUi(bool isShow)
    {
        if (BattleSystem.Instance)
        {
            foreach (var slot in BattleSystem.Instance.battleModal.BattleCharacterSlots)
            {
                if (slot.Property != null && slot.IsAlive())
                {
                    if(slot.DebugKakuseiAddValue != null)
                    {
                        slot.DebugKakuseiAddValue.transform.parent.gameObject.SetActive(isShow);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lists living enemies first, then living allies, and labels each as group plus the last
    /// underscore-separated part of its position; for example, a position named A_B_2 shows as 2.
    /// The list is a snapshot taken when the menu opens.
    /// </summary>
    static void SeletBadStatusCharacter()
    {
        var battleCharacters = BattleSystem.Instance.battleModal.BattleEnemySlots.Where(item => item.IsAlive()).ToList();
        battleCharacters = battleCharacters.Concat(BattleSystem.Instance.battleModal.BattleCharacterSlots.Where(item => item.IsAlive()).ToList()).ToList();
        var pulldown = battleCharacters.Select(item => item.CharacterGroup.ToString() + ":" + item.Position.ToString().Split('_').Last()).ToList();
        DebugMenu.OpenTree(Game.Marker.D("Select Character"), pulldown, (int n) => {
            // The battle may have ended between opening the menu and picking an entry, so the
            // battle system is checked again first.
            if (!BattleSystem.Instance) return;
            SelectBadStatusType(battleCharacters[n]);
        });
    }

    /// <summary>
    /// The status list sets the menu order. Every kind in it must have a key in convertDic, or the
    /// lookup for names throws KeyNotFoundException.
    /// </summary>
    static void SelectBadStatusType(BattleCharacterSlot target)
    {
        var status = new List<DraIkuseiEnums.StatusEffectKind>();
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KYOMU);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_DOWN);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_STR_UP);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_VIT_UP);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_INT_UP);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_END_UP);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_AGL_UP);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_LCK_UP);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_UP);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU);
        status.Add(DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_MAHOHANSYA);

        var convertDic = new Dictionary<DraIkuseiEnums.StatusEffectKind, string>
        {
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_POISON ,"NAME_001"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KYOMU ,"NAME_002"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP ,"NAME_003"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_BLIND ,"NAME_004"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CONFUSE ,"NAME_005"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_CURSE ,"NAME_006"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ZETSUBO ,"NAME_007"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_DOWN ,"NAME_008"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_EXCITE ,"NAME_009"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_STR_UP ,"NAME_010"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_VIT_UP ,"NAME_011"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_INT_UP ,"NAME_012"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_END_UP ,"NAME_013"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_AGL_UP ,"NAME_014"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_LCK_UP ,"NAME_015"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_ALL_UP ,"NAME_016"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_KIZETSU ,"NAME_017"},
            { DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_MAHOHANSYA ,"NAME_019"}
        };

        // Removes the enum prefix, so STATUS_EFFECT_KIND_ID_POISON becomes POISON. That short form
        // is later placed into the skill's Operation string.
        var allButtons = status.Select(item => item.ToString().Replace("STATUS_EFFECT_KIND_ID_","")).ToList();
        // names, allButtons and status all come from the same list in the same order, so one index
        // n points to matching entries in all three.
        var names = status.Select(item => DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.BattleBadstatus, convertDic[item])).ToList();
        DebugMenu.OpenTree(Game.Marker.D("Select Bad Status Type"), names, (int n) => {
            // Checks again that the battle still exists and the chosen target is still alive,
            // since time can pass between menus.
            if (!BattleSystem.Instance || !target.IsAlive()) return;
            SelectBadStatusLevel(target,names[n],allButtons[n],status[n]);
        });
    }
    /// <summary>
    /// Offers levels 1 to 10. The callback index n runs from 0 to 9, one less than the level shown.
    /// </summary>
    static void SelectBadStatusLevel(BattleCharacterSlot target,string convertName,string badStatusName ,DraIkuseiEnums.StatusEffectKind badStatus)
    {
        var list = new List<string>();
        for (int i = 1; i <= 10; ++i)
        {
            list.Add($"{convertName} Lv:{i}");
        }

        DebugMenu.OpenTree(Game.Marker.D("Select Bad Status Level"), list, (int n) => {
            if (!BattleSystem.Instance || !target.IsAlive()) return;
            var skill = DataConvertBase<SkillDataManager>.Instance.GetStatusEffectByType(badStatus);
            // The level sets the skill id: Lv:3 gives n = 2, so the skill id is 211 + 2 = 213.
            var skillData = new CharacterPropertyBase.SkillCalculate(DataConvertBase<SkillDataManager>.Instance.
                                                                        GetSkillBySkillId((DraIkuseiEnums.SkillId)(211 + n)).GetNamePack());
            skillData.SkillBase.m_Attribute = DraIkuseiEnums.SkillAttribute.SKILL_ATTRIBUTE_NONE;
            // With badStatusName POISON, the Operation becomes "Return_Int=Set_POISON".
            skillData.Operation = "Return_Int=Set_" + badStatusName;
            // Applies the skill with the target as both source and receiver. The loop below then
            // reads the state this call produced.
            skillData.ActiveSkill(target.Property,target.Property);
            var isExistInList = false;
            // Overwrites an existing state of the same effect kind instead of adding another, so
            // this path leaves at most one state per kind.
            for(int i = 0; i < target.Property.currentSkillStates.Count(); i++ )
            {
                if (target.Property.currentSkillStates[i].statusEffectKind == skillData.skillState.statusEffectKind)
                {
                    isExistInList = true;
                    target.Property.currentSkillStates[i] = skillData.skillState;
                    break;
                }
            }

            // Adds the state only when no state of that kind was found above.
            if(isExistInList == false)
            {
                target.Property.currentSkillStates.Add(skillData.skillState);
            }

            // After sleep is applied, the target's isOnDamage flag is cleared.
            if (badStatus == DraIkuseiEnums.StatusEffectKind.STATUS_EFFECT_KIND_ID_SLEEP)
            {
                target.Property.isOnDamage = false;
            }

            //バステを付与した直後でも行動できるか判定する
            target.Property.CheckIsNeedSkipAction(null, target.GetCharacterName(), null);

        });

    }


    /// <summary>
    /// 宝箱ランダム選択の登録
    /// </summary>
	public static void ScIkuseiRandomTeasure()
    {
        // The case labels below are compared against these Text values. A case runs only when Text
        // returns exactly the literal given to Game.Marker.D; otherwise the default case runs.
        string[] pulldown_02 = new[] { Game.Marker.D("ランダムスピードダウン").Text, Game.Marker.D("ジャバコインが増加").Text, Game.Marker.D("カードを入手").Text, Game.Marker.D("白黒の棒を入手").Text, Game.Marker.D("白黒のパンツを入手").Text, Game.Marker.D("大型地雷").Text, Game.Marker.D("大きい転び石").Text, Game.Marker.D("空腹スイッチ").Text, Game.Marker.D("警報スイッチ").Text, Game.Marker.D("錆罠").Text, Game.Marker.D("睡眠ガス").Text };
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), pulldown_02, (int n) => {
            // list starts empty; the default case leaves it empty, and the modal is still opened
            // with that empty list.
            var str = pulldown_02[n];
            List<string> list = new List<string>();
            switch (str)
            {
                case "ランダムスピードダウン":
                    // Sets the interval on a RandomPickSystem found under the top page, if one
                    // exists, then hides the menu. The return skips opening the chest modal.
                    var randomPickSystem = MonoSingleton<Browser>.Instance.PageTop.GetComponentInChildren<RandomPickSystem>();
                    if (randomPickSystem != null)
                    {
                        randomPickSystem.RandomPickInterval = 1.0f;
                    }
                    DebugMenu debugMenu = MonoSingleton<DebugMenu>.Instance;
                    debugMenu.Hide();
                    return;
                case "ジャバコインが増加":
                    // Each reward option fills all six entries with the same item, so a pick lands
                    // on that item no matter which entry is chosen.
                    list = new List<string> { "J+1000", "J+1000", "J+1000", "J+1000", "J+1000", "J+1000" };
                    break;
                case "カードを入手":
                    list = new List<string> { "どこでもカード", "どこでもカード", "どこでもカード", "どこでもカード", "どこでもカード", "どこでもカード" };
                    break;
                case "白黒の棒を入手":
                    list = new List<string> { "白黒の棒", "白黒の棒", "白黒の棒", "白黒の棒", "白黒の棒", "白黒の棒" };
                    break;
                case "白黒のパンツを入手":
                    list = new List<string> { "白黒のパンツ", "白黒のパンツ", "白黒のパンツ", "白黒のパンツ", "白黒のパンツ", "白黒のパンツ" };
                    break;
                case "大型地雷":
                    list = new List<string> { "大型地雷", "大型地雷", "大型地雷", "大型地雷", "大型地雷", "大型地雷" };
                    break;
                case "大きい転び石":
                    list = new List<string> { "大きい転び石", "大きい転び石", "大きい転び石", "大きい転び石", "大きい転び石", "大きい転び石" };
                    break;
                case "空腹スイッチ":
                    list = new List<string> { "空腹スイッチ", "空腹スイッチ", "空腹スイッチ", "空腹スイッチ", "空腹スイッチ", "空腹スイッチ" };
                    break;
                case "警報スイッチ":
                    list = new List<string> { "警報スイッチ", "警報スイッチ", "警報スイッチ", "警報スイッチ", "警報スイッチ", "警報スイッチ" };
                    break;
                case "錆罠":
                    list = new List<string> { "錆罠", "錆罠", "錆罠", "錆罠", "錆罠", "錆罠" };
                    break;
                case "睡眠ガス":
                    list = new List<string> { "睡眠ガス", "睡眠ガス", "睡眠ガス", "睡眠ガス", "睡眠ガス", "睡眠ガス" };
                    break;
                default:
                    break;
            }
            // The bool is inserted through string interpolation, so the query reads
            // isMultiple=False.
            Browser.ShowModal($"RandomTreasureChestModal?isMultiple={false}", new ModalOption { Param = list });
        });
    }

    /// <summary>
    /// A coroutine that waits until the map loader reports no map switch in progress, then waits a
    /// further 1.5 seconds before checking whether the player can be moved.
    /// </summary>
    public static IEnumerator GotoParticularRandomTreasure(MasuType masuType)
    {
        yield return new WaitUntil(() => !DRAGameMaster.Instance.mapLoader.isSwitchMaping);
        yield return new WaitForSeconds(1.5f);

        var checkCanvasGroup = TalentPlanGame.Instance.operationsCanvasGroup;
        var checker = DRAGameMaster.Instance.AnyPopView();
        // Stops if the operations canvas group is missing or a pop view is open. It logs a message
        // and yields one more frame before ending, without moving the player.
        if (!checkCanvasGroup || checker)
        {
            Debug.Log("This moment can`t test RandomTeasure");
            yield return null;
            yield break;
        }

        // Picks a random square of the given type, moves the player onto it and then stops the
        // player.
        var targetMasu = DRAGameMaster.Instance.Player.GetRandomMass(masuType);
        DRAGameMaster.Instance.Player.SetToMasuPosition(targetMasu);
        DRAGameMaster.Instance.Player.DoStop();
    }
    /// <summary>
    /// 自販機関連
    /// </summary>
	public static void ScVending()
    {
        // Each option either opens another debug submenu, logs store items or changes a purchase
        // save flag.
        string[] pulldown_03 = new[] { Game.Marker.D("メダル").Text, Game.Marker.D("ガチャ関連").Text, Game.Marker.D("キャラカード").Text, Game.Marker.D("ワクワクカード").Text, Game.Marker.D("プレゼント").Text, Game.Marker.D("商品情報を取得").Text, Game.Marker.D("ネットワーク関連").Text, Game.Marker.D("１回限りパックを購入済みに").Text, Game.Marker.D("１回限りパックを未購入に").Text, Game.Marker.D("注意喚起を再度表示").Text };
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), pulldown_03, (int n) => {
            var str = pulldown_03[n];
            switch (str)
            {
                case "メダル":
                    ScVendingCoin();
                    break;
                case "ガチャ関連":
                    ScGacha();
                    break;
                case "キャラカード":
                    ScCharacterCards();
                    break;
                case "ワクワクカード":
                    ScWakuCard();
                    break;
                case "プレゼント":
                    ScPresent();
                    break;
                case "商品情報を取得":
                    // Waits until consumables are initialized before listing them. Items are
                    // logged only inside Done, after initialization has finished.
                    PlatformSpecial.Instance
                        .InitializeConsumable()
                        .Done(_ =>
                        {
                            foreach (var item in PlatformSpecial.Instance.GetConsumableItems())
                            {
                                Debug.Log($"Item: {item.Id} {item.DisplayName} {item.DisplayPrice}");
                            }
                        });
                    break;
                case "ネットワーク関連":
                    ScNetworkTest();
                    break;
                case "１回限りパックを購入済みに":
                    // Sets the one-time-pack purchased flag to true in the purchase save data.
                    DraVending.PurchaseManager
                        .Instance
                        .UpdateSaveDataForDebug(s => { s.IsPurchasedOneTimePack = true; });
                    Debug.Log("まとめて購入「3」,　成功");
                    break;
                case "１回限りパックを未購入に":
                    DraVending.PurchaseManager
                        .Instance
                        .UpdateSaveDataForDebug(s => { s.IsPurchasedOneTimePack = false; });
                    Debug.Log("まとめて購入「3」,　成功");
                    break;
                case "注意喚起を再度表示":
                    // Resets the flag that records that the save-data attention notice was shown.
                    DraVending.PurchaseManager
                        .Instance
                        .UpdateSaveDataForDebug(s => { s.IsShownSaveDataAttention = false; });
                    break;
                default:
                    break;
            }
        });
    }


}
