/*
 * Runs a treasure-chest draw and applies its reward. The modal receives a list of chest names and
 * turns each into a display name and icon. It hands them to a random picker modal, then shows a
 * message for the chosen chest. Next it applies the reward: coins, a card, a piece of equipment,
 * or a trap effect that can open further dialogs or a battle. Finally it checks the card backpack
 * and closes itself. Dialogs are shown in sequence: each step waits until any open
 * "YesNoDialogueModal" is gone before opening the next one.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static TreasureChestData;

public class RandomTreasureChestModal : Modal
{
    public const string MODAL_KEY = "RandomTreasureChestModal";

    /// <summary>
    /// Set by the first PlayClose call so that later calls return early and the modal is closed
    /// only once.
    /// </summary>
    private bool isCheck = false;

    /// <summary>
    /// Its events are cleared and gamepad input locked on close; gamepad input is unlocked again
    /// after each equipment confirmation flow.
    /// </summary>
    public SimpleGamePadCatcher SGPC;


    public override void OnActivateWidget(ModalOption Option)
    {
        ModalResult = false;

        base.OnActivateWidget(Option);
        // Param must be a List<string> of chest names; any other type makes this cast throw an
        // InvalidCastException.
        var datas = (List<string>)Option.Param;

        // The coroutine runs on this MonoBehaviour, so Unity stops it if the modal's GameObject is
        // deactivated before the flow ends.
        StartCoroutine(DoRandom(datas));
    }

    /// <summary>
    /// Runs in three phases: build the pick list, wait for the picker's result, then show the
    /// reward message. After that it applies the reward through ResultAction, refreshes the card
    /// backpack and closes. The fixed 0.35 second pauses separate the dialogs from the reward
    /// effects.
    /// </summary>
    public IEnumerator DoRandom(List<string> RandomTeasuresTable)
    {
        // Cleared inside the picker's Then callback; the WaitUntil after the ShowModal call blocks
        // on it.
        bool needWait = true;
        //UI
        //抽選
        RandomPickSystem.RandomPickParam tPickParam = new RandomPickSystem.RandomPickParam();

        //先取得權益
        TreasureChestData.TreasureChestList rewardData = new TreasureChestData.TreasureChestList();


        // Maps a display name back to the chest name, so the picker's returned text can be
        // resolved. If two chests share a display name, only the first chest is kept.
        Dictionary<string, string> tempDic = new Dictionary<string, string>();
        // Maps a chest name to its display name and is used later to build the reward message. For
        // a duplicate chest name, the first entry wins.
        Dictionary<string, string> tNameDic = new Dictionary<string, string>();

        foreach (var treasureName in RandomTeasuresTable)
        {
            // Each name is looked up again below for its sprite, so the name must be known to
            // TreasureChestDataManager.
            var tTreasureChestlList = DataConvertBase<TreasureChestDataManager>.Instance.GetTreasureChestListByName(treasureName);

            string tKey = "";
            string tName = "";

            //kind有trap、j幣、獲得卡片和裝備，要同時取得表與value才知道是啥道具
            switch (tTreasureChestlList.m_RewardType)
            {
                case DraIkuseiEnums.TreasureChestRewardType.Trap:
                    // The trap text key is built from the zero-based m_Id; for example, m_Id 0
                    // gives key "trap1".
                    tKey = "trap" + (tTreasureChestlList.m_Id + 1);
                    tName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, tKey);
                    break;
                case DraIkuseiEnums.TreasureChestRewardType.JCoin:
                    // The coin display is built from the chest's own name; for example, a name
                    // ending in "+50" is shown as "J+50".
                    tKey = tTreasureChestlList.m_Name;
                    var n = tKey.Split('+').Last();
                    tName = "J+" + n;
                    break;
                case DraIkuseiEnums.TreasureChestRewardType.Card:
                    // The card id is the last "_"-separated part of m_value; for example, "x_7"
                    // gives 7. int.Parse throws if that part is not a number.
                    var cardid = int.Parse(tTreasureChestlList.m_value.Split('_').Last());
                    tKey = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(cardid).m_ItemName;
                    tName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, tKey);
                    break;
                case DraIkuseiEnums.TreasureChestRewardType.Equipment:
                    // Equipment ids come from m_value the same way as card ids, and the id is used
                    // to find the language key for the display name.
                    string tIdStr = tTreasureChestlList.m_value.Split('_').Last();
                    var id = int.Parse(tIdStr);
                    tKey = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetById(id).languageKey;
                    tName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiEquip, tKey);
                    break;
                default:

                    // Any other reward type leaves tName empty, so its entry appears in the picker
                    // with an empty label.
                    break;
            }

            if(!tempDic.ContainsKey(tName))
            {
                tempDic.Add(tName, treasureName);
            }

            if(!tNameDic.ContainsKey(treasureName))
            {
                tNameDic.Add(treasureName, tName);
            }

            // One PickData is added per input name, duplicates included, so the picker shows
            // exactly as many entries as the list holds.
            tPickParam.PickDatas.Add(new RandomPickSystem.PickData()
            {
                Text = tName,
                Sprite = DataConvertBase<TreasureChestDataManager>.Instance.GetIconSpriteBySpriteName(DataConvertBase<TreasureChestDataManager>.Instance.GetTreasureChestListByName(treasureName).m_SpriteId)
            });
        }
        tPickParam.Mode = DraIkuseiEnums.RandomPickerMode.Treasure;
        // Exactly one entry is requested, with a random pick.
        tPickParam.WantPickAmount = 1;

        tPickParam.WantRandomPick = true;

        //開啟抽選畫面
        Browser.ShowModal<List<string>>("RandomTreasureChestPickModal", new ModalOption { Param = tPickParam })
        .Then(res =>
        {
            needWait = false;
            // The result holds the picked display texts; with one pick requested this loop runs
            // once. If it returned more, the last one would decide rewardData.
            foreach (string tempKey in res)
            {
                // Resolves the picked text through tempDic back to the chest record; a text that
                // is missing from tempDic would throw a KeyNotFoundException.
                rewardData = DataConvertBase<TreasureChestDataManager>.Instance.GetTreasureChestListByName(tempDic[tempKey]);
            }
        });

        // If the picker never resolves its promise, the coroutine waits here forever and the
        // reward is never applied.
        yield return new WaitUntil(() => needWait == false);

        YesNoDialogueOption yesNoNextMessage = new YesNoDialogueOption();
        yesNoNextMessage.UseFullScreenButton = true;
        yesNoNextMessage.yesNoWindowType = YesNoWindowType.Square;
        yesNoNextMessage.UesSizeMockup = YesNoSzieType.X1000_Y360;

        string sysMsg = "";

        if (rewardData.m_RewardType == DraIkuseiEnums.TreasureChestRewardType.JCoin)
        {
            sysMsg = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_javacoin");
            // tNameDic is keyed by the name the chest was fetched by, so this lookup relies on
            // m_Name matching that name. The amount is the part after the last "+".
            var tCoinName = tNameDic[rewardData.m_Name].Split('+').Last();
            if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect)
                tCoinName = (int.Parse(tCoinName) * 2).ToString();
            sysMsg = sysMsg.Replace("${coin}", tCoinName);
            AudioSystem.PlaySe("DRA_SE_030");
        }
        else if (rewardData.m_RewardType == DraIkuseiEnums.TreasureChestRewardType.Trap)
        {
            sysMsg = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_trap");
            // For traps, the message names the trap; what the trap does is only shown later,
            // inside ResultAction.
            var tName = tNameDic[rewardData.m_Name];
            sysMsg = sysMsg.Replace("${treasure}", tName);
            AudioSystem.PlaySe("DRA_SE_088");
        }
        else
        {
            // Card and equipment rewards, and any other type, all use the generic treasure-box
            // message.
            sysMsg = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_treasure_box");
            var tName = tNameDic[rewardData.m_Name];
            sysMsg = sysMsg.Replace("${treasure}", tName);
            AudioSystem.PlaySe("DRA_SE_030");
        }

        // The text is appended to whatever Message holds by default rather than replacing it.
        yesNoNextMessage.Message += sysMsg;

        // Waits for any other YesNoDialogueModal to close so this message is not shown on top of
        // one.
        yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));

        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = yesNoNextMessage })
            .Then(res =>
            {
                //結果執行
                needWait = false;
            });
        // The flow continues once the dialog has closed; it does not depend on the needWait flag
        // set in the callback.
        yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));

        yield return new WaitForSeconds(0.35f);

        // All reward side effects happen here, after the player has dismissed the message.
        yield return ResultAction(rewardData);

        yield return new WaitForSeconds(0.35f);

        // Runs after every reward type, including the card path, which already ran the same check
        // inside ResultAction.
        yield return MonoSingleton<DRAUserData>.Instance.CheckCardbackpack();

        // Closing goes through PlayClose so the gamepad catcher is cleared and locked before the
        // modal closes.
        PlayClose();
    }

    /// <summary>
    /// Applies the chosen reward to the user data and refreshes the game UI. Card, equipment and
    /// trap rewards may open their own modals; the coroutine waits for them before it returns.
    /// </summary>
    private IEnumerator ResultAction(TreasureChestData.TreasureChestList rewardData)
    {
        // Read once, so a change to the double effect during this call does not alter the amount
        // applied.
        var isDoubleEffect = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;
        switch (rewardData.m_RewardType)
        {
            //1)寶箱獲得J幣的結果
            case DraIkuseiEnums.TreasureChestRewardType.JCoin:
                // The coin amount comes from the last "_"-separated part of m_value; for example,
                // "coin_100" gives 100, or 200 with the double effect.
                int tCoin = int.Parse(rewardData.m_value.Split('_').Last());
                if (isDoubleEffect)
                    tCoin = tCoin * 2;
                DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, tCoin);
                TalentPlanGame.Instance.UpdateAllUi();
                break;
            //2)寶箱獲得卡片的結果
            case DraIkuseiEnums.TreasureChestRewardType.Card:
                MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.GetCardBag();
                var cardId = int.Parse(rewardData.m_value.Split('_').Last());
                IkuseiCardList.SimpleCard tCard = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(cardId).GetSimpleCard();
                // The double effect adds the same card twice instead of adding a card with a
                // doubled count.
                int counter = isDoubleEffect ? 2 : 1;
                for (int i = 0; i < counter; i++)
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(tCard);
                AudioSystem.PlaySe("DRA_SE_027");

                yield return MonoSingleton<DRAUserData>.Instance.CheckCardbackpack();
                break;

            //3)寶箱獲得裝備的結果
            case DraIkuseiEnums.TreasureChestRewardType.Equipment:

                var tEquipId = int.Parse(rewardData.m_value.Split('_').Last());
                // The equipment list is indexed directly by the parsed id, so the id must be a
                // valid position in GetEquipmenetLists().
                IkuseiEquipmentList.SimpleEquipment tEquip = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists()[tEquipId].GetSimpleEquipment();

                // Without the onlyYes flag the player can decline; declining keeps the current
                // gear.
                yield return OnOpenEquipmentProcess(tEquip, tEquipId, "msg_equip_change");
                break;
            //4)寶箱陷阱的結果
            case DraIkuseiEnums.TreasureChestRewardType.Trap:
                // Cleared by the paths that show their own modal (battle, downgrade), so the
                // shared message dialog at the end is skipped for them.
                bool isShowLog = true;
                string message = "";

                //如果卡包裡有"自身魔力"卡或是特性魔術不解則觸發
                if(MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CheckCardInCardBag(12)
                    || MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.TrapAvoid)
                {
                    // TrapAvoid is checked first; while it is set, the card is never used up.
                    if(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.TrapAvoid)
                    {
                        message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_trap_avoid");
                    }
                    else
                    {
                        // Uses up the card instead of letting the trap fire; the message tells the
                        // player the card is gone.
                        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.UseCard(12);
                        message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_card_disappear000");
                    }
                }
                else
                {
                    //value決定是1~7號trap
                    var tRewardData = rewardData.m_value.Split('_').First();
                    // The first "_"-separated part of m_value must be a TreasureChestTrapType
                    // member name or its number; Enum.Parse throws for anything else. For HpDown
                    // and GoldDown, the last part holds the amount.
                    object tTreasureChestTrapType = System.Enum.Parse(typeof(DraIkuseiEnums.TreasureChestTrapType), tRewardData);
                    if (tTreasureChestTrapType is DraIkuseiEnums.TreasureChestTrapType)
                    {
                        DraIkuseiEnums.TreasureChestTrapType treasureChestTrapType = (DraIkuseiEnums.TreasureChestTrapType)tTreasureChestTrapType;
                        switch(treasureChestTrapType)
                        {
                            case DraIkuseiEnums.TreasureChestTrapType.HpDown:
                                var hpVal = int.Parse(rewardData.m_value.Split('_').Last());
                                // Damage is a percentage of max HP, rounded down; for example,
                                // MaxHp 200 with value 15 gives 200*15/100 = 30.
                                var damage = (int)Mathf.Floor(MonoSingleton<DRAUserData>.Instance.IkuseiData.MaxHp * hpVal / 100f);
                                int tLocHp = MonoSingleton<DRAUserData>.Instance.IkuseiData.CurrentHp;
                                // The trap never kills: with 25 current HP and 30 damage, damage
                                // becomes 24 and 1 HP is left.
                                if (damage >= tLocHp)
                                {
                                    damage = tLocHp - 1;
                                }
                                    
                                MonoSingleton<DRAUserData>.Instance.IkuseiData.CurrentHp = Mathf.Clamp(tLocHp - damage, 0, 9999);
                                TalentPlanGame.Instance.UpdateCharacterStatus();
                                var tSysMsg = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_trap1");
                                message = tSysMsg.Replace("${damage}", damage.ToString());
                                
                                break;
                            case DraIkuseiEnums.TreasureChestTrapType.GoldDown:
                                var goldVal = int.Parse(rewardData.m_value.Split('_').Last());
                                // Loss is capped at the held coins; for example, losing 100 while
                                // holding 40 takes 40 and reports 40.
                                if (goldVal > DRACoinManager.Instance.GetDataByEnum<CoinType>(CoinType.Ikusei))
                                {
                                    goldVal = DRACoinManager.Instance.GetDataByEnum<CoinType>(CoinType.Ikusei);
                                }                             

                                DRACoinManager.Instance.DecreaseDataByEnum(CoinType.Ikusei, goldVal);
                                var tSysMsg2 = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_trap3");
                                message = tSysMsg2.Replace("${coin}", goldVal.ToString());
                                TalentPlanGame.Instance.UpdateAllUi();
                                break;
                            case DraIkuseiEnums.TreasureChestTrapType.Exp:
                                // Resets the experience value, then refreshes the status so the UI
                                // shows it.
                                MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.ResetExp();
                                TalentPlanGame.Instance.UpdateCharacterStatus();
                                message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_trap5");
                                break;
                            case DraIkuseiEnums.TreasureChestTrapType.Battle:
                                bool onWait = true;
                                isShowLog = false;
                                List<Masu> list = new List<Masu>();
                                // On the main map, tiles come from the island the player stands
                                // on. If the stop tile reports island -1, the current map name's
                                // enum value is used as the island instead.
                                if (DRAGameMaster.Instance.mapLoader.CurrentMapName == MapName.MainMap)
                                {
                                    int num = 0;
                                    num = (int)((DRAGameMaster.Instance.Player.currentStopMasu.GetIslandID() == -1) ? (int)DRAGameMaster.Instance.mapLoader.CurrentMapName : DRAGameMaster.Instance.Player.currentStopMasu.GetIslandID());
                                    list = MasuSelecter.Instance.GetIslandMasus((DraIkuseiEnums.MainIslands)num);
                                }
                                else
                                {
                                    list = MasuSelecter.Instance.GetMasusByDungeon();
                                }
                                // Shuffles the battle-tile type names by ordering on fresh GUIDs
                                // and takes the first, which picks one at random. The area must
                                // contain at least one such tile, because the parse below needs a
                                // type name.
                                string result = (from x in list.Where((Masu x) => x.masuType.ToString().Contains("BattleKyouteki")).Select((Masu x) => x.masuType.ToString()).ToList()
                                                 orderby System.Guid.NewGuid()
                                                 select x).FirstOrDefault();
                                BattleData tBattleData = new BattleData();
                                // The tile type's Value string is the enemy group id, so it must
                                // parse as an int.
                                var groupId = int.Parse(MasuSelecter.Instance.CheckMasuType((MasuType)System.Enum.Parse(typeof(MasuType), result)).Value);

                                tBattleData.BattleScene = null;

                                List<EnemyTable.BattleTable> tempList = DataConvertBase<EnemyDataManager>.Instance.GetIkuseiBattleTableListByGroupId(groupId);
                                // Random.Range with int arguments excludes the upper bound, so the
                                // index is 0 to Count-1. An empty group would fail here.
                                EnemyTable.BattleTable result2 = tempList[Random.Range(0, tempList.Count)];
                                List<EnemyTable.EnemyList> list1 = new List<EnemyTable.EnemyList>();
                                foreach (var item in result2.PickEnemyList)
                                {
                                    list1.Add(DataConvertBase<EnemyDataManager>.Instance.GetIkuseienemyByID(item));
                                }
                                tBattleData.BattleScene = result2.BattleScene;
                                tBattleData.IkuseiEnemyDatas = list1;
                                // The player's own character data is the only ally in the battle.
                                tBattleData.IkuseiAllieDatas = new List<DRAUserData.CharacterIkuseiData>
                                {
                                    MonoSingleton<DRAUserData>.Instance.IkuseiData
                                };
                                tBattleData.bgmName = "V3_BGM_079";
                                AudioSystem.PlaySe("DRA_SE_041");
                                Browser.ShowModal<BattleResultData>("BattleModal", new ModalOption
                                {
                                    Param = tBattleData
                                }).Then(delegate (BattleResultData res)
                                {
                                    TalentPlanGame.Instance.UpdateCharacterStatus();
                                    onWait = false;
                                    if (res.IsBattleWin)
                                    {
                                        MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddVellalixRecode(20, 1);
                                    }
                                });

                                // Waits for both the result callback and the battle modal's
                                // removal, so the HP check below sees the post-battle state.
                                yield return new WaitUntil(() => onWait == false && !Browser.ExistModal("BattleModal"));

                                if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CurrentHp == 0)
                                {
                                    // When the battle leaves 0 HP, the camera is rebound to the
                                    // character.
                                    DRAGameMaster.Instance.BindCameraFollowerToCharacter();
                                }

                                break;
                            case DraIkuseiEnums.TreasureChestTrapType.EquipmentDown:

                                // The indices are 0 for a weapon downgrade, 1 for a weapon that
                                // cannot drop, 2 for an armor downgrade and 3 for armor that
                                // cannot drop.
                                string[] languageKey = new string[] { "msg_trap7_1", "msg_trap7_2", "msg_trap7_3", "msg_trap7_4" };
                                DraIkuseiEnums.EquipmentType oneOfTwoEquip = DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON;
                                DraIkuseiEnums.EquipmentType anotherOneOfTwoEquip = DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR;

                                IkuseiEquipmentList.SimpleEquipment tSimpleWeap = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Weapon;
                                IkuseiEquipmentList.SimpleEquipment tSimpleArmo = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Armor;
                                
                                var tEquipmentTypeArray = new DraIkuseiEnums.EquipmentType[] { oneOfTwoEquip, anotherOneOfTwoEquip};
                                // Random.Range(0, 2) returns 0 or 1, so weapon and armor are
                                // equally likely.
                                var tEquipmentType = tEquipmentTypeArray[Random.Range(0, tEquipmentTypeArray.Length)];
                                int languagekeyIndex = 1;

                                AudioSystem.PlaySe("DRA_SE_151");

                                string tLanguaKey = "";
                                if(tEquipmentType == oneOfTwoEquip)
                                {
                                    // A weapon is downgraded only if one is equipped (m_ID not -1)
                                    // and it is above rank 1; it is replaced by the table's
                                    // equipment one rank lower.
                                    if(tSimpleWeap.m_ID != -1 && tSimpleWeap.Rank != 1)
                                    {
                                        isShowLog = false;
                                        languagekeyIndex = 0;
                                        //取降階武器
                                        IkuseiEquipmentList.EquipmenetList tEquipmentList = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetByRank(oneOfTwoEquip, (tSimpleWeap.Rank - 1));
                                        var teqSim = tEquipmentList.GetSimpleEquipment();
                                        var teqId = tEquipmentList.m_ID;
                                        tLanguaKey = languageKey[languagekeyIndex];
                                        // onlyYes forces the player to accept the lower-rank item
                                        // and skips the weaker-stats check.
                                        yield return OnOpenEquipmentProcess(teqSim, teqId, tLanguaKey, true);
                                    }
                                    else
                                    {
                                        // Nothing could be downgraded, so the message dialog below
                                        // is shown instead.
                                        languagekeyIndex = 1;
                                    }
                                }
                                else
                                {
                                    if (tSimpleArmo.m_ID != -1 && tSimpleArmo.Rank != 1)
                                    {
                                        isShowLog = false;
                                        languagekeyIndex = 2;
                                        //取降階防具
                                        IkuseiEquipmentList.EquipmenetList tEquipmentList = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetByRank(anotherOneOfTwoEquip, (tSimpleArmo.Rank - 1));
                                        var teqSim = tEquipmentList.GetSimpleEquipment();
                                        var teqId = tEquipmentList.m_ID;
                                        tLanguaKey = languageKey[languagekeyIndex];
                                        yield return OnOpenEquipmentProcess(teqSim, teqId, tLanguaKey, true);
                                    }
                                    else
                                    {
                                        languagekeyIndex = 3;
                                    }
                                }
                                // Also set on the downgrade paths, but there isShowLog is false
                                // and this message is not shown.
                                tLanguaKey = languageKey[languagekeyIndex];
                                message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, tLanguaKey);

                                break;
                            case DraIkuseiEnums.TreasureChestTrapType.Sleep:

                                // Only sets the flag on the player; the sleep effect itself is
                                // handled wherever isSleepByTrap is read.
                                DRAGameMaster.Instance.Player.isSleepByTrap = true;
                                var weakyMsg = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_trap8");
                                var playName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.Name);
                                message = weakyMsg.Replace("${chara}", playName);

                                break;
                            default:

                                break;
                        }
                    }
                }
                
                // Shows the trap or avoidance message and waits for it to close. A default
                // (unknown) trap type reaches here with an empty message.
                if (isShowLog)
                {
                    //先顯示文字並設定結果
                    YesNoDialogueOption option = new YesNoDialogueOption();
                    option.UseFullScreenButton = true;
                    option.yesNoWindowType = YesNoWindowType.Square;
                    option.UesSizeMockup = YesNoSzieType.X1000_Y360;
                    option.Message = message;

                    bool doWait = true;
                    Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = option })
                        .Done(res => doWait = false);
                    // Requires both the Done callback and the modal's removal before continuing.
                    yield return new WaitUntil(() => !doWait && !Browser.ExistModal("YesNoDialogueModal"));
                }

                break;
                
            default:
                break;
        }
    }

    /// <summary>
    /// Asks the player whether to equip the given item; on acceptance it calls OnChangeEquipment
    /// with itemId. A true first answer leads to a second check when the item has lower stats. If
    /// the player answers false to that check, the first dialog is shown again. A false first
    /// answer just ends the loop and keeps the current gear.
    /// </summary>
    private IEnumerator OnOpenEquipmentProcess(IkuseiEquipmentList.SimpleEquipment equipment, int itemId, string msgKey, bool onlyYes = false)
    {
        AudioSystem.PlaySe("DRA_SE_006");

        bool isEndChangeEquipment = false;

        // Only marks the flow as ended; isEndChangeEquipment is not read afterwards.
        System.Action tYesLogic = () => isEndChangeEquipment = true;

        // The option, and with it the stat preview, is built once and reused each time the first
        // dialog is shown again.
        ModalOption tModalOption = CreateModelOptionIkueiEqu(msgKey, equipment, onlyYes);
        System.Action tNoLogic = () => OnChangeEquipment(equipment, itemId);

        bool firstCheckFinished = false, firstCheckRes = false;
        System.Action tFirtCheckEvents = () =>
        {
            // Cleared before every show so each loop pass waits for a new answer.
            firstCheckFinished = false;
            Browser.ShowModal<bool>("YesNoDialogueModal", tModalOption).Then(res => { firstCheckRes = res; firstCheckFinished = true; });
        };

        //開啟第一個確認(現在這個要換裝了，是不是不要換...)
        while (true)
        {

            tFirtCheckEvents.Invoke();
            yield return new WaitUntil(() => firstCheckFinished);
            if (firstCheckRes)
            {
                //開啟第二個確認(弱一點的裝備急著要穿上去嗎？)
                var tSecondCheck = new { finished = true, res = true };
                var isDownParames = false;
                if (equipment.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON)
                {
                    // Weapons are compared by m_str and armor by m_vit; other equipment types
                    // never count as weaker.
                    isDownParames = equipment.property.m_str < MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Weapon.property.m_str;
                }
                else if (equipment.EquipmentType == DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR)
                {
                    isDownParames = equipment.property.m_vit < MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Armor.property.m_vit;
                }
                if (onlyYes)
                    isDownParames = false;
                if (isDownParames)
                {
                    // Anonymous-type members are read-only, so the callback replaces the whole
                    // object to report its answer.
                    tSecondCheck = new { finished = false, res = false };
                    ModalOption tSecondModelOption = new ModalOption();
                    ShopYesNoDialogueOption option = new ShopYesNoDialogueOption();
                    option.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_shop_paradown");
                    option.yesNoWindowType = YesNoWindowType.Square;
                    tSecondModelOption.Param = option;

                    // The second dialog uses the same modal key as the first, so it waits for the
                    // first one to close.
                    yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));

                    Browser.ShowModal<bool>("YesNoDialogueModal", tSecondModelOption).Then(res => tSecondCheck = new { finished = true, res = res });
                }

                yield return new WaitUntil(() => tSecondCheck.finished);

                yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));

                // A false answer loops back to the first dialog instead of ending, so the player
                // can only leave by accepting or by declining at the first step.
                if (tSecondCheck.res)
                {
                    //true就結束，false就跳回到等待第一個確認並重新開啟
                    tNoLogic.Invoke();
                    break;
                }
            }
            else
            {
                tYesLogic.Invoke();
                break;
            }
        }
        
        // Runs after every exit path: it refreshes the guide for the page and gives gamepad input
        // back.
        SimpleGuideController.Instance.SkipHideGuideOnce();
        SimpleGuideController.Instance.ShowGudieByPageOrModalChange("TalentPlanGame");
        SGPC.UnlockGamePadInput();
    }

    /// <summary>
    /// Builds the shop-style confirmation for the item, including a before/after stat preview. To
    /// compute the preview, it briefly equips the item to read the new attack or defense and then
    /// puts the old item back. The user data is therefore unchanged when this returns.
    /// </summary>
    private ModalOption CreateModelOptionIkueiEqu(string messageKey, IkuseiEquipmentList.SimpleEquipment equipment, bool onlyYes)
    {
        ModalOption option = new ModalOption();
        ShopYesNoDialogueOption shopOption = new ShopYesNoDialogueOption
        {
            Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, messageKey),
            yesNoWindowType = YesNoWindowType.Shop,
            OnlyYes = onlyYes,
            ItemName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiEquip, equipment.languageKey),
            ItemImageSprite = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmentSprite(equipment.EquipmentType)
        };

        // Read before the temporary swap so it holds the current values for OriStatusValue.
        DRAUserData.CharacterIkuseiData.IkuseiDefAtkValue defAndAtk = MonoSingleton<DRAUserData>.Instance.IkuseiData.GetIkuseiDefAndAtk();
        switch (equipment.EquipmentType)
        {
            case DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON:
                var temp = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Weapon;
                //計算武器
                MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(equipment);
                DRAUserData.CharacterIkuseiData.IkuseiDefAtkValue tempDefAndAtk = MonoSingleton<DRAUserData>.Instance.IkuseiData.GetIkuseiDefAndAtk();
                // Restores the weapon saved above; without this the preview would leave the new
                // item equipped.
                MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(temp);

                shopOption.ChangeStatus = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_buy_atk");
                shopOption.OriStatusValue = defAndAtk.Atk;
                shopOption.NewStatusValue = tempDefAndAtk.Atk;
                break;
            case DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR:
                var temp2 = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Armor;
                //計算防具
                MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(equipment);
                DRAUserData.CharacterIkuseiData.IkuseiDefAtkValue tempDefAndAtk2 = MonoSingleton<DRAUserData>.Instance.IkuseiData.GetIkuseiDefAndAtk();
                // Restores the saved armor, just as the weapon case does.
                MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(temp2);

                shopOption.ChangeStatus = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_buy_def");
                shopOption.OriStatusValue = defAndAtk.Def;
                shopOption.NewStatusValue = tempDefAndAtk2.Def;
                // For any other equipment type no stat preview is filled in.
                break;
        }
        option.Param = shopOption;

        return option;
    }

    /// <summary>
    /// Can be called more than once; only the first call clears events, locks input and closes.
    /// </summary>
    public void PlayClose()
    {
        if (isCheck)
        {
            return;
        }
        SGPC.ClearAllEvent();
        SGPC.LockGamePadInputAndClearSelect(true);

        DoClose();
        isCheck = true;
    }

    public void DoClose()
    {
        Close();
    }

    /// <summary>
    /// Equips the item for real and records itemId with VellalixRecorder; it is called only after
    /// the player confirms in OnOpenEquipmentProcess.
    /// </summary>
    void OnChangeEquipment(IkuseiEquipmentList.SimpleEquipment equipment, int itemId)
    {
        //更換武器
        MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(equipment);
        MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddGetTypeVellalixRecode(16, itemId);
        
    }
}
