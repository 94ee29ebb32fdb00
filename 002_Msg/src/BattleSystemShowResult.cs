/*
 * Runs the end-of-battle sequence as a state whose work all happens on entry. PreUpdate resets
 * time scale, locks input, stores the auto-battle option, then starts one coroutine on the host:
 * StoryBattleEndAction, IkuseiEndAction or BattleEndAction. The regular path closes leftover
 * dialogs, scores the battle (three missions for hierarchies up to 200, a damage record above
 * that) and shows a result modal or a lose pause. The ikusei path grants coins, experience and
 * equipment drops, then shows dialogs one at a time and, on level-up, a status-change modal. Every
 * path works on the host's battleModal and the shared DRAUserData singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using RSG;

/// <summary>
/// State for the battle-result phase; it keeps no fields, so everything the coroutines need is read
/// from the BattleSystemState passed in and from singletons.
/// </summary>
public class BattleSystemShowResult : State
{
    /// <summary>
    /// Does all of this state's work, because Update and PostUpdate only cast their argument; each
    /// result flow is started with host_.StartCoroutine so it keeps running over later frames after
    /// this method returns.
    /// </summary>
    public override void PreUpdate(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;

        // The coroutines wait with WaitForSeconds, which runs on scaled time; resetting the scale
        // to 1 makes a 2f pause last two seconds even if the battle ran sped up.
        Time.timeScale = 1;

        // Input is locked and raycasts on the battle modal are blocked so the player can't act on
        // the battle UI while results play out.
        state.host_.battleModal.SGPC.LockGamePadInputAndClearSelect(true);
        state.host_.battleModal.canvasGroup.blocksRaycasts = false;

        // The option is saved unless the setting is STOPATBOSS in a boss battle; in that case it
        // is saved only when the current option is AUTO. Example: STOPATBOSS, boss battle, option
        // not AUTO, so nothing is written.
        if (state.host_.battleModal.battleAutoSystemSettng != BattleAutoSystemSettng.STOPATBOSS || !state.host_.battleModal.IsBossBattle)
        {
            MonoSingleton<DRAOptionDataManager>.Instance.SetInt("LastIkuseiBattleAutoSystemSetting", (int)state.host_.battleModal.CurrentOptionType);
        }
        else if(state.host_.battleModal.CurrentOptionType == BattleOptionType.AUTO)
        {
            MonoSingleton<DRAOptionDataManager>.Instance.SetInt("LastIkuseiBattleAutoSystemSetting", (int)state.host_.battleModal.CurrentOptionType);
        }

        // A story battle wins over the enemy-list checks; the return keeps a second coroutine from
        // starting even when the enemy lists are filled.
        if (MonoSingleton<DRAUserData>.Instance.StoryBattle)
        {
            state.host_.StartCoroutine(StoryBattleEndAction(state));
            return;
        }

        // Ikusei enemies are checked before EnemyDatas, so a battle holding both takes the ikusei
        // path; if both lists are empty no coroutine starts and nothing closes the battle modal
        // here.
        if (state.host_.battleModal.BattleData.IkuseiEnemyDatas.Count > 0)
        {
            state.host_.StartCoroutine(IkuseiEndAction(state));
        }
        else if (state.host_.battleModal.BattleData.EnemyDatas.Count > 0)
        {
            state.host_.StartCoroutine(BattleEndAction(state));
        }
    }

    /// <summary>
    /// Clears any open dialog first and waits until it is gone, so the result modal is never
    /// stacked on a leftover YesNo or confirm modal, then shows the outcome and only after that
    /// closes the battle modal.
    /// </summary>
    private IEnumerator BattleEndAction(BattleSystemState state_)
    {
        if (Browser.ExistModal("YesNoDialogueModal"))
        {
            MonoSingleton<BattleSystem>.FindObjectOfType<YesNoDialogueModal>().No();
            yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
        }

        if (Browser.ExistModal("DraBattleConfirmModal"))
        {
            // Closing an open confirm modal with false dismisses it without confirming, and the
            // wait below holds until it has left the browser.
            MonoSingleton<BattleSystem>.FindObjectOfType<DraBattleConfirmModal>().DoClose(false);
            yield return new WaitUntil(() => !Browser.ExistModal("DraBattleConfirmModal"));
            // Raycasts are blocked again once the confirm modal is gone, keeping the battle modal
            // inert for the rest of the sequence.
            state_.host_.battleModal.canvasGroup.blocksRaycasts = false;
        }

        if (Browser.ExistModal("BattleWaveModal"))
        {
            // The wave modal is closed without waiting for it to disappear.
            MonoSingleton<BattleSystem>.FindObjectOfType<BattleWaveModal>().DoClose();
        }
        // Above 200 the result modal is shown even on a loss. Example: hierarchyID 205 lost leads
        // to the TougiResult branch; hierarchyID 150 lost leads to ShowLoseMessage.
        if (state_.host_.battleModal.BattleResultData.IsBattleWin || state_.host_.battleModal.BattleData.hierarchyID > 200)
        {            
            yield return ShowBattleResultModal(state_);
        }
        else
        {
            yield return ShowLoseMessage(state_);
        }

        // Reached only after the yielded result or lose coroutine has fully finished.
        state_.host_.battleModal.DOCLOSE();
    }

    /// <summary>
    /// Builds the confirm-modal options and fills them by hierarchy, then shows the modal and waits
    /// until it is closed. The threshold of 201 matches the 200 cutoff in BattleEndAction.
    /// </summary>
    private IEnumerator ShowBattleResultModal(BattleSystemState state_)
    {
        BattleConfirmModalOption param = new BattleConfirmModalOption() { OKBtnCouldClick = true };

        param.hierarchy_id = state_.host_.battleModal.BattleData.hierarchyID;

        // Hierarchies 1 to 200 get a mission list; the message list starts empty and
        // CalculateMission appends exactly three entries to it.
        if (state_.host_.battleModal.BattleData.hierarchyID < 201)
        {
            param.confirmModalType = ConfirmModalType.TowerResult;

            param.missionData = new LevelMissionData()
            {
                missionMessages = new List<MissionMessage>()
            };

            // With a debug win, each mission not already cleared gets a 50% roll, since Range(1,
            // 101) yields 1 to 100 and 51 to 100 pass. MissionDatas is replaced, so
            // CalculateMission later reads these rolled values as the original status.
            if (state_.host_.battleModal.GetDebugWin)
            {
                var newMissionDatas = new Dictionary<MissionTable.MissionList, bool>();
                foreach (var data in state_.host_.battleModal.BattleData.MissionDatas)
                {
                    var newValue = data.Value;
                    if (!newValue)
                    {
                        newValue = UnityEngine.Random.Range(1, 101) > 50;
                    }
                    newMissionDatas.Add(data.Key, newValue);
                }
                state_.host_.battleModal.BattleData.MissionDatas = newMissionDatas;
                // Only the displayed drop message uses the debug roll; CheckItem below still
                // grants GotElements.
                param.missionData.SetItemMessage(DebugWinKillAllEnemy(state_.host_.battleModal.BattleData.BattleWaveEnemyDatas));
            }
            else
            {
                param.missionData.SetItemMessage(state_.host_.battleModal.BattleData.GotElements);
            }

            // CheckMission must run before CalculateMission, because CheckThisMissionIsClear reads
            // the turn and character counts it writes into MissionRecord.
            CheckMission(state_.host_);
            // CheckItem sorts GotElements in place and adds each element to the user's battle
            // data.
            CheckItem(state_.host_.battleModal.BattleData.GotElements);
            CalculateMission(ref param, state_.host_);
        }
        else
        {
            param.confirmModalType = ConfirmModalType.TougiResult;
            CalculateTougiMissionScore(ref param, state_.host_);
        }

        // The modal is shown and awaited, then the WaitUntil holds until the modal has left the
        // browser.
        yield return Browser.ShowModal("DraBattleConfirmModal", new ModalOption()
        {
            Param = param
        });

        yield return new WaitUntil(() => !Browser.ExistModal("DraBattleConfirmModal"));
    }

    private void CheckMission(BattleSystem battleSystem)
    {
        // Fills MissionRecord with the turn count and the party's inclination counts for the
        // mission checks.
        CheckTurnCount(battleSystem);
        CheckCharacterType(battleSystem);
    }

    private void CheckTurnCount(BattleSystem battleSystem)
    {
        // Stores one more than the counter. Example: TurnCounter 2 records a TurnCount of 3.
        battleSystem.MissionRecord.TurnCount = battleSystem.TurnCounter + 1;
        Debug.Log("ターン数記録: " + battleSystem.MissionRecord.TurnCount);
    }

    private void CheckCharacterType(BattleSystem battleSystem)
    {
        // Each ally raises the matching count by one with +=; allies of other inclination types
        // raise no count.
        for (var i = 0; i < battleSystem.battleModal.BattleData.BattleAllieDatas.Count; i++)
        {
            switch (battleSystem.battleModal.BattleData.BattleAllieDatas[i].CharacterInfo.InclinationType)
            {
                case DraIkuseiEnums.InclinationType.Sports:
                    battleSystem.MissionRecord.SportTypeCharacterCount += 1;
                    break;
                case DraIkuseiEnums.InclinationType.Intelligence:
                    battleSystem.MissionRecord.IntelligenceCharacterCount += 1;
                    break;
                case DraIkuseiEnums.InclinationType.Variety:
                    battleSystem.MissionRecord.VarietyCharacterCount += 1;
                    break;
            }
        }
    }

    /// <summary>
    /// Builds a new mission-to-clear map in the same enumeration order as MissionDatas. A mission
    /// already true stays true and, through the short-circuit ||, is never rechecked.
    /// </summary>
    private Dictionary<MissionTable.MissionList, bool> GetNewBattleMissionLog(BattleSystem battleSystem)
    {
        Dictionary<MissionTable.MissionList, bool> newMissionDatas = new Dictionary<MissionTable.MissionList, bool>();
        foreach (var mission in battleSystem.battleModal.BattleData.MissionDatas)
        {
            var missionRoot = mission.Key;
            // CheckThisMissionIsClear is evaluated only when the stored status is false.
            var clearStatus = mission.Value || CheckThisMissionIsClear(missionRoot.mission_ID, battleSystem);

            newMissionDatas.Add(missionRoot, clearStatus);
        }

        return newMissionDatas;
    }

    /// <summary>
    /// Picks the comparison from the mission type and tests the player's recorded value against the
    /// mission's mission_Pow threshold; a -1 record always fails.
    /// </summary>
    private bool CheckThisMissionIsClear(int missionID, BattleSystem battleSystem)
    {
        var playerRecord = battleSystem.MissionRecord;
        // The integer division takes the thousands part. Example: mission ID 11005 gives type 11.
        var missionType = missionID / 1000;
        var missionPow = MissionDataManager.Instance.GetMissionByID(missionID).mission_Pow;
        var playerHistoryValue = playerRecord.GetMissionTypeCount(missionType);

        if (playerHistoryValue == -1) //battle record dont need this
        {
            return false;
        }
        else if (missionType >= 7 && missionType <= 10)  //element
        {
            // Types 7 to 10 clear when the record reaches the threshold. Example: pow 3 clears
            // with 3 or more.
            if (playerHistoryValue >= missionPow)
                return true;
        }
        else if (missionType == 11) //turn count
        {
            // Strictly greater. Example: pow 5 fails with 5 and clears with 6.
            if (playerHistoryValue > missionPow)
                return true;
        }
        else if (missionType == 12) //character type have different amount
        {
            // Only an exact match clears. Example: pow 2 fails with 1 or 3.
            if (playerHistoryValue == missionPow)
                return true;
        }
        else if (missionType == 13) //all character didnt get bad status
        {
            // If no slot holds any skill state, the mission clears at once.
            if (battleSystem.battleModal.BattleCharacterSlots.Where(i => i.Property.currentSkillStates.Count > 0).Count() < 1)
                return true;
            
            //check slot status list
            var playerSlotStatuss = battleSystem.battleModal.BattleCharacterSlots.Where(i => i.Property.currentSkillStates.Count > 0)
                                                     .Select(i => i.Property.currentSkillStates).ToList();
            // Fails on the first bad state found in any slot; slots whose states are all not bad
            // let it clear.
            foreach (var status in playerSlotStatuss)
            {
                foreach (var stateSkill in status)
                {
                    if (stateSkill.IsBadState) return false;
                }
            }
            return true;
        }
        else if (playerHistoryValue <= missionPow)
            return true;

        return false;
    }

    /// <summary>
    /// Turns the first three missions into display messages that pair the new clear flag with the
    /// original one by position, then, on a win, advances progress and saves the three new flags.
    /// MissionDatas needs at least three entries, or the index into the key list throws.
    /// </summary>
    private void CalculateMission(ref BattleConfirmModalOption param, BattleSystem battleSystem)
    {
        var newMissionLog          = GetNewBattleMissionLog(battleSystem);
        var originalMissionLog     = battleSystem.battleModal.BattleData.MissionDatas;
        var battleHierarchy        = battleSystem.battleModal.BattleData.hierarchyID;

        Debug.Log("ミッション計算");
        for (var i = 0; i < 3; i++)
        {
            string missiontxt = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, newMissionLog.Keys.ToList()[i].mission_Description);
            // A pow of 0 leaves the text unchanged, so any <mission_pow> placeholder stays in it.
            if (newMissionLog.Keys.ToList()[i].mission_Pow != 0)
            {
                missiontxt = missiontxt.Replace("<mission_pow>", newMissionLog.Keys.ToList()[i].mission_Pow.ToString());
            }

            MissionMessage missionMsg = new MissionMessage()
            {
                clear = newMissionLog.Values.ToList()[i],
                missionText = missiontxt,
                oriClear = originalMissionLog.Values.ToList()[i]
            };

            param.missionData.missionMessages.Add(missionMsg);
        }

        // The three clear flags, in message order, are what UpdateBattleMissionRecord stores for
        // this hierarchy.
        var newMissionStatus = param.missionData.missionMessages.Select(i => i.clear).ToList();
        if (battleSystem.battleModal.BattleResultData.IsBattleWin)
        {
            var battleNameList = DataConvertBase<MissionDataManager>.Instance.GetBattleNameList(battleSystem.battleModal.BattleData.hierarchyID);
            var battleGroupID = battleNameList.hierarchy_Group_Id;
            if (battleGroupID != 21)//custom hierarchy
            {
                var levelGroupData = DataConvertBase<MissionDataManager>.Instance.GetLevelGroupNameData(battleGroupID);
                // The progress key is the tab ID offset by 104. Example: tab_Id 2 adds 1 to key
                // 106.
                var epIndex = levelGroupData.tab_Id + 104;
                VellalixManager.Instance.AddVellalixProgress(epIndex, 1, false);
            }
        }
        
        // The progress file is written whether or not the battle was won.
        DataConvertBase<DraVellalixDataManager>.Instance.UpdateVellalixProgressFile();
        MonoSingleton<DRAUserData>.Instance.BattleData.UpdateBattleMissionRecord(battleHierarchy, newMissionStatus);
    }

    /// <summary>
    /// Adds to progress key 109 only the amount by which this battle's total damage exceeds the
    /// stored value. It also builds a record of this team and score for the modal.
    /// </summary>
    private void CalculateTougiMissionScore(ref BattleConfirmModalOption param, BattleSystem battleSystem)
    {
        var value = battleSystem.MissionRecord.TotalDamageValue;
        // Example: stored 500 and damage 800 gives 300; damage 400 gives 0, so nothing is added.
        // With no stored entry the full damage is added.
        if (VellalixManager.Instance.VellalixProgressDictionary.ContainsKey(109))
        {
            if (battleSystem.MissionRecord.TotalDamageValue > VellalixManager.Instance.VellalixProgressDictionary[109])
            {
                value = battleSystem.MissionRecord.TotalDamageValue - VellalixManager.Instance.VellalixProgressDictionary[109];
            }
            else
            {
                value = 0;
            }
        }

        if(value > 0)
        {
            VellalixManager.Instance.AddVellalixProgress(109, value, false);
        }

        DataConvertBase<DraVellalixDataManager>.Instance.UpdateVellalixProgressFile();

        // Score holds the full damage, not the difference added to progress.
        var newRecord = new TougiRecordData()
        {
            HierarchyId = battleSystem.battleModal.BattleData.hierarchyID,
            TeamMemberId = MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty().Select(i => i.CharacterInfo.m_ID).ToList(),
            BattleValue = MonoSingleton<DRAUserData>.Instance.BattleData.GetBattleValue(MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty()),
            Score = battleSystem.MissionRecord.TotalDamageValue
        };

        param.insertTougiRecord = newRecord;
        // The existing records are read separately; the new record is only handed to the modal
        // through insertTougiRecord, not stored here.
        param.tougiTeamRecord = MonoSingleton<DRAUserData>.Instance.BattleData.GetTougiRecord(battleSystem.battleModal.BattleData.hierarchyID);
    }

    /// <summary>
    /// 增加player持有element数量
    /// </summary>
    private Dictionary<string, int> CheckItem(List<int> gotElements)
    {
        // Maps each element name to a count. The first occurrence of a name gets 1, 2 or 3 for IDs
        // 171, 172 and 173 and 0 for any other ID, and each later occurrence adds 1. Example:
        // [171, 50, 171] sorts to [50, 171, 171] and gives 0 for 50's name and 2 for 171's.
        Dictionary<string, int> ability =new Dictionary<string, int>();


        // Sort changes the caller's list in place.
        gotElements.Sort();
        for (int i = 0; i < gotElements.Count; i++)
        {
            int newValueToAdd = 0;
            switch (gotElements[i])
            {
                case 171:
                    newValueToAdd = 1;
                    break;
                case 172:
                    newValueToAdd = 2;
                    break;
                case 173:
                    newValueToAdd = 3;
                    break;
            }
            // Every ID is granted, duplicates included, before its name is counted.
            MonoSingleton<DRAUserData>.Instance.BattleData.AddElement(gotElements[i]);

            var elementName = DataConvertBase<ElementDataManager>.Instance.GetElementByID(gotElements[i]).ElementName;

            if (ability.ContainsKey(elementName))
                ability[elementName] = ability[elementName] + 1;
            else
            {
                ability.Add(elementName, newValueToAdd);
            }
        }

        return ability;
    }

    /// <summary>
    /// An escape plays a sound and waits for the fade-out; the fade-in starts without being
    /// awaited. Any other loss simply pauses two seconds.
    /// </summary>
    private IEnumerator ShowLoseMessage(BattleSystemState state_)
    {
        if (state_.host_.battleModal.IsBattleEscape)
        {
            AudioSystem.PlaySe("DRA_SE_033");
            yield return Browser.FadeOut(1f).AsCoroutine();
            Browser.FadeIn(1f);
        }
        else
        {
            yield return new WaitForSeconds(2f);
        }
    }

    /// <summary>
    /// Rolls every element drop of every enemy in every wave. The test is strictly below the rate,
    /// so a rate of 30 passes on 1 to 29 (29 of 100), while the ikusei roll uses &lt;= and passes
    /// 30 of 100.
    /// </summary>
    private List<int> DebugWinKillAllEnemy (Dictionary<int,List<EnemyTable.EnemyList>> allEnemy)
    {
        var gotItemList = new List<int>();

        foreach (var item in allEnemy)
        {
            var enemies = item.Value;

            for (var i = 0; i < enemies.Count; i ++)
            {
                var enemy = enemies[i];
                foreach (var result in enemy.ElementFallenRateDictionary)
                {
                    if (UnityEngine.Random.Range(1, 101) < result.Value)
                    {
                        gotItemList.Add(result.Key);

                    }
                }
            }
        }
        return gotItemList;
    }

    public override void Update(StateSetter setter)
    {
        // Nothing happens per frame; the coroutines started in PreUpdate drive the state.
        BattleSystemState state = (BattleSystemState)setter;
    }

    public override void PostUpdate(StateSetter setter)
    {
        BattleSystemState state = (BattleSystemState)setter;
    }


    /// <summary>
    /// Awards ikusei results through a chain of modals. onWait is shared with the promise
    /// callbacks: before each modal it is set true, and the coroutine waits until the callback has
    /// cleared it and the modal has left the browser, so the dialogs never overlap.
    /// </summary>
    private IEnumerator IkuseiEndAction(BattleSystemState state_)
    {
        bool onWait = true;

        // The first slot's HP is written back before the win check, so it is kept on a loss too.
        MonoSingleton<DRAUserData>.Instance.IkuseiData.CurrentHp = state_.host_.battleModal.BattleCharacterSlots[0].Property.GetBP().GetCurrentHp();

        if (TalentPlanGame.Instance)
            TalentPlanGame.Instance.UpdateCharacterStatus();

        if (state_.host_.battleModal.BattleResultData.IsBattleWin)
        {
            MonoSingleton<AppBrowser>.Instance.ShowCurtanByPage(false);

            // The curtain is hidden and SkipCheckCurtain is set on both outcomes before the battle
            // modal closes.
            Browser.SkipCheckCurtain = true;
            //get exp and itemlist
            if (!state_.host_.battleModal.BattleData.isNPCBattle)
            {
                // A stop cell whose type name contains "Boss" is cast to BattleBossMasu and reset.
                if (DRAGameMaster.Instance && DRAGameMaster.Instance.Player.currentStopMasu.masuType.ToString().Contains("Boss"))
                {
                    ((BattleBossMasu)DRAGameMaster.Instance.Player.currentStopMasu).ResetMasu(true);
                }

                AudioSystem.PlaySe("V3_SE_226");

                state_.host_.battleModal.DoHideBattleModal();
                AudioSystem.SwitchBgm(state_.host_.battleModal.lastBgm);

                // Experience and coins are summed over every ikusei enemy before any multiplier.
                int AllExps = state_.host_.battleModal.BattleData.IkuseiEnemyDatas.Select(item => item.Exp).Sum();
                int AllCoins = state_.host_.battleModal.BattleData.IkuseiEnemyDatas.Select(item => item.FallenG).Sum();

                var elementFallen = state_.host_.battleModal.BattleData.IkuseiEnemyDatas.Select(item => item.ElementFallenRateDictionary).ToList();
                var GotItemList = new List<int>();
                if (elementFallen.Count > 0)
                {                    
                    foreach (var item in elementFallen)
                    {
                        foreach (var result in item)
                        {
                            // The roll is 1 to 100 and passes when at or below the rate, so a rate
                            // of 100 always drops and 0 never does.
                            var checkValue = UnityEngine.Random.Range(1, 101) <= result.Value;
                            if (checkValue)
                            {
                                GotItemList.Add(result.Key);
                            }
                        }
                    }
                }

                if (state_.host_.battleModal.BattleResultData.IsDoubleResult)
                {
                    // Doubling comes before the buff, and the int cast truncates. Example: 25 exp
                    // doubled to 50, times 1.5, gives 75; undoubled, 25 times 1.5 is 37.5, which
                    // becomes 37.
                    AllExps *= 2;
                    AllCoins *= 2;
                }

                var bufRate = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterKiboKakeraEffect.CoinAndExpPower;
                AllExps = (int)(AllExps * bufRate);
                AllCoins = (int)(AllCoins * bufRate);

                DRACoinManager.Instance.AddDataByEnum<CoinType>(CoinType.Ikusei, AllCoins);
                // Experience is added before the level calculation, so GetExp below returns the
                // total including this battle.
                MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.AddExp(AllExps);

                // The cap is the game's CharacterMaxLevel only after the secret boss is beaten;
                // otherwise it is 99.
                int maxLevel = DRAGameMaster.Instance.isBeatSecretBoss ? GameMainParameter.Instance.CharacterMaxLevel : 99;
                int levelUp = 0;
                int characterLevel = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv();
                int currentExp = MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetExp();

                var expNextLevel = 100;
                // Measured before any level-up, so it reflects whether the character was already
                // at the cap entering the battle.
                var isOnMaxLevel = maxLevel == characterLevel;

                // Every 100 exp is one level. Example: level 10, 250 exp gives levelUp 2 and 50
                // left over. At level 99 with cap 99 and 250 exp, the first pass gives levelUp 1
                // and 150 left; the second finds 100 > 99, sets 100 and stops.
                while (currentExp >= expNextLevel)
                {
                    if (characterLevel + levelUp > maxLevel)
                    {
                        currentExp = 100;
                        break;
                    }
                    levelUp++;
                    currentExp -= expNextLevel;
                }

                DRAGameMaster.Instance.Player.AnimationManager.DoHappy();

                YesNoDialogueOption param = new YesNoDialogueOption()
                {
                    yesNoWindowType = YesNoWindowType.Rectangle,
                    UseFullScreenButton = true
                };

                // Waits until the battle modal, hidden by DoHideBattleModal, has faded fully out,
                // then pauses 0.75 s before any dialog.
                yield return new WaitUntil(() => state_.host_.battleModal.canvasGroup.alpha == 0);
                yield return new WaitForSeconds(0.75f);

                if (GotItemList.Count > 0)
                {
                    string GotItemName = "";

                    var equitmentList = IkuseiEquipmenetDataManager.Instance.GetEquipmenetLists();

                    var isOnBugWorld = MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode;

                    bool getItem = true;
                    bool gotAnyItem = false;
                    foreach (var item in GotItemList)
                    {
                        getItem = true;
                        // The name is appended before the ownership check, so a drop that is not
                        // granted still appears in the obtained message.
                        GotItemName += DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiEquip, equitmentList[item].languageKey) + "、";
                        // A drop whose key contains "jingi" is granted only once; if one is
                        // already owned, getItem is false for that drop only.
                        if (equitmentList[item].languageKey.Contains("jingi"))
                        {
                            if (MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Jinki.Where(x => x.m_ID == equitmentList[item].m_ID).Count() > 0)
                            {
                                getItem = false;
                            }
                            else
                            {
                                // The cut-in sprite index is the key's last character. Example:
                                // "jingi003" picks index 3. The modal is not awaited here; the
                                // waits below hold the loop until it closes.
                                Browser.ShowModal("CutInModal", new ModalOption()
                                {
                                    Param = state_.host_.battleModal.jinkiCutingSprites[int.Parse(equitmentList[item].languageKey.Substring(equitmentList[item].languageKey.Length - 1))]
                                });
                                switch (equitmentList[item].languageKey)
                                {
                                    case "jingi000":
                                        MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_jinki1");
                                        break;
                                    case "jingi001":
                                        MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_jinki2");
                                        break;
                                    case "jingi002":
                                        MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_jinki3");
                                        break;
                                    case "jingi003":
                                        MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_jinki4");
                                        break;
                                    case "jingi004":
                                        MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_jinki5");
                                        break;
                                }

                                yield return new WaitForSeconds(0.1f);
                                yield return new WaitUntil(() => !Browser.ExistModal("CutInModal"));
                            }
                        }

                        // In the final bug world, drops keyed "jingi000" and "jingi001" also add a
                        // second name, record secret item 1 or 2 (the Contains check keeps each
                        // once) and finish a mission. This runs even when the drop itself is not
                        // granted.
                        if (isOnBugWorld)
                        {
                            if (equitmentList[item].languageKey == "jingi000")
                            {
                                GotItemName += DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiEquip, "hahen001") + "、";

                                if (!DRAGameMaster.Instance.isGotBugSecretItem.Contains(1))
                                {
                                    DRAGameMaster.Instance.isGotBugSecretItem.Add(1);
                                }

                                MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_hikking1");
                            }
                            if (equitmentList[item].languageKey == "jingi001")
                            {
                                GotItemName += DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiEquip, "hahen002") + "、";

                                if (!DRAGameMaster.Instance.isGotBugSecretItem.Contains(2))
                                {
                                    DRAGameMaster.Instance.isGotBugSecretItem.Add(2);
                                }

                                MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission("ikusei_mission_hikking2");
                            }
                        }

                        // Only granted drops are equipped and recorded, and gotAnyItem decides
                        // whether the obtained dialog appears at all.
                        if(getItem)
                        {
                            gotAnyItem = true;
                            MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(equitmentList[item].GetSimpleEquipment());
                            MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddGetTypeVellalixRecode(103, equitmentList[item].GetSimpleEquipment().m_ID);
                        }
                    }
                    if (gotAnyItem)
                    {
                        // The obtained dialog closes itself after 2 s; afterwards AutoCloseTime is
                        // set to -1 because the same param object is reused for the coin and exp
                        // message.
                        param.AutoCloseTime = 2f;
                        onWait = true;
                        param.Message =
                            DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_obtain_fragment");
                        // TrimEnd drops the trailing separator left after the last name.
                        param.Message = param.Message.Replace("${kakera}", GotItemName.TrimEnd('、'));
                        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption()
                        {
                            Param = param
                        }).Then(res =>
                        {
                            TalentPlanGame.Instance.UpdateAllUi();
                            onWait = false;
                        });

                        yield return new WaitUntil(() => !onWait && !Browser.ExistModal("YesNoDialogueModal"));
                        param.AutoCloseTime = -1;
                    }
                }

                // Re-armed for the coin and exp dialog, whose callback clears it.
                onWait = true;

                string msg = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.Battle, "battle_end_ikusei").Replace("${coin}", AllCoins.ToString());
                msg = msg.Replace("${exp}", AllExps.ToString());
                param.Message = msg;

                if (TalentPlanGame.Instance)
                {
                    TalentPlanGame.Instance.StatusFadeIn();
                }

                yield return Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption()
                {
                    Param = param
                }).Then(res =>
                {
                    TalentPlanGame.Instance.UpdateAllUi();
                    DRAGameMaster.Instance.Player.AnimationManager.DoIdle();
                    onWait = false;
                });
                // This wait, not the yield on the promise, holds until the dialog callback has run
                // and the modal is gone.
                yield return new WaitUntil(() => !onWait && !Browser.ExistModal("YesNoDialogueModal"));

                yield return new WaitForSeconds(0.5f);
                // When the stop cell's name contains "door" (any case), the level-up display and
                // the property update below are both skipped.
                var isOnHint = DRAGameMaster.Instance.Player.currentStopMasu.gameObject.name.ToLower().Contains("door");
                if (levelUp > 0 && !isOnHint)
                {
                    onWait = true;
                    if (!isOnMaxLevel)
                    {
                        var data = new StatusChangeData();
                        var reduceLv = levelUp;

                        // The new level is capped at maxLevel. Example: level 98, levelUp 3, cap
                        // 99 gives upLv 99 and realUpLv 1; the message shows 3, and the boost is
                        // applied once.
                        int upLv = Mathf.Min(MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv() + reduceLv,maxLevel);
                        int realUpLv = upLv - MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.GetLv();
                        data.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_battle_grow").Replace("${level}", reduceLv.ToString()) + "\n";
                        data.Message += DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_event_result");

                        var nextLvProperty = new CharacterPropertyBase.CharacterBaseProperty();
                        // The new base stats are the growth-table row at the new level for this
                        // character's growth type.
                        nextLvProperty.Set(DataConvertBase<CharacterDataManager>.Instance.GetGrowthTableByGrowType(
                            MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.growType)[upLv]);
                        Debug.Log(nextLvProperty.ToJSON());
                        // The preview is built as the table row, plus the non-equipment extras,
                        // plus one level-up boost per level actually gained, then clamped to
                        // MaxProperty.
                        data.NewProperty.Set(nextLvProperty, true);

                        data.NewProperty.Add(MonoSingleton<DRAUserData>.Instance.IkuseiData.GetFullPropertyWithoutEquipmentAndBaseProperty());

                        for (int i = 0; i < realUpLv; i ++)
                        {
                            data.NewProperty.Add(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.LevelUpBoostProperty);
                        }

                        data.NewProperty.CheckLimit(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterWakuwakuEffect.MaxProperty);

                        // The battle modal is closed before the status modal opens, so the status
                        // change shows over the board.
                        state_.host_.battleModal.DOCLOSE();
                        Browser.ShowModal("CharacterStatusChangeModal", new ModalOption()
                        {
                            Param = data
                        }).Then(end =>
                        {
                            onWait = false;

                            // Once the modal closes, the property is replaced by a fresh pack
                            // holding only the table row, and the leftover exp from the level loop
                            // is added back to it.
                            MonoSingleton<DRAUserData>.Instance.IkuseiData.Property = new CharacterPropertyBase.CharacterSimplePropertyPack();
                            MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.Set(nextLvProperty);

                            // One event-log entry per gained level is written only when the boost
                            // has some nonzero value.
                            if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.LevelUpBoostProperty.CheckIsNotAllZero())
                            {
                                for (int i = 0; i < realUpLv; i ++)
                                {
                                    MonoSingleton<DRAUserData>.Instance.IkuseiData.EventLog.AddEvent(new IkuseiEventData.EventLog(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.LevelUpBoostProperty));
                                }
                            }

                            MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.AddExp(currentExp);

                            // The exp bar is reset and HP is restored before the UI refresh.
                            TalentPlanGame.Instance.characterInfo.Exp.fillAmount = 0;

                            MonoSingleton<DRAUserData>.Instance.IkuseiData.ResetCurrentHp();
                            TalentPlanGame.Instance.UpdateAllUi();
                        });
                        yield return new WaitUntil(() => !onWait && !Browser.ExistModal("CharacterStatusChangeModal"));
                    }
                    else if (maxLevel != 100 && !DRAGameMaster.Instance.levelMaxHint.Contains($"{maxLevel}_Battle"))
                    {                        
                        DRAGameMaster.Instance.levelMaxHint.Add($"{maxLevel}_Battle");


                        onWait = true;

                        // A new option object is built so that none of the earlier message
                        // settings carry over; this dialog closes itself after 2 s.
                        param = new YesNoDialogueOption()
                        {
                            yesNoWindowType = YesNoWindowType.Rectangle,
                            UseFullScreenButton = true,
                            AutoCloseTime = 2f,
                        };

                        param.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "already_lv_max");

                        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption()
                        {
                            Param = param
                        }).Then(res =>
                        {
                            TalentPlanGame.Instance.UpdateAllUi();
                            onWait = false;
                        });
                        yield return new WaitUntil(() => !onWait && !Browser.ExistModal("YesNoDialogueModal"));
                    }
                }
            }
            else
            {
                onWait = false;
                AudioSystem.SwitchBgm(state_.host_.battleModal.lastBgm);
            }

            // Reached after every winning branch, NPC or not, once all dialogs are done.
            state_.host_.battleModal.DOCLOSE(true);
        }
        else
        {
            // A loss grants nothing: the sad animation plays for one second, then BGM, idle
            // animation, UI and curtain are restored before closing.
            AudioSystem.PlaySe("DRA_SE_034");
            DRAGameMaster.Instance.Player.AnimationManager.DoSad();
            yield return new WaitForSeconds(1f);

            AudioSystem.SwitchBgm(state_.host_.battleModal.lastBgm);

            DRAGameMaster.Instance.Player.AnimationManager.DoIdle();
            TalentPlanGame.Instance.UpdateAllUi();

            MonoSingleton<AppBrowser>.Instance.ShowCurtanByPage(false);

            Browser.SkipCheckCurtain = true;

            state_.host_.battleModal.DOCLOSE(true);
        }
    }

    /// <summary>
    /// Fades out and waits, restores the previous BGM and pauses it, and fades back in unless the
    /// final bug world mode is on with LastState Finished; then it closes the battle modal.
    /// </summary>
    private IEnumerator StoryBattleEndAction(BattleSystemState state_)
    {
        yield return Browser.FadeOut(1f).AsCoroutine();
        yield return new WaitForSeconds(0.5f);

        AudioSystem.SwitchBgm(state_.host_.battleModal.lastBgm);
        AudioSystem.PauseBgm();

        // Fade-in is skipped only when both hold: FinalBUGWorldMode is true and LastState equals
        // Finished.
        if (!MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode || MonoSingleton<DRAUserData>.Instance.bugWorldData.LastState != DRAUserData.BugWorldState.Finished)
        {
            Browser.FadeIn(1f);
        }
        state_.host_.battleModal.DOCLOSE(false);
    }
}
