/*
 * Runs the user-data singleton: Awake keeps a persistent UID in PlayerPrefs and creates the
 * training and battle data objects, and bugWorldData holds the bug world mode and mute states
 * saved as JSON in FinalBUGWorldMode.dat. Coroutines drive modal flows: an event's stat-change
 * preview with optional commit, forced card bag trimming, tutorial and story battles, and one-time
 * equipment unlock notices. The clearing methods remove the in-progress save or every character's
 * saves, and GetFragmentOfHopes counts finished characters from EndIkuseiChara.dat.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public partial class DRAUserData : MonoSingleton<DRAUserData>
{
    public string UID;
    public bool StoryBattle;
    public bool useContinueStart;
    public CharacterIkuseiData IkuseiData;
    public CharacterBattleData BattleData;
    /// <summary>
    /// Forwards to PlayerData.GetInstance on every read.
    /// </summary>
    public PlayerData PlayerData { get { return global::PlayerData.GetInstance(); } }

    public static DRAUserData GetInstance()
    {
        return Instance;
    }

    /// <summary>
    /// The UID is made once, kept in PlayerPrefs and flushed through PlayerSlot right after
    /// creation. IkuseiData and BattleData start empty on each Awake; loading comes later, e.g.
    /// BattleData in StartNewIkuseiCharacter.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        if (!PlayerPrefs.HasKey("UID"))
        {
            PlayerPrefs.SetString("UID", Guid.NewGuid().ToString());
            PlayerSlot.Flush();
        }

        UID = PlayerPrefs.GetString("UID");
        IkuseiData = new CharacterIkuseiData();
        BattleData = new CharacterBattleData();
    }


    /// <summary>
    /// Only the bug world state is loaded here.
    /// </summary>
    public void CheckDataAndLoad()
    {
        bugWorldData.DoLoadData();
    }


    /// <summary>
    /// Mute states are ints read through Convert.ToBoolean, so any non-zero value, the default 1
    /// included, means muted.
    /// </summary>
    public class BugWorldData
    {
        public bool FinalBUGWorldMode;
        public BugWorldState LastState;
        public int BugWorldMuteBGMState = 1;
        public int BugWorldMuteSEState = 1;

        public void Set(BugWorldData newData)
        {
            FinalBUGWorldMode = newData.FinalBUGWorldMode;
            LastState = newData.LastState;

            BugWorldMuteBGMState = newData.BugWorldMuteBGMState;
            BugWorldMuteSEState = newData.BugWorldMuteSEState;
        }

        /// <summary>
        /// Sets both mutes without touching the stored states.
        /// </summary>
        public void SetAudioMuteState(bool newState)
        {
            MonoSingleton<AudioSystem>.Instance.MuteBGM = newState;
            MonoSingleton<AudioSystem>.Instance.MuteSE = newState;
        }

        public void ChangeBugWorldAudioMuteState(int newState)
        {
            BugWorldMuteBGMState = newState;
            BugWorldMuteSEState = newState;

            MonoSingleton<AudioSystem>.Instance.MuteBGM = Convert.ToBoolean(BugWorldMuteBGMState);
            MonoSingleton<AudioSystem>.Instance.MuteSE = Convert.ToBoolean(BugWorldMuteSEState);
        }

        public void SetSEState(int newState)
        {
            BugWorldMuteSEState = newState;
            MonoSingleton<AudioSystem>.Instance.MuteSE = Convert.ToBoolean(BugWorldMuteSEState);
        }

        public void SetBGMState(int newState)
        {
            BugWorldMuteBGMState = newState;
            MonoSingleton<AudioSystem>.Instance.MuteBGM = Convert.ToBoolean(BugWorldMuteBGMState);
        }

        /// <summary>
        /// FinalBUGWorldMode is true only for OnBugWorld; Finished and None turn it off. Nothing is
        /// saved here.
        /// </summary>
        public void ChangeState(BugWorldState newState)
        {
            LastState = newState;
            FinalBUGWorldMode = LastState == BugWorldState.OnBugWorld;
        }

        /// <summary>
        /// Writes the JSON and flushes at once with StoreSaveData.
        /// </summary>
        public void DoSaveData()
        {
            SimpleSaveTextFile.StockTextInMemory("FinalBUGWorldMode.dat",
                JsonUtility.ToJson(this),
                SimpleDirRoot.PersistentDataPath,
                SimpleFileActionTypes.Byte);
            SimpleSaveTextFile.StoreSaveData();
        }

        /// <summary>
        /// A missing or empty file is replaced by saving the current defaults, so the file exists
        /// after the first load.
        /// </summary>
        public void DoLoadData()
        {
            bool hasSave = false;
            if (SimpleSaveTextFile.CheckStockTextExists("FinalBUGWorldMode.dat", SimpleDirRoot.PersistentDataPath))
            {
                string saveData = SimpleSaveTextFile.ReadTextFromMemory("FinalBUGWorldMode.dat",
                    SimpleDirRoot.PersistentDataPath,
                    SimpleFileActionTypes.Byte);
                if (saveData.Length > 0)
                {
                    hasSave = true;
                    BugWorldData data = JsonUtility.FromJson<BugWorldData>(saveData);
                    Set(data);
                }
            }

            if (!hasSave)
            {
                DoSaveData();
            }
        }
    }

    public BugWorldData bugWorldData = new BugWorldData();

    public enum BugWorldState
    {
        None = 0,
        OnBugWorld = 1,
        Finished = 2,
    }

    /// <summary>
    /// Order: battle data loads, the character is set, events reset, then the mission log is built,
    /// which reads bugWorldData.FinalBUGWorldMode and so expects CheckDataAndLoad to have run.
    /// </summary>
    public void StartNewIkuseiCharacter(int characterId, DraIkuseiEnums.CardRarity cardRarity)
    {
        BattleData.LoadAllData();
        IkuseiData.SetIkuseiCharacter(characterId, cardRarity);
        MonoSingleton<EventManager>.Instance.ResetPlayedIndividualEvents(true);
        IkuseiData.InitializeMissionLog();
    }

    //育成データ削除
    public void ClearIkuseiData()
    {
        // The effect checks run after CurrentIkuseiCharacter.dat is deleted, so they recompute
        // instead of returning early; StoreSaveData flushes all the deletions at the end.
        MonoSingleton<DRAUserData>.Instance.IkuseiData.CurrentHp = -1;
        DRACoinManager.Instance.ClearIkuseiData();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.DeleteData(true);
        PlayerPrefs.DeleteKey("CurrentIkuseiCharacter");
        PlayerPrefs.DeleteKey("IkuseiBattleSpeed");
        PlayerSlot.Flush();
        SimpleSaveTextFile.DeleteDir(Path.Combine("ingame", "character"), SimpleDirRoot.PersistentDataPath);
        SimpleSaveTextFile.DeleteStockText(@"CurrentIkuseiCharacter.dat",
            SimpleDirRoot.PersistentDataPath);

        MonoSingleton<EventManager>.Instance.ResetAllEventsSaveData(false);
        MonoSingleton<EventManager>.Instance.ResetAllHappenProbabilities();

        MonoSingleton<DRAUserData>.Instance.IkuseiData.CheckWakuwakuEffect();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.CheckKibokakeraEffect();

        SimpleSaveTextFile.StoreSaveData();
    }

    //全部のデータを削除
    public void ClearBaseData()
    {
        // Replaces the training parts with empty ones; CharacterInfo, Property, CurrentHp, the
        // mission log and the Vellalix recorder are kept.
        MonoSingleton<DRAUserData>.Instance.IkuseiData.LearnedSkills = new DraCharacterSkill.CharacterSkillPack();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag = new IkuseiCardList.CharacterCardPack();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo = new IkuseiEquipmentList.EquipmenetPart();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.NpcLog = new IkuseiNPCList.NpcLog();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog = new IkuseiCardList.CardLog();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.EventLog = new IkuseiEventData.EventLogList();

        MonoSingleton<DRAUserData>.Instance.IkuseiData.InGameData = null;
        MonoSingleton<DRAUserData>.Instance.IkuseiData.InclinationSkill = new IkuseiInclinationSkill();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterWakuwakuEffect =
            new CharacterIkuseiData.WakuwakuEffect();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterKiboKakeraEffect =
            new CharacterIkuseiData.KiboKakera();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent = new IkuseiPresent();
    }

    /// <summary>
    /// Builds a preview of the stats after an event and shows it in a dialog. Stats, fragments and
    /// the event log are committed only when doSave is true, the default: the callers that leave it
    /// out (event square, SR/UR events, surgery, general friend events) show a gain and would give
    /// nothing; FriendMasu passes false and commits itself.
    /// </summary>
    public IEnumerator CharacterStateChange(EventPropertyData eventProperty, bool doSave = true,
        bool parameterUp = true, string message = "")
    {
        var modal = new StatusChangeData();
        var modalMessageTextKey = parameterUp ? "msg_event_result" : "msg_param_down";

        if (message.Length > 0)
        {
            modal.Message = message;
        }
        else
        {
            modal.Message =
                CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll,
                    modalMessageTextKey);
        }

        // The preview starts from the stats without equipment capped at 999, adds the event's
        // change, then is clamped to MaxProperty. Nothing here changes stored stats; the gain
        // becomes permanent through the event log entry added after the dialog.
        var calcProperty = new CharacterPropertyBase.CharacterBaseProperty();
        int maxProperty = 999;
        calcProperty.Set(IkuseiData.GetFullPropertyWithoutEquipment(true, maxProperty));
        calcProperty.AddEventProperty(ref eventProperty.Property);
        calcProperty.CheckIsAllPropertyIsOver();
        modal.NewProperty.Set(calcProperty);
        modal.NewProperty.CheckLimit(MonoSingleton<DRAUserData>.Instance.IkuseiData
            .CharacterWakuwakuEffect.MaxProperty);

        // Each fragment shows as the current count plus the event's amount; the counts change only
        // when doSave is true.
        modal.NewFragmentInfo.Red =
            DRACoinManager.Instance.GetDataByEnum(FragmentType.Red) + eventProperty.FragmentRed;
        modal.NewFragmentInfo.Blue =
            DRACoinManager.Instance.GetDataByEnum(FragmentType.Blue) + eventProperty.FragmentBlue;
        modal.NewFragmentInfo.Green =
            DRACoinManager.Instance.GetDataByEnum(FragmentType.Green) + eventProperty.FragmentGreen;

        // This HP change happens only when doSave is true, so a preview-only call leaves the base
        // HP as it is.
        if (doSave)
        {
            MonoSingleton<DRAUserData>.Instance.IkuseiData.Property.BaseProperty.AddCurrentHp(eventProperty.Property.eHp);
        }

        // Commits only after this yield, so the preview is built from pre-event values.
        yield return Browser.ShowModal("CharacterStatusChangeModal", new ModalOption() { Param = modal });

        if (doSave)
        {
            // The event log entry feeds GetEventLogProperty, so the gain shows in every later stat
            // sum; CurrentHp moves by the same HP change.
            MonoSingleton<DRAUserData>.Instance.IkuseiData.EventLog.AddEvent(
                new IkuseiEventData.EventLog(eventProperty.Property));
            MonoSingleton<DRAUserData>.Instance.IkuseiData.CurrentHp += eventProperty.Property.eHp;

            DRACoinManager.Instance.AddDataByEnum(FragmentType.Red, eventProperty.FragmentRed);
            DRACoinManager.Instance.AddDataByEnum(FragmentType.Blue, eventProperty.FragmentBlue);
            DRACoinManager.Instance.AddDataByEnum(FragmentType.Green, eventProperty.FragmentGreen);

            TalentPlanGame.Instance.UpdateCharacterStatus();
        }

        yield return new WaitUntil(() => { return !Browser.ExistModal("CharacterStatusChangeModal"); });
    }

    /// <summary>
    /// Repeats the replacement dialog until the bag fits PlayerMaxCardStacks, waiting for each
    /// close and 0.35 seconds between rounds.
    /// </summary>
    public IEnumerator CheckCardbackpack()
    {
        while (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag.Count >
               DRAGameMaster.Instance.PlayerMaxCardStacks)
        {
            yield return Browser.ShowModal("CardItemBackpackModal?RplaceCard=true", null);
            yield return new WaitUntil(() => { return !Browser.ExistModal("CardItemBackpackModal"); });
            yield return new WaitForSeconds(0.35f);
        }
    }

    /// <summary>
    /// The number is passed on as text: 7 becomes "7" and is looked up by ID, while 12 becomes "12"
    /// and is looked up by event name.
    /// </summary>
    public IEnumerator TutorialBattle(int eventId, Action<bool> callback = null, bool ikuseiBattleEnterEffect = true)
    {
        yield return TutorialBattle(eventId.ToString(), callback, ikuseiBattleEnterEffect);
    }

    public IEnumerator TutorialBattle(string eventNo, Action<bool> callback = null,
        bool ikuseiBattleEnterEffect = true)
    {
        // Set for the whole battle and cleared in the result handler.
        MonoSingleton<DRAUserData>.Instance.StoryBattle = true;

        TutorialMemberList.TutorialCharacterPartySet eventBattleData = null;
        if (eventNo.Length < 2)
        {
            eventBattleData = DataConvertBase<CharacterDataManager>.Instance.GetTutorialCharacterPartySetById(
                int.Parse(eventNo));
        }
        else
        {
            eventBattleData =
                DataConvertBase<CharacterDataManager>.Instance.GetTutorialCharacterPartySetByEventName(eventNo);
        }

        if (eventBattleData != null)
        {
            #region バトル

            AudioSystem.PlaySe("V3_SE_161");

            bool onWait = true;
            bool isWin = false;

            var modalData = new BattleData();
            modalData.BattleScene = null;
            modalData.BackgroundBgAbFilePath = eventBattleData.battleBackgroundFilePath;
            modalData.bgmName = "DR2_BGM_035";
            modalData.IkuseiEffectEnable = ikuseiBattleEnterEffect;
            modalData.UseEventCurtain = true;
            Debug.Log(
                $"{string.Join(", ", eventBattleData.battleId)} || {DataConvertBase<EnemyDataManager>.Instance}");
            // One battle group: a random table from it supplies the enemies and scene. Several
            // groups: each becomes a wave numbered from 1, wave 1 also fills EnemyDatas, and the
            // scene comes from the last table with a non-blank scene.
            if (eventBattleData.battleId.Count == 1)
            {
                List<EnemyTable.BattleTable> battleList = null;
                battleList =
                    DataConvertBase<EnemyDataManager>.Instance.GetIkuseiBattleTableListByGroupId(
                        eventBattleData.battleId[0]);
                // A null table list shows the error dialog and ends the coroutine with no battle
                // and no callback.
                if (battleList == null)
                {
                    yield return TutorialBattleErrorNullData();
                    yield break;
                }

                var data = battleList[UnityEngine.Random.Range(0, battleList.Count)];

                var enemyListSets = new List<EnemyTable.EnemyList>();
                foreach (var id in data.PickEnemyList)
                {
                    enemyListSets.Add(DataConvertBase<EnemyDataManager>.Instance.GetIkuseienemyByID(id));
                }

                modalData.IkuseiEnemyDatas = enemyListSets;
                modalData.BattleScene = data.BattleScene;
            }
            else
            {
                var p = new Dictionary<int, List<EnemyTable.EnemyList>>();
                int count = 1;
                foreach (var battleId in eventBattleData.battleId)
                {
                    var battleList = new List<EnemyTable.BattleTable>();
                    Debug.Log($"BattleId =>{battleId}");
                    battleList =
                        DataConvertBase<EnemyDataManager>.Instance.GetIkuseiBattleTableListByGroupId(battleId);
                    if (battleList == null)
                    {
                        yield return TutorialBattleErrorNullData();
                        yield break;
                    }

                    var data = battleList[UnityEngine.Random.Range(0, battleList.Count)];

                    var enemyListSets = new List<EnemyTable.EnemyList>();
                    foreach (var id in data.PickEnemyList)
                    {
                        enemyListSets.Add(DataConvertBase<EnemyDataManager>.Instance.GetIkuseienemyByID(id));
                    }

                    p.Add(count, enemyListSets);
                    count += 1;

                    //最後のはBackgroundを見る。基本はいらない。
                    if (data.BattleScene != null && data.BattleScene.Trim().Length > 0)
                    {
                        modalData.BattleScene = data.BattleScene;
                    }
                }

                modalData.useDrakBackground = true;
                modalData.EnemyDatas = p[1];
                modalData.BattleWaveEnemyDatas = p;
            }

            // Set to -1 before the battle, dropping the stored HP.
            MonoSingleton<DRAUserData>.Instance.IkuseiData.CurrentHp = -1;
            // Mode 0 uses the event's fixed party, or the singleton's IkuseiData alone when it
            // lists none. Mode 1 reloads battle data and lets the player pick; the choice is read
            // back through GetLastSelectParty. Other modes set no allies.
            switch (eventBattleData.battleMode)//0:バトルデータが全部決まっている状態　1:パーティー選択必要
            {
                case 0:
                    if (eventBattleData.partyMemberMid.Count > 0)
                    {
                        modalData.IkuseiAllieDatas = eventBattleData.MakePartyForBattle();
                    }
                    else
                    {
                        modalData.IkuseiAllieDatas = new List<CharacterIkuseiData> { IkuseiData };
                    }
                    break;

                case 1:
                    MonoSingleton<DRAUserData>.Instance.BattleData.LoadAllData();
                    Browser.ShowModal("DraBattleBackgroundModal", new ModalOption() { ClearHistory = true });
                    yield return Browser.ShowModal("DraBattlePartyPage?tutorialBattle=true",
                        new ModalOption() { ClearHistory = true });
                    yield return new WaitUntil(() => { return !Browser.ExistModal("DraBattlePartyPage"); });

                    modalData.BattleAllieDatas = MonoSingleton<DRAUserData>.Instance.BattleData.GetLastSelectParty();
                    break;

                default:
                    break;
            }


            // The callback gets the win flag; StoryBattle and onWait are cleared in the same
            // handler.
            yield return Browser.ShowModal<BattleResultData>("BattleModal", new ModalOption() { Param = modalData })
                .Then(res =>
                {
                    isWin = res.IsBattleWin;


                    callback?.Invoke(isWin);

                    MonoSingleton<DRAUserData>.Instance.StoryBattle = false;

                    onWait = false;
                });


            // Needs both the result handler to have run and the modal to be closed.
            yield return new WaitUntil(() => { return !onWait && !Browser.ExistModal("BattleModal"); });

            #endregion
        }

        // Local coroutine that reads the captured eventBattleData to list the failing battle IDs,
        // then waits for the dialog to close.
        IEnumerator TutorialBattleErrorNullData()
        {
            YesNoDialogueOption errorModalData = new YesNoDialogueOption();
            errorModalData.yesNoWindowType = YesNoWindowType.Rectangle;
            errorModalData.UseFullScreenButton = true;
            errorModalData.Message = string.Format("バトルデータ異常でした ID:{0}",
                string.Join(", ", eventBattleData.battleId));
            Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = errorModalData });

            yield return new WaitUntil(() => { return !Browser.ExistModal("YesNoDialogueModal"); });
        }
    }

    /// <summary>
    /// Shows a one-time unlock message for an equipment item tied to a defeated boss role. A marker
    /// file under VellalixFile makes sure it appears only once per role.
    /// </summary>
    public IEnumerator CheckIsJinkiUnlock(DraIkuseiEnums.EnemyRole currentEnemyRole)
    {
        // Each limit looks like "<text>_<n>&<KEY>": the number after the last '_' of the first
        // piece is the level needed and KEY names the boss role. Example: "A_3&MOKEMONO_HEBI"
        // makes SHIMA_2 need HighestBattleLevel 3. The first item per role wins, a failed TryParse
        // sets the level to 0, and a limit without '&' throws.
        var jinkiList = DataConvertBase<IkuseiEquipmenetDataManager>.Instance.GetEquipmenetLists()
            .Where(item => item.UnlockLimit.Length > 0).ToList();
        var unLockStringDict = new Dictionary<string, DraIkuseiEnums.EnemyRole>()
        {
            { "MOKEMONO_TORA", DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_1_MONOKEMONO },
            { "MOKEMONO_HEBI", DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_2_MONOKEMONO },
            { "MOKEMONO_TORI", DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_3_MONOKEMONO },
            { "MOKEMONO_UMA", DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_4_MONOKEMONO },
            { "MOKEMONO_HITO", DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_LAST_MONOKEMONO }
        };
        var enemyRoleToisland = new Dictionary<DraIkuseiEnums.EnemyRole, int>()
        {
            { DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_1_MONOKEMONO, 1 },
            { DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_2_MONOKEMONO, 2 },
            { DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_3_MONOKEMONO, 3 },
            { DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_4_MONOKEMONO, 4 },
            { DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_LAST_MONOKEMONO, 5 }
        };
        var jinkiWord = new Dictionary<DraIkuseiEnums.EnemyRole, int>();
        foreach (var jinki in jinkiList)
        {
            var limitSplit = jinki.UnlockLimit.Split('&');
            var val = 999;
            int.TryParse(limitSplit[0].Split('_').Last(), out val);
            if (unLockStringDict.ContainsKey(limitSplit[1]) &&
                !jinkiWord.ContainsKey(unLockStringDict[limitSplit[1]]))
            {
                jinkiWord.Add(unLockStringDict[limitSplit[1]], val);
            }
        }

        if (jinkiWord.ContainsKey(currentEnemyRole))
        {
            #region jinki
            // The marker file is named after the role enum, so each role's message appears once.
            var path = $"{currentEnemyRole.ToString()}.dat";
            var dir = Path.Combine("VellalixFile", path);
            bool isFileExists = SimpleSaveTextFile.CheckStockTextExists(
                dir,
                SimpleDirRoot.PersistentDataPath);


            var islandClearFlag = MonoSingleton<DRAUserData>.Instance.BattleData.HighestBattleLevel >=
                                  jinkiWord[currentEnemyRole];
            var vellalixMeet = VellalixManager.Instance.KilledMonokemono.Contains((int)currentEnemyRole);

            // All three are needed: no marker yet, the level reached, and the role in
            // VellalixManager's killed list. The marker is written before the dialog shows.
            if (!isFileExists && islandClearFlag && vellalixMeet)
            {
                SimpleSaveTextFile.StockTextInMemory(dir,
                    "unlocked", SimpleDirRoot.PersistentDataPath,
                    SimpleFileActionTypes.Byte);

                #region モーダル

                YesNoDialogueOption modalData = new YesNoDialogueOption();

                // Waits for any open dialog of the same kind before filling and showing this one.
                yield return new WaitUntil(() => { return !Browser.ExistModal("YesNoDialogueModal"); });
                modalData.yesNoWindowType = YesNoWindowType.Square;
                modalData.UesSizeMockup = YesNoSzieType.None;
                modalData.UseFullScreenButton = true;
                // The text key ends in the role's island number, e.g. the SHIMA_3 role gives
                // "msg_shop_jingi03".
                modalData.Message +=
                    CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll,
                        $"msg_shop_jingi0{enemyRoleToisland[currentEnemyRole]}");


                yield return Browser.ShowModal<bool>("YesNoDialogueModal",
                    new ModalOption() { Param = modalData });


                yield return new WaitUntil(() =>
                {
                    return !Browser.ExistModal("YesNoDialogueModal");
                });
                #endregion
            }
            #endregion
            
        }
    }

    /// <summary>
    /// Deletes both save files for every character at rarities 0 to 3, leaving EndIkuseiChara.dat
    /// alone until the single delete at the end, then resets the singleton's training parts.
    /// </summary>
    public void ClearAllCharacterData()
    {
        List<CharacterGrothTable.CharacterList> characterNameList =
            DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary();

        for (int i = 0; i < characterNameList.Count; i++)
        {
            for (int rare = 0; rare < 4; rare++)
            {
                DRAUserData.CharacterIkuseiData newCharacter = new CharacterIkuseiData();
                newCharacter.SetIkuseiCharacter(characterNameList[i].m_ID, (DraIkuseiEnums.CardRarity)rare);
                newCharacter.DeleteDataBoth(true);
            }
        }

        MonoSingleton<DRAUserData>.Instance.ClearBaseData();

        SimpleSaveTextFile.DeleteStockText("EndIkuseiChara.dat", SimpleDirRoot.PersistentDataPath);
    }

    /// <summary>
    /// Counts distinct endings among finished names, taking each name's last two characters.
    /// Example: "ikusei_card_rarity_n_12" and "ikusei_card_rarity_n_112" both end in "12" and count
    /// once. Blank pieces and names of two characters or fewer are skipped; each counted entry is
    /// at least 1, so the result is the number of distinct endings.
    /// </summary>
    public int GetFragmentOfHopes()
    {
        string endCharacters =
            SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat", SimpleDirRoot.PersistentDataPath,
                SimpleFileActionTypes.Byte);
        if (endCharacters.Length <= 0)
        {
            return 0;
        }

        string[] endCharacterKeys = endCharacters.Split('|');

        var dic = new Dictionary<string, int>();

        foreach (var key in endCharacterKeys)
        {
            if (string.IsNullOrEmpty(key.Trim()))
            {
                continue;
            }
            else if (key.Length <= 2)
            {
                continue;
            }
            else
            {
                var charaCardID = key.Substring(key.Length - 2);
                if (dic.ContainsKey(charaCardID))
                {
                    dic[charaCardID]++;
                }
                else
                {
                    dic.Add(charaCardID, 1);
                }
            }
        }

        return dic.Where(k => k.Value > 0).Count();
    }
}
