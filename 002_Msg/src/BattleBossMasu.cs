/*
 * Runs a boss square's battle and, on a win, its follow-up effects, and can later turn a boss
 * square back into a level square. BlockAction fills a BattleData from a randomly chosen enemy
 * group for the square's table parameter. It opens the battle modal and waits on a flag that the
 * modal's Then callback clears. A win records progress and finishes a mission chosen by enemy
 * role; for four roles it then plays an island-unlock camera sequence before the unlock check and
 * tutorial. ResetMasu maps a boss type to a level type, notes the boss type in LastUnlockBossMap
 * and has MasuSelecter replace this square; CheckIfNeedChange calls it only for types already
 * noted there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BattleBossMasu : Masu
{
    /// <summary>
    /// Keyed timer for the unlock sequence: "AllowSkip" blocks skipping for the first 0.5 s and
    /// "mapUnlock" caps the wait at 6 s.
    /// </summary>
    Timer<string> mapUnlockTimer = new Timer<string>();
    /// <summary>
    /// Static, so one flag covers every instance; it is set true just before the first unlock fade
    /// and back to false once the unlock message dialog has closed.
    /// </summary>
    public static bool IsOnIslandUnlockAnimation = false;
    public override IEnumerator BlockAction()
    {
        // Read before the battle and copied into battleData.isDoubleResult.
        var isDoubleEffect = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.IsDoubleEffect;
        AudioSystem.PlaySe(SEName.V3_SE_161);

        bool onWait = true;
        bool isWin = false;

        BattleData battleData = new BattleData();
        // The table value for this square type, parsed as an int; it serves as the enemy group id
        // here and is cast to an EnemyRole after a win. int.Parse throws if Value is not numeric.
        var param = int.Parse(MasuSelecter.Instance.CheckMasuType(GetMasuType()).Value);
        battleData.BattleScene = null;
        var groups = DataConvertBase<EnemyDataManager>.Instance.GetIkuseiBattleTableListByGroupId(param);
        // Unity's int Random.Range excludes the maximum, so with 3 groups the index is 0, 1 or 2.
        var enemieGroup = groups[Random.Range(0, groups.Count)];
        var pickList = new List<EnemyTable.EnemyList>();
        foreach (var id in enemieGroup.PickEnemyList)
        {
            pickList.Add(DataConvertBase<EnemyDataManager>.Instance.GetIkuseienemyByID(id));
        }
        battleData.IkuseiEnemyDatas = pickList;
        battleData.BattleScene = enemieGroup.BattleScene;
        // The player's own data is the only ally in the battle.
        battleData.IkuseiAllieDatas = new List<DRAUserData.CharacterIkuseiData>()
        {
            MonoSingleton<DRAUserData>.Instance.IkuseiData,
        };
        battleData.isDoubleResult = isDoubleEffect;
        
        // The tens boss types get V3_BGM_080; every other type, BattleBoss_1 to BattleBoss_5
        // included, gets V3_BGM_081.
        switch (GetMasuType())
        {
            case MasuType.BattleBoss_10:
            case MasuType.BattleBoss_20:
            case MasuType.BattleBoss_30:
            case MasuType.BattleBoss_40:
            case MasuType.BattleBoss_50:
                battleData.bgmName = SEName.V3_BGM_080;
                break;
            default:
                battleData.bgmName = SEName.V3_BGM_081;
                break;
        }
        AudioSystem.PlaySe(SEName.DRA_SE_041);
        // Holds the battle modal back until BGM asset loading has finished.
        yield return new WaitUntil(() => !AudioSystem.IsLoadingBgmAssetBound);
        // The callback sets isWin before clearing onWait, so the result is in place when the wait
        // below ends; the status update runs whether the battle was won or lost.
        Browser.ShowModal<BattleResultData>(DRAPages.BattleModal, GetModalOption(battleData))
        .Then( (res) =>
        {
            TalentPlanGame.Instance.UpdateCharacterStatus();
            isWin = res.IsBattleWin;
            onWait = false;
        });

        // Blocks the coroutine until the battle modal has returned its result.
        yield return new WaitUntil(() => !onWait);

        if (isWin)
        {
            // This record is added on every boss win, whatever the role.
            MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddVellalixRecode(20, 1);
            string missionID = "";
            var shimaType = 0;

            // param is read again, now as an enemy role. A role not listed leaves missionID empty
            // and shimaType at 0, which skips the mission, the unlock sequence and the unlock
            // check. shimaType feeds GetIslandCenterPoint, DoNormalUnlockFog and the message key;
            // for example, SHIMA_2 gives 3 and the key "msg_kaihou03".
            switch ((DraIkuseiEnums.EnemyRole)param)
            {
                case DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_1_MONOKEMONO:
                    shimaType = 2;
                    // Only the first role picks a different mission id in FinalBUGWorldMode.
                    if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
                    {
                        missionID = "ikusei_mission_bugboss1";
                    } else
                    {
                        missionID = "ikusei_mission_boss1";
                    }
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddGetTypeVellalixRecode(104, (int)DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_1_MONOKEMONO);
                    break;
                case DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_2_MONOKEMONO:
                    shimaType = 3;
                    missionID = "ikusei_mission_boss2";
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddGetTypeVellalixRecode(104, (int)DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_2_MONOKEMONO);
                    break;
                case DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_3_MONOKEMONO:
                    shimaType = 4;
                    missionID = "ikusei_mission_boss3";
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddGetTypeVellalixRecode(104, (int)DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_3_MONOKEMONO);
                    break;
                case DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_4_MONOKEMONO:
                    shimaType = 5;
                    missionID = "ikusei_mission_boss4";
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddGetTypeVellalixRecode(104, (int)DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_4_MONOKEMONO);
                    break;
                // The last role sets a mission but leaves shimaType at 0, so the unlock sequence
                // is skipped while the mission and unlock check still run.
                case DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_LAST_MONOKEMONO:
                    missionID = "ikusei_mission_boss5";
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddGetTypeVellalixRecode(104, (int)DraIkuseiEnums.EnemyRole.IKUSEI_ENEMY_ROLE_SHIMA_LAST_MONOKEMONO);
                    break;
            }
            VellalixManager.Instance.UpdateKilledMonokemono();
            // An empty id means no listed role matched, so no mission is finished.
            if (missionID != "")
            {
                MonoSingleton<DRAUserData>.Instance.IkuseiData.FinishIkuseiMission(missionID);
            }
            TalentPlanGame.Instance?.SetMissionMessage();

            // 放置島解放演出
            if (shimaType > 0)
            {
                // Waits until nothing is parented under PageTop, so the fade and camera move don't
                // start under another page.
                yield return new WaitUntil(() => MonoSingleton<Browser>.Instance.PageTop.transform.childCount == 0);
                IsOnIslandUnlockAnimation = true;
                // This fade is what the later ExistModal("SimpleFadeModal") wait polls for.
                Browser.ShowModal("SimpleFadeModal?SimpleFadeType=2&Duration=0.85", null);
                DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeToNormalState();
                // The follow target is detached from the player so it can be moved to the island
                // center; it is reattached to the player after the sweep.
                DRAGameMaster.Instance.mainGameCameraStateMachine.followTarget.SetParent(null);
                DRAGameMaster.Instance.mainGameCameraStateMachine.followTarget.localRotation = new Quaternion(0,0,0,0);
                DRAGameMaster.Instance.mainGameCameraStateMachine.followTarget.position = DRAGameMaster.Instance.mapLoader.GetIslandCenterPoint(shimaType);

                if (TalentPlanGame.Instance)
                {
                    TalentPlanGame.Instance.DiceMode();
                }

                yield return new WaitForSeconds(0.5f);
                AudioSystem.PlaySe(SEName.DRA_SE_038);

                // A damp time of 20 slows the camera while it follows the sweep; it is set back to
                // 0 when the camera returns to the player.
                DRAGameMaster.Instance.mainGameCameraStateMachine.SetNormalCameraDampTime(20f);
                DRAGameMaster.Instance.mapLoader.DoNormalUnlockFog(shimaType);

                bool IsSkipMapUnlock = false;
                mapUnlockTimer.SetTimerWithSeconds("AllowSkip", 0.5f);

                // A skip sets the flag and kills the follow target's tweens, so the DOLocalMoveY
                // below stops where it is and the 6 s wait ends at once.
                System.Action skipAnimation = () => { IsSkipMapUnlock = true; DOTween.Kill(DRAGameMaster.Instance.mainGameCameraStateMachine.followTarget);};
                // Touch mode uses the on-screen button; otherwise the tween's OnUpdate polls
                // Hid.Option_Down.
                if (GameSetting.IsTouchMode)
                {
                    SettingSkipAnimationBtn(skipAnimation);   
                }

                // Lowers the follow target's local Y to 0 over 4.5 s. OnUpdate ignores input until
                // "AllowSkip" has run out and once a skip has happened, so the action fires at
                // most once.
                DRAGameMaster.Instance.mainGameCameraStateMachine.followTarget.DOLocalMoveY(0, 4.5f)
                .OnUpdate(() =>
                {
                    if (IsSkipMapUnlock || !mapUnlockTimer.IsEndTime("AllowSkip"))
                    {
                        return;
                    }
                    
                    if (Hid.Enabled && !GameSetting.IsTouchMode)
                    {
                        if (Hid.Option_Down && !IsSkipMapUnlock)
                        {
                            skipAnimation();
                        }
                    }
                });

                // The wait ends after 6 s or on a skip, whichever comes first; without a skip, the
                // view holds for about 1.5 s after the 4.5 s tween ends.
                mapUnlockTimer.SetTimerWithSeconds("mapUnlock", 6);
                yield return new WaitUntil(()=> mapUnlockTimer.IsEndTime("mapUnlock") || IsSkipMapUnlock);
                if (GameSetting.IsTouchMode)
                {
                    // Removes the click listener, so a later unlock sequence doesn't stack
                    // callbacks on the button.
                    ReleaseSkipAnimationBtn();   
                }

                // The second, 1.2 s fade opens only after the first fade modal has gone.
                yield return new WaitUntil(()=> !Browser.ExistModal("SimpleFadeModal"));
                Browser.ShowModal("SimpleFadeModal?SimpleFadeType=2&Duration=1.2", null);
                // Puts the camera back on the player, in the reverse order of the setup before the
                // sweep.
                DRAGameMaster.Instance.mainGameCameraStateMachine.followTarget.SetParent(DRAGameMaster.Instance.Player.transform);
                DRAGameMaster.Instance.DoResetCameraPosition();
                DRAGameMaster.Instance.mainGameCameraStateMachine.SetNormalCameraDampTime(0);

                yield return new WaitForSeconds(0.75f);

                YesNoDialogueOption dialogueOption = new YesNoDialogueOption();
                dialogueOption.yesNoWindowType = YesNoWindowType.Rectangle;
                dialogueOption.UseFullScreenButton = true;
                // The key is built from shimaType, e.g. 4 gives "msg_kaihou04".
                dialogueOption.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll,string.Format("msg_kaihou0{0}",shimaType));
                // The bool result is not used; the next line waits by polling ExistModal instead.
                Browser.ShowModal<bool>(DRAPages.YesNoDialogueModal,GetModalOption(dialogueOption));

                yield return new WaitUntil(()=> !Browser.ExistModal(DRAPages.YesNoDialogueModal));
                IsOnIslandUnlockAnimation = false;
                DRAGameMaster.Instance.Player.AnimationManager.DoIdle();
            }

            // Runs for every role that set a mission, the last role included, after any
            // status-change modal has closed. The returned routine is yielded, so it runs to its
            // end before the tutorial check.
            if (missionID.Length > 0)
            {
                yield return new WaitUntil(()=> !Browser.ExistModal(DRAPages.CharacterStatusChangeModal));
                yield return MonoSingleton<DRAUserData>.Instance.CheckIsJinkiUnlock((DraIkuseiEnums.EnemyRole)param);
            }

            // This branch runs only on the BattleBoss_1 square, and only while the tutorial flag
            // is set; after the tutorial, "1" is stored in memory under the given file name.
            if (GetMasuType() == MasuType.BattleBoss_1 && DRAGameMaster.Instance.NeedPlayKillBossTutorial)
            {
                yield return DRAGameMaster.Instance.KillBossTutorial();
                SimpleSaveTextFile.StockTextInMemory("FirstTimeKillDungeonBoss.dat", "1", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
            }
        }
        yield return null;
    }

    /// <summary>
    /// Makes the skip button clickable and plays "fl_wait". On a click, the button turns
    /// non-interactable, plays "fl_ok" and the decide sound, then runs btnAction. The listener
    /// stays on the button until ReleaseSkipAnimationBtn removes it.
    /// </summary>
    private void SettingSkipAnimationBtn(System.Action btnAction)
    {
        TalentPlanGame.Instance.SkipIslandReleaseAnimationButton.interactable = true;
        var canvasGrp = TalentPlanGame.Instance.SkipIslandReleaseAnimationButton.GetComponent<CanvasGroup>();
        canvasGrp.blocksRaycasts = canvasGrp.interactable = true;
        var btnUiPlayable = TalentPlanGame.Instance.SkipIslandReleaseAnimationButton.GetComponent<UIPlayable>();
        btnUiPlayable.Play("fl_wait");

        TalentPlanGame.Instance.SkipIslandReleaseAnimationButton.onClick.AddListener(() =>
        {
            TalentPlanGame.Instance.SkipIslandReleaseAnimationButton.interactable = false;
            btnUiPlayable.Play("fl_ok");
            AudioSystem.Common_DecideSe();
            btnAction();
        });
    }

    /// <summary>
    /// Undoes SettingSkipAnimationBtn: it turns off raycasts and interaction on the CanvasGroup,
    /// plays "fl_stop" and drops all click listeners.
    /// </summary>
    private void ReleaseSkipAnimationBtn()
    {
        var canvasGrp = TalentPlanGame.Instance.SkipIslandReleaseAnimationButton.GetComponent<CanvasGroup>();
        canvasGrp.blocksRaycasts = canvasGrp.interactable = false;
        TalentPlanGame.Instance.SkipIslandReleaseAnimationButton.GetComponent<UIPlayable>().Play("fl_stop");
        TalentPlanGame.Instance.SkipIslandReleaseAnimationButton.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// Maps BattleBoss_1 to BattleBoss_5 onto Level_1 to Level_5, and each tens type onto Level_1.
    /// With checkFog, a tens type below 50 also unlocks fog: for BattleBoss_30, the part after "_"
    /// is "30", and 30 / 10 + 1 = 4 gives DoUnlockFog(4).
    /// </summary>
    public void ResetMasu(bool bindToPlayer = false, bool checkFog = false)
    {
        string previousMasuType = "";
        MasuType masuTypeEnum = MasuType.None;
        switch (masuType)
            {
                case MasuType.BattleBoss_1:
                    masuTypeEnum = MasuType.Level_1;
                    break;
                case MasuType.BattleBoss_2:
                    masuTypeEnum = MasuType.Level_2;
                    break;
                case MasuType.BattleBoss_3:
                    masuTypeEnum = MasuType.Level_3;
                    break;
                case MasuType.BattleBoss_4:
                    masuTypeEnum = MasuType.Level_4;
                    break;
                case MasuType.BattleBoss_5:
                    masuTypeEnum = MasuType.Level_5;
                    break;
                case MasuType.BattleBoss_10:
                case MasuType.BattleBoss_20:
                case MasuType.BattleBoss_30:
                case MasuType.BattleBoss_40:
                case MasuType.BattleBoss_50:
                    if (checkFog && masuType != MasuType.BattleBoss_50)
                    {
                        DRAGameMaster.Instance.mapLoader.DoUnlockFog(int.Parse(masuType.ToString().Split('_')[1]) / 10 + 1);
                    }
                    masuTypeEnum = MasuType.Level_1;
                    break;
            }
            
            // The UI refresh runs even when the type has no mapping.
            if (TalentPlanGame.Instance != null)
            {
                TalentPlanGame.Instance.UpdateAllUi();
            }

            // None means this is not a boss type, so nothing is replaced or recorded.
            if (masuTypeEnum != MasuType.None)
            {
                // Unity's Destroy takes effect at the end of the frame, not at once.
                if (transform.childCount > 0)
                {
                    Destroy(transform.GetChild(0).gameObject);
                }
                previousMasuType = masuType.ToString();
                // The type name is added only once, so the list holds no duplicates.
                if (!DRAGameMaster.Instance.LastUnlockBossMap.Contains(previousMasuType))
                {
                    DRAGameMaster.Instance.LastUnlockBossMap.Add(previousMasuType);
                }
                MasuSelecter.Instance.ReplaceMasu(this, masuTypeEnum, bindToPlayer);
            }
    }

    /// <summary>
    /// Resets only types already in LastUnlockBossMap; bindToPlayer is true when the square the
    /// player stands on has the same type, which compares types and not instances.
    /// </summary>
    public void CheckIfNeedChange(bool checkFog = false)
    {
        if (DRAGameMaster.Instance.LastUnlockBossMap.Contains(masuType.ToString()))
        {
            ResetMasu(DRAGameMaster.Instance.Player.currentStopMasu.masuType == masuType, checkFog);   
        }
    }
}
