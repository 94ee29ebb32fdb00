/*
 * Runs the effect of an event square as a coroutine that yields on modals, promises and waits. In
 * the final bug-world mode it only shows a nothing-happens message. Otherwise, a square whose
 * object name contains npcchallenge may first start a challenge battle and a reward pick, and
 * unless that battle is lost a random island event plays and its chosen stat gain is scaled and
 * applied. The visit is then recorded, and a square named with door opens the last-boss battle
 * once the secret code, level 99 and all five boss maps are in place; a win there resets the
 * character's property to a fresh growth-table base while keeping experience.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using DG.Tweening;
using RSG;

public class EventMasu : Masu
{

    /// <summary>
    /// Both flags come from the GameObject name, lowered first so the match ignores case; isDoor is
    /// taken here but used only after the event and record steps.
    /// </summary>
    public override IEnumerator BlockAction()
    {
        bool isDoor = this.gameObject.name.ToLower().Contains("door");
        bool challengeNPC = this.gameObject.name.ToLower().Contains("npcchallenge");

        if (DRAUserData.Instance.bugWorldData.FinalBUGWorldMode)
        {

            // Waits out any dialogue already open so this message does not open over it, then
            // waits again after showing it so the record step and door check run only once it has
            // closed.
            yield return new WaitUntil(() => { return !Browser.ExistModal("YesNoDialogueModal"); });

            YesNoDialogueOption param = new YesNoDialogueOption();
            param.yesNoWindowType = YesNoWindowType.Rectangle;
            param.UseFullScreenButton = true;

            param.Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_nothing");

            Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = param });

            yield return new WaitUntil(() => { return !Browser.ExistModal("YesNoDialogueModal"); });
        }
        else
        {
            // Stays true unless a challenge battle is fought and lost, so a square without a held
            // challenge card still plays its normal event.
            bool viewEvent = true;
            if (challengeNPC)
            {
                if (DRAGameMaster.Instance.Player.isGotChallengeCardState) {

                    // The battle music is preloaded and the coroutine polls until loading ends
                    // before the battle modal opens.
                    AudioSystem.PreloadBgmFromAbFile("V3_BGM_080");
                    yield return new WaitUntil(() => {
                        return ( AudioSystem.IsLoadingBgmAssetBound == false );
                    });

                    // Set inside the promise callback; AsCoroutine lets this coroutine yield until
                    // the battle promise settles, so the flag is read only after the result is
                    // known.
                    bool waitReward = false;
                    yield return doChallenge()
                        .Then(res => {
                        viewEvent = res.IsBattleWin;

                        // The challenge NPC is removed and the card state cleared on both a win
                        // and a loss.
                        DRAGameMaster.Instance.mapLoader.KillChallengeCardNPC();
                        DRAGameMaster.Instance.Player.isGotChallengeCardState = false;

                        if (res.IsBattleWin){
                            waitReward = true;
                        }
                    }).AsCoroutine();

                    if (waitReward){
                        Debug.Log("wait reward");
                        // The reward modal is shown only after a win, and the extra wait holds
                        // until it has left the modal stack.
                        yield return Browser.ShowModal<BattleResultData>("NPCBattleRewardSelectModal", null);
                        yield return new WaitUntil(() => { return !Browser.ExistModal("NPCBattleRewardSelectModal"); });
                        Debug.Log("reward finished");
                    }
                }
            }

            if (viewEvent)
            {
                Debug.Log("Event Masu View Event");

                IndividualEvent.Types GetType;
                // The island ID selects the event pool; any island without its own case below gets
                // the General pool.
                switch ((DraIkuseiEnums.MainIslands)GetIslandID())
                {
                    case DraIkuseiEnums.MainIslands.SHIMA_0:
                        GetType = IndividualEvent.Types.IslandFirst;
                        break;
                    case DraIkuseiEnums.MainIslands.SHIMA_2:
                        GetType = IndividualEvent.Types.IslandSecond;
                        break;
                    case DraIkuseiEnums.MainIslands.SHIMA_3:
                        GetType = IndividualEvent.Types.IslandThird;
                        break;
                    case DraIkuseiEnums.MainIslands.SHIMA_4:
                        GetType = IndividualEvent.Types.IslandForth;
                        break;
                    case DraIkuseiEnums.MainIslands.SHIMA_5:
                        GetType = IndividualEvent.Types.IslandFifth;
                        break;
                    default:
                        GetType = IndividualEvent.Types.General;
                        break;
                }

                IndividualEvent ev = MonoSingleton<EventManager>.Instance.GetRandomIndividualEvent(GetType);
                yield return MonoSingleton<EventManager>.Instance.PlayEvent(ev, false);

                // CurrentChoice is read only after PlayEvent has finished; 1 maps to the first
                // result, 2 to the second, and any other value such as 0 falls back to the first.
                int getResult = MonoSingleton<EventManager>.Instance.CurrentChoice;

                var result = IndividualEvent.Results.None;

                switch (getResult)
                {
                    case 1:
                        result = ev.FirstChoice;
                        break;
                    case 2:
                        result = ev.SecondChoice;
                        break;
                    default:
                        result = ev.FirstChoice;
                        break;
                }


                // A fresh table holding one stat at a flat 5; a result of None or one not listed
                // leaves every stat at zero, and the multipliers below still run on it.
                CharacterGrothTable.GrothTable growTable = new CharacterGrothTable.GrothTable();

                switch (result)
                {
                    case IndividualEvent.Results.Hp:
                        growTable.eHp = 5;
                        break;
                    case IndividualEvent.Results.Str:
                        growTable.eStr = 5;
                        break;
                    case IndividualEvent.Results.Vit:
                        growTable.eVit = 5;
                        break;
                    case IndividualEvent.Results.Int:
                        growTable.eInt = 5;
                        break;
                    case IndividualEvent.Results.End:
                        growTable.eEnd = 5;
                        break;
                    case IndividualEvent.Results.Agl:
                        growTable.eAgi = 5;
                        break;
                    case IndividualEvent.Results.Luk:
                        growTable.eLck = 5;
                        break;
                    default:
                        break;
                }

                // The factors compound on the same data in order: the rarity magnification, then
                // the present's event boost only when it is above zero, then 2 when the double
                // effect is active.
                EventPropertyData eventPropertyData = new EventPropertyData { Property = growTable };
                var rarity = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.GetCardRarity();

                // The magnification is looked up for MasuType.Event_1 and the character's card
                // rarity, whatever masuType this square has.
                var giveBonus1 = DataConvertBase<MasuListManager>.Instance.GetMasuListDataByMasuType(MasuType.Event_1, rarity).NormalEventMagnification;

                eventPropertyData.Multiply(giveBonus1);

                var giveBonus2 = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.EventBoost;

                if (giveBonus2 > 0)
                {
                    eventPropertyData.Multiply(giveBonus2);
                }

                if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect){
                    eventPropertyData.Multiply(2);
                }

                yield return MonoSingleton<DRAUserData>.Instance.CharacterStateChange(eventPropertyData);

            }
        }


        // Recorded after either branch, including bug-world mode and a lost challenge.
        MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddVellalixRecode((int)VellalixRecordType.Event);

        if (isDoor)
        {
            bool isReachEnd = DRAGameMaster.Instance.isGotSecretCode;
            bool isLv99 = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv() == 99;
            bool defeatAllFinalBoss = false;
            List<string> bossMapNameList = new List<string>
            {
                MasuType.BattleBoss_10.ToString(),
                MasuType.BattleBoss_20.ToString(),
                MasuType.BattleBoss_30.ToString(),
                MasuType.BattleBoss_40.ToString(),
                MasuType.BattleBoss_50.ToString()
            };
            // Each boss map found in LastUnlockBossMap is dropped from the list, so an empty list
            // means all five were found; for example if only BattleBoss_10 to BattleBoss_40
            // appear, BattleBoss_50 remains, the count is 1 and no last boss starts.
            bossMapNameList.RemoveAll((string item) => DRAGameMaster.Instance.LastUnlockBossMap.Contains(item));
            defeatAllFinalBoss = (bossMapNameList.Count == 0);
            if (isReachEnd && isLv99 && defeatAllFinalBoss)
            {
                yield return LastBossEvent();
            }
        }
    }

    /// <summary>
    /// Opens the NPC challenge battle and returns a promise of its result, which BlockAction reads
    /// for the win flag and to decide on the reward.
    /// </summary>
    private IPromise<BattleResultData> doChallenge(){

        bool getData = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;

        // Every card with m_ID 42 is removed from the bag before the battle; ToList takes a
        // snapshot first so the bag is not changed while it is being enumerated.
        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.GetCardBag().Where(i => i.m_ID == 42).ToList().ForEach(i => MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.RemoveCard(i));

        // The player's own training data is the only ally, facing the enemies of the challenge
        // role, and the double-effect flag is passed on as isDoubleResult.
        BattleData bd = new BattleData
        {
            BattleScene = null,
            isNPCBattle = true,
            IkuseiEnemyDatas = DataConvertBase<EnemyDataManager>.Instance.GetIkuseiEnemyByRoleId(DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_CHALLENGE_SPORT),
            IkuseiAllieDatas = new List<DRAUserData.CharacterIkuseiData>
            {
                MonoSingleton<DRAUserData>.Instance.IkuseiData
            },
            isDoubleResult = getData,
        };

        bd.BattleScene = "battle_bg_005";
        bd.bgmName = "DR2_BGM_030";


        AudioSystem.PlaySe("DRA_SE_041");

        bool isBattleWin = false;
        // The callback plays a sound only on a win, refreshes the character status and returns the
        // same result, so the caller's Then receives it unchanged.
        return Browser.ShowModal<BattleResultData>("BattleModal", new ModalOption { Param = bd }).Then(res => {
            if (res.IsBattleWin)
            {
                AudioSystem.PlaySe("V3_SE_226");
            };
            TalentPlanGame.Instance.UpdateCharacterStatus();
            isBattleWin = res.IsBattleWin;
            return res;
        });
    }


    /// <summary>
    /// Runs the last-boss sequence for a qualifying door square: an auto-closing warning, a camera
    /// shake, a battle against a randomly chosen table from the BattleBoss_60 group and, on a win,
    /// a reset of the character's property to a fresh base.
    /// </summary>
    private IEnumerator LastBossEvent()
    {
        YesNoDialogueOption param = new YesNoDialogueOption();
        param.yesNoWindowType = YesNoWindowType.Rectangle;
        param.UseFullScreenButton = true;
        // AutoCloseTime makes the message close by itself; the same option object is reused for
        // the victory message below, which inherits these settings.
        param.AutoCloseTime = 2;
        param.Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_last_boss2");
        yield return Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = param});

        yield return new WaitUntil(() => { return !Browser.ExistModal("YesNoDialogueModal"); });

        bool getData = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;

        AudioSystem.PlaySe("V3_SE_161");

        bool onWait = true;
        bool isWin = false;

        BattleData bd = new BattleData
        {
            BattleScene = null,
        };

        // The group ID is the value configured for the BattleBoss_60 square type, parsed as an
        // integer, so a non-numeric value throws here.
        int battleID = int.Parse(MasuSelecter.Instance.CheckMasuType(MasuType.BattleBoss_60).Value);

        List<EnemyTable.BattleTable> FinalBossBattleTables = DataConvertBase<EnemyDataManager>.Instance.GetIkuseiBattleTableListByGroupId(battleID);
        EnemyTable.BattleTable bt = FinalBossBattleTables[UnityEngine.Random.Range(0, FinalBossBattleTables.Count)];

        List<EnemyTable.EnemyList> list = new List<EnemyTable.EnemyList>();
        foreach (var item in bt.PickEnemyList)
        {
            list.Add(DataConvertBase<EnemyDataManager>.Instance.GetIkuseienemyByID(item));
        }
        bd.IkuseiEnemyDatas = list;

        bd.IkuseiAllieDatas = new List<DRAUserData.CharacterIkuseiData>
        {
            MonoSingleton<DRAUserData>.Instance.IkuseiData
        };

        bd.isDoubleResult = getData;
        bd.BattleScene = bt.BattleScene;
        bd.bgmName = "V3_BGM_080";

        // The camera shakes for 2 seconds while the coroutine waits 1.5 of them, so the battle
        // sound and modal begin near the end of the shake.
        DRAGameMaster.Instance.CameraFollowAndAimTarget.DOShakePosition(2, 0.25f, 30, 180);

        yield return new WaitForSeconds(1.5f);
        AudioSystem.PlaySe("DRA_SE_041");

        yield return Browser.ShowModal<BattleResultData>("BattleModal", new ModalOption { Param = bd }).Then(res => {
            TalentPlanGame.Instance.UpdateCharacterStatus();
            isWin = res.IsBattleWin;
            onWait = false;

            if (isWin)
            {
                DRAGameMaster.Instance.isBeatSecretBoss = true;
                MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_iseki");
            }
        });
        // Waits both for the callback to have run and for the battle modal to be gone, so the win
        // flag is set before it is read.
        yield return new WaitUntil(() => { return (onWait == false && Browser.ExistModal("BattleModal") == false);});
        yield return new WaitUntil(() => { return !Browser.ExistModal("YesNoDialogueModal"); });

        if (isWin)
        {
            param.Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_last_boss3");
            yield return Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = param});


            yield return new WaitUntil(() => { return !Browser.ExistModal("YesNoDialogueModal"); });



            StatusChangeData ModalParam = new StatusChangeData();

            ModalParam.Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_last_boss4");

            CharacterPropertyBase.CharacterBaseProperty p = new CharacterPropertyBase.CharacterBaseProperty();

            // Entry 100 of the growth table for the character's growType becomes the new base
            // property.
            p.Set(DataConvertBase<CharacterDataManager>.Instance.GetGrowthTableByGrowType(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.growType)[100]);
            Debug.Log(p.ToJSON());

            ModalParam.NewProperty.Set(p);
            // The property shown in the modal is that base plus the non-equipment, non-base
            // property and the level-up boost, then passed through CheckLimit with the wakuwaku
            // effect's MaxProperty.
            ModalParam.NewProperty.Add(MonoSingleton<DRAUserData>.Instance.IkuseiData.GetFullPropertyWithoutEquipmentAndBaseProperty(), false);
            ModalParam.NewProperty.Add(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.LevelUpBoostProperty, false);

            ModalParam.NewProperty.CheckLimit(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterWakuwakuEffect.MaxProperty);

            // Experience is saved before the property pack is replaced below and added back after
            // Set, so the reset keeps it.
            int nowEx = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetExp();

            // onWait is set back to true here, so the wait at the end of this block holds until
            // this modal closes.
            onWait = true;
            Browser.ShowModal("CharacterStatusChangeModal", new ModalOption { Param = ModalParam }).Then(res =>
            {
                onWait = false;
            });

            // These changes run while the status modal is open, because the ShowModal call above
            // is not yielded; the final wait keeps the coroutine until that modal's callback has
            // run.
            MonoSingleton<DRAUserData>.Instance.IkuseiData.Property = new CharacterPropertyBase.CharacterSimplePropertyPack();

            // The level-up boost is logged as an event only when it holds a non-zero value.
            if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.LevelUpBoostProperty.CheckIsNotAllZero()) {
                MonoSingleton<DRAUserData>.Instance.IkuseiData.EventLog.AddEvent(new IkuseiEventData.EventLog(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.LevelUpBoostProperty));
            }

            MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.Set(p);
            MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.AddExp(nowEx);

            MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddVellalixRecode((int)VellalixRecordType.FinalBoss);

            MonoSingleton<DRAUserData>.Instance.IkuseiData.ResetCurrentHp();

            TalentPlanGame.Instance.UpdateAllUi();

            yield return new WaitUntil(() => { return onWait == false; });
        }
    }
}
