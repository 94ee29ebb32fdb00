/*
 * Runs one board piece (the player or an NPC) across Masu objects, and handles what happens when
 * it stops there. A move begins in caculateGoDirectionAndStartMoveAction, DoGetNextAndMove or a
 * reverse step, all of which reach AutoSelectNextGoRoadPath. That starts the DoMoveToTargetPoint
 * coroutine, which tweens one step, and the tween's completion runs OnMoveToTargetPointComplete.
 * The completion handler either chains another step or stops the piece, charging
 * DRAGameMaster.Instance.canMoveAmount against the turnMoveLogList stack. After a stop, DoStopMove
 * runs the NPC meeting, the block action, death handling, turn and happen events, turn cost and
 * the NPC reshuffle. The isMoving, autoMoving and onMasuEvent flags coordinate these steps
 * together with DRAGameMaster, ThrowDiceModal and CharacterMoveDirectionHint, and SetupPlayer must
 * run before any movement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DG.Tweening;
using Msg;
using RSG;
using UnityEngine;

#pragma warning disable CS0649

/// <summary>
/// The same class drives NPC pieces: NPC lists are typed List&lt;DraPlayer&gt;, and their
/// AnimationManager, characterObj and effect lists are used directly. SetupPlayer creates the
/// behavior object by reflection.
/// </summary>
public class DraPlayer : Block<DraPlayerBehavior>
{
    /// <summary>
    /// Spawned effect objects attached to this piece. An entry becomes Unity-null once its object
    /// is destroyed, so CheckHasEffect, ClearTargetEffect and ClearEffect prune null entries.
    /// </summary>
    public List<GameObject> CharacterEffect = new List<GameObject>();
    /// <summary>
    /// Stack of arrivals during the current move. The bottom entry is the starting Masu with the
    /// full move amount, and each later entry holds the amount left after arriving.
    /// OnMoveToTargetPointComplete compares against it to tell a forward step from a step back.
    /// DoStopMove and DoBackToLastStopMasu replace it with an empty stack.
    /// </summary>
    public Stack<moveLog> turnMoveLogList = new Stack<moveLog>();
    /// <summary>
    /// Queue of steps for automatic movement, consumed from index 0 by GetAutoMoveNextMasu.
    /// CheckIsCanAutoMove replaces it, ConcatAutoMoveMasu prepends to it, and relateAlgorithm
    /// empties it. CheckIsCanAutoMove can leave it null, which DoGetNextAndMove checks for.
    /// </summary>
    public List<CharacterMoveDirectionHint.moveableMasuInfo> AutoMovePath = new List<CharacterMoveDirectionHint.moveableMasuInfo>();

    public DraCharacterProperty characterProperty;
    public GameObject characterObj;
    public CharacterAnimationManager AnimationManager;
    public DraIkuseiEnums.InclinationType playerType;
    /// <summary>
    /// Direction of the step being taken. DoMoveToTargetPoint feeds it to AnimationManager.DoMove,
    /// and road Masu continue in it when the step completes.
    /// </summary>
    public GoDirection currentGoDirection;

    public DraPlayerBehavior playerBehaviorBase;

    /// <summary>
    /// Updated at the end of every tween, including road Masu passed over, so during a move it
    /// holds the last Masu reached and not only the final stop.
    /// </summary>
    public Masu currentStopMasu;

    public bool isInit;
    /// <summary>
    /// Set on the first step of a move and cleared when the piece stops or is rewound. While it is
    /// true and autoMoving is false, AutoSelectNextGoRoadPath refuses to start a step, and
    /// caculateGoDirectionAndStartMoveAction ignores clicks.
    /// </summary>
    public bool isMoving;
    /// <summary>
    /// Ensures the around-BGM volume is saved and halved only once per move. Each path that ends
    /// the move restores lastAroundBGMVolume and clears this flag.
    /// </summary>
    public bool isMovingSe;
    /// <summary>
    /// Set by CheckIsCrossBridge when an auto path spans two island ids. DoStopMove and
    /// DoBackToLastStopMasu clear it; nothing in this class sets it back to false otherwise.
    /// </summary>
    public bool isCrossBridge;

    /// <summary>
    /// True while steps are chained without player input, either along a road or along
    /// AutoMovePath. It lets AutoSelectNextGoRoadPath start the next step even though isMoving is
    /// still true.
    /// </summary>
    public bool autoMoving;
    /// <summary>
    /// True from just after the split animation in MatchNpc until its card handling finishes.
    /// DoMatchNpc ignores calls while it is set, and DoStopMove waits for it to clear.
    /// </summary>
    public bool onNPCMatching;

    /// <summary>
    /// Once set by a successful challenge roll, getChallengeCardThisTime returns false for the rest
    /// of this object's life.
    /// </summary>
    public bool isGotChallengeCardState;

    /// <summary>
    /// Set by the D-pad step-back action. The next arrival that leaves moves remaining clears it
    /// and shows the direction hints again.
    /// </summary>
    public bool doBackLastMovedMasu;
    /// <summary>
    /// Forces the next challenge roll in getChallengeCardThisTime to succeed, then clears itself.
    /// </summary>
    public bool debugChallenge;
    public bool needSaveNpc;

    [Serializable]
    public struct moveLog
    {
        public int moveAmountLeft;
        public Masu stopMasu;
    }

    /// <summary>
    /// Snapshot of the NPCs before a reshuffle: the NPCs that were active, and the one standing on
    /// the stop Masu, if any. MoveNpcPositionData returns such a snapshot, and DoMoveNpcAnimation
    /// animates from oriNpcData_ and then resets it.
    /// </summary>
    public struct OriNpcData
    {
        public List<DraPlayer> oriNpcList;
        public DraPlayer npcCharacter;
    }

    /// <summary>
    /// Set in DoStopMove when the stop Masu carries NPC data. It makes DoMoveNpcAnimation move the
    /// met NPC back and recenter the player, and is cleared at the end of that method.
    /// </summary>
    public bool isMatchNpc;
    public OriNpcData oriNpcData_;

    /// <summary>
    /// When true, DoStopMove skips the happen event and reports the turn with a false second
    /// argument. CheckShowSleepTrapMessage clears it, but only after showing its message while
    /// turns remain.
    /// </summary>
    public bool isSleepByTrap;
    /// <summary>
    /// One-shot flag set through SkipPlayTurnAndHappenEvent. DoStopMove skips both event kinds once
    /// and then clears it.
    /// </summary>
    public bool isSkipPlayTurnAndHappenEvent;

    /// <summary>
    /// True while the camera is settled before a step, and through DoStopMove until the turn is
    /// done.
    /// </summary>
    public bool onMasuEvent;
    public bool onFixingCameraBeforeMove;

    /// <summary>
    /// Count of NPC meetings since the last successful challenge roll. It selects the rate in
    /// getChallengeCardThisTime, is increased on each failed roll and reset to 0 on success.
    /// </summary>
    private int metNpcCount;

    public SimpleSEPlayer SEPlayer;
    public GameObject CharacterEffectContainer;
    /// <summary>
    /// Around-BGM volume saved at the start of a move; the move runs at half of it and the value is
    /// restored when the piece stops.
    /// </summary>
    private float lastAroundBGMVolume;

    /// <summary>
    /// Set when the MonokidRunaway event's first choice is taken. DoStopMove then ends right after
    /// the events, skipping the turn cost, the NPC animations and the sleep message, and clears the
    /// flag.
    /// </summary>
    private bool isForceStopCoroutine;

    /// <summary>
    /// Set by the D-pad step back, so the next arrival does not force a stop on a BattleBoss or
    /// Entrance Masu. Every non-road arrival clears it after reading it.
    /// </summary>
    bool isOnBackToLastMasu;

    CharacterSelecter.CharacterData characterData_;

    public CharacterFootPrint characterFootPrint;

    /// <summary>
    /// Order matters: the property and character data are stored first, then the behavior is
    /// created and bound through init, and only then are the visuals bound in setupCharacter, which
    /// reads characterData_.
    /// </summary>
    public void SetupPlayer(DraSimpleCharacterPack userData, DraIkuseiEnums.InclinationType targetInitType, CharacterSelecter.CharacterData characterData)
    {
        characterProperty = new DraCharacterProperty(userData);
        characterData_ = characterData;
        playerType = targetInitType;
        // The behavior class name is the InclinationType value's name followed by
        // "PlayerBehavior", so a value named Foo loads FooPlayerBehavior. It is created with the
        // character's Name as its one constructor argument.
        Type type = Type.GetType(playerType.ToString() + "PlayerBehavior", true);
        if (type != null)
        {
            init(Activator.CreateInstance(type, new object[] { characterData_.Name }) as DraPlayerBehavior, new PlayerBlock());
            isInit = true;
            setupCharacter();
        }
        else
        {
            UnityEngine.Debug.LogWarning(" Masu Type Init Failed ! Fall type =>" + playerType.ToString());
        }
    }

    /// <summary>
    /// Reads the type from the bound behavior through Block's BlockBehavior, not from the
    /// playerType field, so it reflects whatever init installed.
    /// </summary>
    public DraIkuseiEnums.InclinationType GetPlayerType() => BlockBehavior.getType();

    public void setupCharacter()
    {
        // Uses the character's own animator controller when one is set, and otherwise falls back
        // to CharacterSelecter's shared CommonController.
        AnimationManager.BindCharacter(characterData_.TextureType,
                                       characterData_.MainTexture,
                                       characterData_.CharacterAnimator ? characterData_.CharacterAnimator : CharacterSelecter.Instance.CommonController);
        characterFootPrint.BindNewCharacter(characterObj);
        // Caches the direction-hint singleton. Movement, stop and rewind methods call
        // moveDirectionHint, so setupCharacter must run before any of them.
        moveDirectionHint = CharacterMoveDirectionHint.Instance;
    }

    public int GetCharacterId() => characterData_.Id;

    /// <summary>
    /// Filled in by setupCharacter rather than in the inspector.
    /// </summary>
    [HeaderAttribute("AUTO SET")]
    public CharacterMoveDirectionHint moveDirectionHint;

    /// <summary>
    /// 設定角色初始位置
    /// </summary>
    /// <param name="targetMasu"></param>
    public void SetToMasuPosition(Masu targetMasu, bool forceSet = false)
    {
        // 還沒移動完就被重設會有BUG!!
        if (DRAGameMaster.Instance.canMoveAmount >= 1 && !forceSet)
            return;

        // 防呆機制
        if (targetMasu != null)
        {
            // Reached only when canMoveAmount is below 1, or forceSet is true, and targetMasu is
            // not null. For example, with 3 moves left and forceSet false the call changes
            // nothing, which is why the death handling and rewinds zero canMoveAmount before
            // calling it.
            currentStopMasu = targetMasu;
            SetPosition(targetMasu.GetPosition());
        }
    }

    /// <summary>
    /// 依照輸入，取得特定類型的隨機的一個方塊
    /// </summary>
    /// <param name="masuType"></param>
    /// <returns></returns>
    public Masu GetRandomMass(MasuType masuType)
    {
        // Returns the first Masu of that type in FindObjectsOfType order. Enumerable.First throws
        // InvalidOperationException when the scene has none.
        return FindObjectsOfType<Masu>().First(masu => masu.masuType == masuType);
    }

    public Masu GetRandomMass()
    {
        // Shuffles by sorting on fresh GUID keys and takes the first, so every Masu can be picked.
        // Returns null when the scene has no Masu.
        return FindObjectsOfType<Masu>().OrderBy(x => Guid.NewGuid()).FirstOrDefault();
    }

    /// <summary>
    /// 角色實際移動
    /// 到現在為止，是角色實際移動的地方來!
    /// </summary>
    /// <param name="targetMasu"></param>
    /// <returns></returns>
    public IEnumerator DoMoveToTargetPoint(Masu targetMasu)
    {
        // When the dice modal is open, it is switched to its moving UI for the duration of the
        // step.
        if (Browser.ExistModal("ThrowDiceModal")) {
            ThrowDiceModal.Instance.SetMovingUI(true);
        }

        // Global Timer Start Controls by this flag !
        if (!DRAGameMaster.Instance.isCharacterMoveing)
            DRAGameMaster.Instance.isCharacterMoveing = true;

        // Runs only on the first step of a move, with the piece still and the log empty. It drops
        // a footprint on the starting Masu and records it with the full move amount; with 4 moves
        // at Masu A, the stack becomes [A:4].
        if (!isMoving && turnMoveLogList.Count == 0)
        {
            characterFootPrint.CreateFootPrint(currentStopMasu, this);
            turnMoveLogList.Push(new moveLog
            {
                moveAmountLeft = DRAGameMaster.Instance.canMoveAmount,
                stopMasu = currentStopMasu
            });
        }

        Vector3 targetPosition = targetMasu.GetPosition();
        // A road Masu whose object name contains Stairs or Ladder lifts the target 0.45 units, so
        // the piece stands on top of it.
        if (targetMasu.masuType == MasuType.Road)
        {
            if (targetMasu.gameObject.name.Contains("Stairs") || targetMasu.gameObject.name.Contains("Ladder"))
                targetPosition += Vector3.up * 0.45f;
        }

        // The camera follow target is reparented to the player so it moves with the tween below.
        DRAGameMaster.Instance.CameraFollowAndAimTarget.SetParent(DRAGameMaster.Instance.Player.transform);
        MainGameCameraStateMachine mainGameCameraStateMachine = DRAGameMaster.Instance.mainGameCameraStateMachine;
        bool isFaded = false;
        onFixingCameraBeforeMove = true;

        // 鏡頭跟隨目標歸位
        if (DRAGameMaster.Instance.CameraFollowAndAimTarget.localPosition != Vector3.zero)
        {
            // The follow target is returned to the player before walking. Beyond 5 units it fades
            // out instantly and snaps; nearer, it tweens back over 0.5 seconds and the coroutine
            // waits for the tween.
            if (Vector3.Distance(DRAGameMaster.Instance.CameraFollowAndAimTarget.position, DRAGameMaster.Instance.Player.GetPosition()) > 5f)
            {
                isFaded = true;
                yield return RSG.PromiseEx.AsCoroutine(Browser.FadeOut(0f));
                DRAGameMaster.Instance.CameraFollowAndAimTarget.localPosition = Vector3.zero;
            }
            else
            {
                yield return RSG.PromiseEx.AsCoroutine(RSG.PromiseEx.AsPromise(DRAGameMaster.Instance.CameraFollowAndAimTarget.DOLocalMove(Vector3.zero, 0.5f)));
            }
        }

        // With an explore camera active, the vertical trace offset is brought to the normal
        // camera's tracked offset first. Only a y gap over 0.1 triggers the lerp, and any running
        // doLerpCameraAngle coroutine started by that name on this object is stopped so the two do
        // not fight.
        if (mainGameCameraStateMachine.currentxploreCameraController != null)
        {
            onMasuEvent = true;
            Vector3 exploreCameraPos = mainGameCameraStateMachine.currentxploreCameraController.GetTraceOffsetPosition();
            Vector3 normalCameraPos = mainGameCameraStateMachine.NormalCameras[(int)mainGameCameraStateMachine.CurrentCameraMode].GetCinemachineComponent<Cinemachine.CinemachineFramingTransposer>().m_TrackedObjectOffset;
            if (Vector2.Distance(new Vector2(exploreCameraPos.y, 0f), new Vector2(normalCameraPos.y, 0f)) > 0.1f)
            {
                DRAGameMaster.Instance.cameraStep = 0;
                StopCoroutine("doLerpCameraAngle");
                // An explore offset above the normal one is stepped down by -Vector3.up, and one
                // below is stepped up; equal values fall through neither branch.
                if (exploreCameraPos.y > normalCameraPos.y)
                    yield return LerpTraceOffsetToNormalCamera(mainGameCameraStateMachine, -Vector3.up, normalCameraPos, exploreCameraPos);
                if (exploreCameraPos.y < normalCameraPos.y)
                    yield return LerpTraceOffsetToNormalCamera(mainGameCameraStateMachine, Vector3.up, normalCameraPos, exploreCameraPos);
            }
        }

        // Undo the earlier instant fade-out over 0.5 seconds, then pause 0.15 seconds before
        // walking.
        if (isFaded)
        {
            yield return RSG.PromiseEx.AsCoroutine(Browser.FadeIn(0.5f));
            yield return new WaitForSeconds(0.15f);
        }

        if (DRAGameMaster.Instance.mainGameCameraStateMachine.currentxploreCameraController)
            DRAGameMaster.Instance.mainGameCameraStateMachine.currentxploreCameraController.FollowMode = true;

        onFixingCameraBeforeMove = false;
        AnimationManager.DoMove(currentGoDirection);
        onMasuEvent = false;

        // isMoving is raised once per move. ShowEnable receives !isMoving, which is false here, so
        // the off-screen marker is hidden while moving.
        if (!isMoving)
        {
            isMoving = true;
            if (OffScreenArrowMarker.Instance)
                OffScreenArrowMarker.Instance.ShowEnable(!isMoving);
        }

        // The tween length is always CharacterMoveSpeedMin. The fast option works by raising
        // Time.timeScale to Option_HighMoveSpeed, and only when it is lower; for example, option 1
        // with scale 1 and a high speed of 2 gives 2. Stopping resets the scale to 1.
        float moveTime = GameMainParameter.Instance.CharacterMoveSpeedMin;
        if (MonoSingleton<DRAOptionDataManager>.Instance.GetInt("IkuseiMoveSpeed", 0) == 1 && Time.timeScale < GameMainParameter.Instance.Option_HighMoveSpeed)
            Time.timeScale = GameMainParameter.Instance.Option_HighMoveSpeed;

        // Releases the dice modal's gamepad lock after 0.15 seconds, so input resumes during the
        // walk.
        if (ThrowDiceModal.Instance && ThrowDiceModal.Instance.SGPC.enabled)
            ThrowDiceModal.Instance.SGPC.UnlockGamePadInput(0.15f);

        // Sets a damp time of 20 so the normal camera trails the piece smoothly while it moves.
        DRAGameMaster.Instance.mainGameCameraStateMachine.SetNormalCameraDampTime(20);

        // Around BGM Start Change
        if (!isMovingSe)
        {
            // Save the current volume, halve it, and loop the walking around-BGM clip for the rest
            // of the move.
            isMovingSe = true;
            lastAroundBGMVolume = AudioSystem.Instance.aroundBgm.volume;
            AudioSystem.Instance.aroundBgm.volume = lastAroundBGMVolume / 2f;
            AudioSystem.SetAroundBgm("DRA_SE_022", false);
            AudioSystem.PlayAroundBgm();
        }

        // Road Masu choose between two walking clips by whether the object name contains Bridge,
        // switching only when the wanted clip is not already set.
        if (targetMasu != null && targetMasu.masuType == MasuType.Road)
        {
            if (targetMasu.gameObject.name.Contains("Bridge"))
            {
                if (!AudioSystem.CheckAroundBgmIs("DRA_SE_023"))
                    AudioSystem.SwitchAroundBgm("DRA_SE_023", true, false);
            }
            else if (!AudioSystem.CheckAroundBgmIs("DRA_SE_022"))
            {
                AudioSystem.SwitchAroundBgm("DRA_SE_022", true, false);
            }
        }

        // The coroutine ends here without waiting. The tween's OnComplete hands control to
        // OnMoveToTargetPointComplete, which decides whether another step follows.
        transform.DOMove(targetPosition, moveTime).OnComplete(() => OnMoveToTargetPointComplete(targetMasu));
    }

    /// <summary>
    /// Nudges the explore camera's trace offset by addValue until its y crosses normalCameraPos.y,
    /// then snaps y exactly to the normal value while keeping the explore x and z.
    /// DoMoveToTargetPoint calls it only with plus or minus Vector3.up. Without a controller that
    /// can report its offset, it only waits one frame.
    /// </summary>
    private IEnumerator LerpTraceOffsetToNormalCamera(MainGameCameraStateMachine cameraStateMachine, Vector3 addValue, Vector3 normalCameraPos, Vector3 exploreCameraPos)
    {
        if (cameraStateMachine.currentxploreCameraController != null && cameraStateMachine.currentxploreCameraController.IsCanGetTraceOffsetPosition())
        {
            while (true)
            {
                Vector3 traceOffset = cameraStateMachine.currentxploreCameraController.GetTraceOffsetPosition();
                if (addValue.y == 1f || addValue.y == -1f)
                {
                    // Moving up, the target is not reached while traceOffset.y is below the normal
                    // y; moving down, while it is above.
                    bool notReached = addValue.y == 1f ? traceOffset.y < normalCameraPos.y : traceOffset.y > normalCameraPos.y;
                    if (notReached)
                    {
                        cameraStateMachine.currentxploreCameraController.AddTraceOffsetPosition(addValue, true);
                    }
                    else
                    {
                        cameraStateMachine.currentxploreCameraController.SetTraceOffsetPosition(new Vector3(exploreCameraPos.x, normalCameraPos.y, exploreCameraPos.z));
                        yield break;
                    }
                }
                // A 0.001 second wait resumes no sooner than the next frame, so the offset moves
                // one addValue per frame.
                yield return new WaitForSeconds(0.001f);
            }
        }

        yield return null;
    }

    /// <summary>
    /// Called when each step's tween completes. Road Masu never consume moves: they either halt at
    /// a forceStop Masu or keep going in the same direction. Other Masu are charged against
    /// canMoveAmount through the log, may chain the next auto step, and either stop the piece or
    /// wait for the next input.
    /// </summary>
    private void OnMoveToTargetPointComplete(Masu targetMasu)
    {
        // 設定前往方塊
        currentStopMasu = targetMasu;

        // 進入自動移動狀態
        if (targetMasu.masuType == MasuType.Road)
        {
            // A forceStop road Masu ends the walk without touching canMoveAmount, the audio or the
            // stop dialog.
            if (targetMasu.forceStop)
            {
                autoMoving = false;
                isMoving = false;
                return;
            }
            else
            {
                // Passing a plain road keeps walking in currentGoDirection from the Masu just
                // reached.
                autoMoving = true;
                AutoMovingWithDirection(targetMasu, currentGoDirection);
                return;
            }
        }
        else
        {
            // Update ChracteMoveAmount
            if (DRAGameMaster.Instance.canMoveAmount >= 1)
            {
                // Stepping forward pushes a new record, while stepping onto the previous stop
                // drops the top record and restores its amount. With 3 moves from A the stack is
                // [A:3]; reaching B gives [A:3, B:2]; reaching C gives [A:3, B:2, C:1]; going back
                // to B pops C:1 and restores 2. A Masu counts as the previous one if it is the
                // same object or sits at the same position.
                var record = turnMoveLogList.Pop();
                if (turnMoveLogList.Count > 0)
                {
                    moveLog tempRecord = turnMoveLogList.Pop();
                    if ((tempRecord.stopMasu != targetMasu) && (tempRecord.stopMasu.transform.position != targetMasu.transform.position))
                    {
                        turnMoveLogList.Push(tempRecord);
                        turnMoveLogList.Push(record);
                        DRAGameMaster.Instance.canMoveAmount--;
                        turnMoveLogList.Push(new moveLog
                        {
                            moveAmountLeft = DRAGameMaster.Instance.canMoveAmount,
                            stopMasu = targetMasu
                        });
                    }
                    else
                    {
                        turnMoveLogList.Push(tempRecord);
                        DRAGameMaster.Instance.canMoveAmount = tempRecord.moveAmountLeft;
                    }
                }
                else
                {
                    // Only the start record remains. Moving anywhere else costs one move, and
                    // returning to the start Masu restores its full amount.
                    if ((record.stopMasu != targetMasu) && (record.stopMasu.transform.position != targetMasu.transform.position))
                    {
                        turnMoveLogList.Push(record);
                        DRAGameMaster.Instance.canMoveAmount--;
                        turnMoveLogList.Push(new moveLog
                        {
                            moveAmountLeft = DRAGameMaster.Instance.canMoveAmount,
                            stopMasu = targetMasu
                        });
                    }
                    else
                    {
                        turnMoveLogList.Push(record);
                        DRAGameMaster.Instance.canMoveAmount = record.moveAmountLeft;
                    }
                }

                // 衍生事件: 走法
                if (DRAGameMaster.Instance.canMoveAmount > 0
                    && !currentStopMasu.masuType.ToString().Contains("BattleBoss"))
                    DoGetNextAndMove();
            }

            // 防呆機制
            bool isWalkToBossBattle = currentStopMasu.masuType.ToString().Contains("BattleBoss") && !isOnBackToLastMasu;
            // A BattleBoss or Entrance Masu forces a stop even with moves left, except on the
            // arrival that follows a D-pad step back.
            bool isWalkToEntrance = currentStopMasu.masuType.ToString().Contains("Entrance") && !isOnBackToLastMasu;
            // The step-back exemption lasts for one arrival only.
            isOnBackToLastMasu = false;

            // The move ends when no moves remain or a forced stop applies. This restores normal
            // time scale, idles the piece, restores around-BGM volume, hides the hints and then
            // either stops at once or asks the player.
            if (DRAGameMaster.Instance.canMoveAmount <= 0 ||
                isWalkToBossBattle ||
                isWalkToEntrance)
            {
                if (TalentPlanGame.Instance != null)
                {
                    TalentPlanGame.Instance.UpdateMoveAmount(DRAGameMaster.Instance.canMoveAmount, true);
                }

                Time.timeScale = 1;
                DRAGameMaster.Instance.isCharacterMoveing = false;
                AnimationManager.DoIdle();

                // Around BGM Start Change
                AudioSystem.PauseAroundBgm();
                AudioSystem.Instance.aroundBgm.volume = lastAroundBGMVolume;

                isMovingSe = false;

                // Hide Direction
                moveDirectionHint.EnableShowDirections(false);

                bool doSkipStopModal = false;

                // A last-used card with m_ID 13 is cleared, and the piece stops without the
                // confirmation dialog.
                if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.LastUsedCard != null && MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.LastUsedCard.m_ID == 13)
                {
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.LastUsedCard = null;
                    doSkipStopModal = true;

                    StartCoroutine("DoStopMove");
                }

                if (!doSkipStopModal)
                {
                    // show ui
                    YesNoDialogueOption tempDialogueOption = new YesNoDialogueOption();
                    tempDialogueOption.yesNoWindowType = YesNoWindowType.Rectangle;

                    // The message is the localized mas_stop text with ${masuname} replaced by this
                    // Masu's localized name, then a newline and the msg_stop text.
                    tempDialogueOption.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "mas_stop");
                    var masuNameKey = DRAGameMaster.Instance.mapLoader.masuSelecter.GetMasuDataByMasuType(currentStopMasu.GetMasuType()).MasuName;
                    var masuName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, masuNameKey);
                    tempDialogueOption.Message = tempDialogueOption.Message.Replace("${masuname}", masuName) + "\n";
                    tempDialogueOption.Message += DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_stop");

                    // In right-stick mode the stop is taken without asking.
                    if (ThrowDiceModal.Instance && ThrowDiceModal.Instance.useRightStickToMove)
                    {
                        // Hide Direction
                        moveDirectionHint.EnableShowDirections(false);
                        if (ThrowDiceModal.Instance)
                            ThrowDiceModal.Instance.DoClose();

                        StartCoroutine("DoStopMove");
                    }
                    else
                    {
                        // Yes closes the dice modal and runs DoStopMove. No undoes movement,
                        // either one D-pad step back or a full rewind through
                        // DoBackToLastStopMasu.
                        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = tempDialogueOption })
                            .Then(res =>
                            {
                                // Hide Direction
                                moveDirectionHint.EnableShowDirections(false);

                                if (res)
                                {
                                    if (ThrowDiceModal.Instance)
                                        ThrowDiceModal.Instance.DoClose();
                                    StartCoroutine("DoStopMove");
                                }
                                else
                                {
                                    if (ThrowDiceModal.Instance)
                                    {
                                        // The single-step undo is used when D-pad steps are
                                        // recorded, or when the last dice roll was 1; otherwise,
                                        // and always in touch mode, the whole turn is rewound.
                                        if ((ThrowDiceModal.Instance.dPadMoveMasuStack.Count > 0) || 
                                            (ThrowDiceModal.Instance.dPadMoveMasuStack.Count - 1) == DRAGameMaster.Instance.lastThrowDiceNumber ||
                                            DRAGameMaster.Instance.lastThrowDiceNumber == 1)
                                        {
                                            if(!GameSetting.IsTouchMode)
                                            {
                                                // Undoes the last D-pad step. It pops that step,
                                                // trims the move log, works out the reverse
                                                // direction, and gives back a move so the piece can
                                                // walk back and choose again.
                                                Action BackToLastMasu = () =>
                                                {
                                                    isOnBackToLastMasu = true;
                                                    // The piece has stopped; the step back is a new move
                                                    // (still moving, AutoSelectNextGoRoadPath ignores it
                                                    // and the piece stays on the declined square).
                                                    isMoving = false;
                                                    DRAGameMaster.Instance.cameraStep = 0;
                                                    // After the pop, dPadLastMasu becomes the Masu of
                                                    // the remaining last log entry, or null when the log
                                                    // is now empty.
                                                    var tempData = ThrowDiceModal.Instance.dPadMoveMasuStack.Pop();
                                                    ThrowDiceModal.Instance.dPadMovedMasuLog.RemoveAt(ThrowDiceModal.Instance.dPadMovedMasuLog.Count - 1);
                                                    if (ThrowDiceModal.Instance.dPadMovedMasuLog.Count > 0)
                                                        ThrowDiceModal.Instance.dPadLastMasu = ThrowDiceModal.Instance.dPadMovedMasuLog.Last().masu;
                                                    else
                                                        ThrowDiceModal.Instance.dPadLastMasu = null;

                                                    // direction list
                                                    Dictionary<string, GoDirection> directionMap = new Dictionary<string, GoDirection>();
                                                    // Keys are compared with the part of a Masu name
                                                    // after its last underscore. When both the current
                                                    // and the previous Masu match keys, the current
                                                    // Masu's entry gives the direction to reverse,
                                                    // instead of the popped step's recorded direction.
                                                    directionMap.Add("14", GoDirection.Up);
                                                    directionMap.Add("15", GoDirection.Up);
                                                    directionMap.Add("41", GoDirection.Down);
                                                    directionMap.Add("51", GoDirection.Down);
                                                    directionMap.Add("148", GoDirection.Down);
                                                    directionMap.Add("158", GoDirection.Down);
                                                    directionMap.Add("418", GoDirection.Up);
                                                    directionMap.Add("518", GoDirection.Up);


                                                    // A null previous Masu becomes "", which
                                                    // FormatMasuName leaves unchanged.
                                                    string currentStopMasu_BridgeId = currentStopMasu.gameObject.name;
                                                    string lastMasu_BridgeId = ThrowDiceModal.Instance.dPadLastMasu != null ? ThrowDiceModal.Instance.dPadLastMasu.name : "";
                                                    FormatMasuName(ref currentStopMasu_BridgeId);
                                                    FormatMasuName(ref lastMasu_BridgeId);

                                                    if (directionMap.ContainsKey(currentStopMasu_BridgeId) && directionMap.ContainsKey(lastMasu_BridgeId))
                                                    {
                                                        AutoMovingWithReverseDirection(currentStopMasu, directionMap[currentStopMasu_BridgeId]);
                                                    }
                                                    else
                                                    {
                                                        // Otherwise the piece reverses the recorded
                                                        // direction of the popped step and walks from that
                                                        // step's Masu.
                                                        AutoMovingWithReverseDirection(tempData.masu, tempData.goDirectionFromCharacter);
                                                    }



                                                    // The arrival that follows shows the direction hints
                                                    // again and clears this flag.
                                                    doBackLastMovedMasu = true;

                                                    // The move given back is added to what is left when
                                                    // D-pad steps remain, and otherwise set to exactly
                                                    // 1. Stopped on a boss with 2 left, a non-empty
                                                    // stack gives 3 and an empty one gives 1.
                                                    if (ThrowDiceModal.Instance.dPadMoveMasuStack.Count > 0)
                                                        DRAGameMaster.Instance.canMoveAmount += 1;
                                                    else
                                                        DRAGameMaster.Instance.canMoveAmount = 1;

                                                    Debug.Log($"Back To Last Masu:{(ThrowDiceModal.Instance.dPadLastMasu != null ? ThrowDiceModal.Instance.dPadLastMasu.name : "")} Count:{ThrowDiceModal.Instance.dPadMoveMasuStack.Count}");

                                                    SimpleGuideController.Instance.ShowGudieByPageOrModalChange("ThrowDiceModal");
                                                    if (TalentPlanGame.Instance != null)
                                                    {
                                                        TalentPlanGame.Instance.UpdateMoveAmount(DRAGameMaster.Instance.canMoveAmount, true);
                                                    }
                                                };

                                                BackToLastMasu();
                                            }
                                            else
                                            {
                                                DoBackToLastStopMasu();
                                            }
                                        }
                                        else
                                        {
                                            DoBackToLastStopMasu();
                                        }


                                        // Both undo paths return the dice modal from its moving
                                        // UI.
                                        ThrowDiceModal.Instance.SetMovingUI(false);
                                    }
                                    else
                                    {
                                        DoBackToLastStopMasu();
                                    }
                                }
                            });
                    }
                }
            }
            else
            {
                // Reached when moves remain and no forced stop applies. Clearing both flags lets
                // AutoSelectNextGoRoadPath accept the next step, whether queued or chosen by the
                // player.
                autoMoving = false;
                isMoving = false;

                // Only the arrival that follows a D-pad step back re-enables the direction hints
                // here.
                if (doBackLastMovedMasu)
                {
                    doBackLastMovedMasu = false;
                    // Show Direction
                    moveDirectionHint.EnableShowDirections(true);
                }

                if (TalentPlanGame.Instance != null)
                {
                    TalentPlanGame.Instance.UpdateMoveAmount(DRAGameMaster.Instance.canMoveAmount, false);
                }
            }
        }
    }

    /// <summary>
    /// Keeps only the text after the last underscore, so "a_b_c" becomes "c". Names without an
    /// underscore, including "", are unchanged.
    /// </summary>
    private static void FormatMasuName(ref string masuName)
    {
        if (masuName.Contains("_"))
            masuName = masuName.Split('_').Last();
    }

    public void DoGetNextAndMove()
    {
        // With queued auto steps, the next one starts from currentStopMasu in its recorded
        // direction. With no path or an empty one, the walk ends: audio is restored, follow mode
        // turns off and the hints are recomputed.
        if (AutoMovePath != null && AutoMovePath.Count > 0)
        {
            CharacterMoveDirectionHint.moveableMasuInfo nextMasuInfo = GetAutoMoveNextMasu();
            if (nextMasuInfo != null)
            {
                autoMoving = true;
                Debug.Log(nextMasuInfo.masu.name + " |Next Dir =" + nextMasuInfo.goDirectionFromCharacter.ToString());
                currentGoDirection = nextMasuInfo.goDirectionFromCharacter;
                AutoMovingWithDirection(currentStopMasu, nextMasuInfo.goDirectionFromCharacter);
                return;
            }

            DRAGameMaster.Instance.isCharacterMoveing = false;
            AnimationManager.DoIdle();
            moveDirectionHint.CheckNewStopMasuAndShowDirection();
            return;
        }

        DRAGameMaster.Instance.isCharacterMoveing = false;
        AudioSystem.PauseAroundBgm();
        AudioSystem.Instance.aroundBgm.volume = lastAroundBGMVolume;
        isMovingSe = false;
        AnimationManager.DoIdle();
        DRAGameMaster.Instance.mainGameCameraStateMachine.currentxploreCameraController.FollowMode = false;

        // Hints are recomputed here unless the dice modal is driving D-pad movement, which handles
        // them itself.
        if (!ThrowDiceModal.Instance || !ThrowDiceModal.Instance.hasPadMoving)
            moveDirectionHint.CheckNewStopMasuAndShowDirection();
    }

    /// <summary>
    /// Removes and returns the head of AutoMovePath, or returns null when it is empty.
    /// </summary>
    public CharacterMoveDirectionHint.moveableMasuInfo GetAutoMoveNextMasu()
    {
        if (AutoMovePath.Count > 0)
        {
            var nextMasuInfo = AutoMovePath[0];
            AutoMovePath.RemoveAt(0);
            return nextMasuInfo;
        }

        return null;
    }

    public void ConcatAutoMoveMasu(List<CharacterMoveDirectionHint.moveableMasuInfo> newMasu)
    {
        // New entries go in front of the remaining path, so they are walked first.
        AutoMovePath = newMasu.Concat(AutoMovePath).ToList();

        // Logs the path as entries of the form masu||direction joined by >, with the trailing
        // separator trimmed.
        string pathLog = "";
        foreach (var moveablemasuinfo in AutoMovePath)
        {
            pathLog += $"{moveablemasuinfo.masu}||{moveablemasuinfo.goDirectionFromCharacter}>";
        }
        Debug.Log("AutoMovePath=> " + pathLog.TrimEnd('>'));
    }

    /// <summary>
    /// Plays at most one scheduled event per turn. In final bug-world mode only the bug story
    /// events are checked; otherwise the order is SR, then UR, then season. Stat changes follow SR,
    /// UR and season events.
    /// </summary>
    public IEnumerator PlayTurnEvent()
    {
        if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
        {
            StoryEvent storyEvent;
            if (canPlayBugSeasonEvent(out storyEvent))
            {
                yield return playEventStartEffect();
                yield return EventManager.Instance.PlayEvent(storyEvent);
            }
        }
        else
        {
            SrEvent srEvent;
            if (canPlaySrEvent(out srEvent))
            {
                yield return playEventStartEffect();
                yield return EventManager.Instance.PlayEvent(srEvent);

                // 播完SR事件再做StateChange
                yield return updateCharacterState();
            }
            else
            {
                UrEvent urEvent;
                if (canPlayUrEvent(out urEvent))
                {
                    yield return playEventStartEffect();
                    yield return EventManager.Instance.PlayEvent(urEvent);

                    // 播完UR事件再做StateChange
                    yield return updateCharacterState();
                }
                else
                {
                    SeasonEvent seasonEvent;
                    if (canPlaySeasonEvent(out seasonEvent))
                    {
                        yield return playEventStartEffect();
                        StoryEvent firstFestival;
                        // The event is told whether the first-festival story will follow. That
                        // story then plays with the main camera disabled and the page root hidden,
                        // and both are restored afterwards.
                        yield return EventManager.Instance.PlayEvent(seasonEvent, false, canPlayFirstFestival(seasonEvent, out firstFestival));
                        StoryEvent FfEvent;
                        if (canPlayFirstFestival(seasonEvent, out FfEvent))
                        {
                            DRAGameMaster.SetMainCameraEnable(false);
                            Browser.Instance.HidePageRoot();
                            yield return EventManager.Instance.PlayEvent(FfEvent);
                            DRAGameMaster.SetMainCameraEnable(true);
                            Browser.Instance.ShowPageRoot();
                        }

                        // 播完季節事件再做StateChange
                        yield return updateCharacterState(seasonEvent);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Sets the one-shot skip flag that DoStopMove reads once.
    /// </summary>
    private void SkipPlayTurnAndHappenEvent()
    {
        isSkipPlayTurnAndHappenEvent = true;
    }
    
    /// <summary>
    /// Nothing happens in final bug-world mode. Otherwise, a chosen happen event gets the start
    /// effect, then AddHappenProbabilities raises every chance and the rank just played is reset,
    /// before the event and its stat change run. With no event, the chances are only raised.
    /// </summary>
    public IEnumerator PlayHappenEvent()
    {
        if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
        {
            yield break;
        }

        HappenEvent happenEvent;
        if (EventManager.Instance.CanPlayHappenEvent(out happenEvent))
        {
            AudioSystem.PlaySe("V3_SE_155");

            var effect = EffectSpawnManager.Instance.SpawnInNormalEffect("HappendEvent", DRAGameMaster.Instance.Player.transform.position + Vector3.up * 0.5f);
            Destroy(effect, 1f);
            yield return new WaitForSeconds(1f);

            EventManager.Instance.AddHappenProbabilities();
            EventManager.Instance.ResetHappenProbability(happenEvent.Rank);

            yield return EventManager.Instance.PlayEvent(happenEvent);

            yield return updateCharacterState();
        }
        else
        {
            EventManager.Instance.AddHappenProbabilities();
        }
    }
    
    /// <summary>
    /// Applies the result of the given event, or of EventManager.CurrentEvent when none is passed;
    /// it does nothing when both are null. The multiplier comes from the Event_1 Masu list data at
    /// the character's card rarity, and it is applied to SR, UR, season and most success rewards.
    /// </summary>
    private IEnumerator updateCharacterState(Event doSpecifiedEvent = null)
    {
        var ev = doSpecifiedEvent != null ? doSpecifiedEvent : EventManager.Instance.CurrentEvent;
        if (ev == null)
        {
            yield break;
        }

        var rarity = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.GetCardRarity();
        float mul = MasuListManager.Instance.GetMasuListDataByMasuType(MasuType.Event_1, rarity).NormalEventMagnification;
        // SR and UR events grant growth data chosen by the character's growType, scaled by the
        // multiplier.
        if (ev is SrEvent)
        {
            var growType = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.growType;
            var propertyData = EventManager.Instance.GetSrPropertyData(growType);
            propertyData.Multiply(mul);
            yield return MonoSingleton<DRAUserData>.Instance.CharacterStateChange(propertyData);
        }
        else if (ev is UrEvent)
        {
            var growType = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.growType;
            var propertyData = EventManager.Instance.GetUrPropertyData(growType);
            propertyData.Multiply(mul);
            yield return MonoSingleton<DRAUserData>.Instance.CharacterStateChange(propertyData);
        }
        else if (ev is SeasonEvent seasonEvent)
        {
            EventPropertyData propertyData = new EventPropertyData();
            SeasonEvent.Fragment fragment = SeasonEvent.Fragment.None;
            // 現在選到第幾個選項
            int selectedtIndex = EventManager.Instance.CurrentChoice;
            // Choice 1, 2 or 3 selects the matching fragment field, and any other value leaves
            // None. Choosing 2 when SecondChoice is Blue sets FragmentBlue to 10 before Multiply.
            switch (selectedtIndex)
            {
                case 1:
                    fragment = seasonEvent.FirstChoice;
                    break;
                case 2:
                    fragment = seasonEvent.SecondChoice;
                    break;
                case 3:
                    fragment = seasonEvent.ThirdChoice;
                    break;
            }
            switch (fragment)
            {
                case SeasonEvent.Fragment.Red:
                    propertyData.FragmentRed = 10;
                    break;
                case SeasonEvent.Fragment.Blue:
                    propertyData.FragmentBlue = 10;
                    break;
                case SeasonEvent.Fragment.Green:
                    propertyData.FragmentGreen = 10;
                    break;
            }

            propertyData.Multiply(mul);

            // The array is indexed by the fragment's integer value: value 0 uses the empty key,
            // and values 1 to 3 use the r, b and g keys in that order.
            var fragmentNameKVs = new[] { "", "kakera_select_r", "kakera_select_b", "kakera_select_g" };
            string message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_obtain_fragment");
            string fragmentName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, fragmentNameKVs[(int)fragment]);
            message = message.Replace("${kakera}", fragmentName);
            yield return MonoSingleton<DRAUserData>.Instance.CharacterStateChange(propertyData, true, true, message);
        }
        else if (ev is HappenEvent e)
        {
            switch (e.Title)
            {
                // On success, the success card check runs first and the growth uses
                // SurgerySuccessValue for both arguments, scaled. On failure, card 12 cancels the
                // penalty if held; otherwise the fail value is applied without the multiplier.
                case HappenEvent.Titles.MonokumasSurgery:
                    if (EventManager.Instance.EventResult == Msg.DraEventDrama.Types.Result.Success)
                    {
                        yield return checkReverseMagic();
                        var addValue = EventManager.Instance.CreateHappenPropertyData(HappenEvent.SurgerySuccessValue, HappenEvent.SurgerySuccessValue);
                        addValue.Multiply(mul);
                        yield return MonoSingleton<DRAUserData>.Instance.CharacterStateChange(addValue);
                    }
                    else if (EventManager.Instance.EventResult == Msg.DraEventDrama.Types.Result.Fail)
                    {
                        var addValue = EventManager.Instance.CreateHappenPropertyData(HappenEvent.SurgeryFailValue, 0);
                        if (AutoUseReverseMagicCard())
                        {
                            yield return StartCoroutine(DRAGameMaster.Instance.ShowAutoUsedCardMessage(DraIkuseiEnums.AutoUsedCardType.CARD_Kibou_Operation));
                        }
                        else
                        {
                            yield return MonoSingleton<DRAUserData>.Instance.CharacterStateChange(addValue, true, false, "");
                        }
                    }
                    break;
                // Only success grants anything. Choices 1, 2 and 3 give the big, middle and small
                // values; any other choice leaves an empty EventPropertyData.
                case HappenEvent.Titles.ThreeBoxes:
                    if (EventManager.Instance.EventResult == Msg.DraEventDrama.Types.Result.Success)
                    {
                        yield return checkReverseMagic();
                        var addValue = new EventPropertyData();
                        switch (EventManager.Instance.CurrentChoice)
                        {
                            case 1: // large box
                                addValue = EventManager.Instance.CreateHappenPropertyData(0, HappenEvent.ThreeBoxBigValue);
                                break;
                            case 2: // midium box
                                addValue = EventManager.Instance.CreateHappenPropertyData(0, HappenEvent.ThreeBoxMiddleValue);
                                break;
                            case 3: // small box
                                addValue = EventManager.Instance.CreateHappenPropertyData(0, HappenEvent.ThreeBoxSmallValue);
                                break;
                        }
                        addValue.Multiply(mul);

                        string message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_obtain_fragment");
                        string fragmentName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "kakera");
                        message = message.Replace("${kakera}", fragmentName);
                        yield return MonoSingleton<DRAUserData>.Instance.CharacterStateChange(addValue, true, true, message);
                    }
                    break;
                case HappenEvent.Titles.MonokumaThief:
                    int nowHeldMoney = DRACoinManager.Instance.GetDataByEnum<CoinType>(CoinType.Ikusei);
                    // Integer division takes a third, rounded down: 100 coins gives 33, and 2
                    // coins gives 0.
                    int desireSubtraction = nowHeldMoney / 3;
                    int multuplierForpositiveOrNegativeNumbers = -1;
                    var messageKey = "msg_hap_002";
                    // Holding card 12 consumes it, switches the message key and makes the same
                    // amount a gain instead of a loss.
                    if (AutoUseReverseMagicCard())
                    {
                        yield return StartCoroutine(DRAGameMaster.Instance.ShowAutoUsedCardMessage(DraIkuseiEnums.AutoUsedCardType.CARD_Kibou_Steal));
                        messageKey = "msg_javacoin";
                        multuplierForpositiveOrNegativeNumbers = 1;
                    }
                    var dialogParam = new YesNoDialogueOption
                    {
                        UseFullScreenButton = true,
                        yesNoWindowType = YesNoWindowType.Square,
                        UesSizeMockup = YesNoSzieType.X1000_Y360
                    };
                    var message_ = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, messageKey);
                    dialogParam.Message = message_.Replace("${coin}", desireSubtraction.ToString());
                    dialogParam.Message.TrimEnd('\n');
                    // The dialog is not awaited here; the coin change and UI refresh follow at
                    // once.
                    Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = dialogParam });
                    DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, desireSubtraction * multuplierForpositiveOrNegativeNumbers);
                    TalentPlanGame.Instance.UpdateAllUi();
                    break;
                case HappenEvent.Titles.MonodamBlacksmith:
                    var weaponEnum = DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON;
                    var armorEnum = DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR;
                    IkuseiEquipmentList.SimpleEquipment oriWeapon = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Weapon;
                    IkuseiEquipmentList.SimpleEquipment oriArmmor = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Armor;
                    int topRankWeapon = IkuseiEquipmenetDataManager.Instance.TopWeaponRank;
                    int topRankArmmor = IkuseiEquipmenetDataManager.Instance.TopArmorRank;
                    // A slot can change only when something is equipped (m_ID not -1) and it is
                    // not already at the top rank. Failure recomputes this against rank 1.
                    bool canChangeWeapon = (oriWeapon.m_ID != -1) && (oriWeapon.Rank != topRankWeapon);
                    bool canChangeArmor = (oriArmmor.m_ID != -1) && (oriArmmor.Rank != topRankArmmor);
                    if (EventManager.Instance.EventResult == Msg.DraEventDrama.Types.Result.Success)
                    {
                        yield return checkReverseMagic();
                        // SetParamChangeDialogueOption equips the higher-rank item while building
                        // the dialog, and the status UI refreshes after the dialog closes.
                        if (canChangeWeapon)
                        {
                            int nextRank = oriWeapon.Rank + 1; // 比目前武器裝備高一階
                            IkuseiEquipmentList.SimpleEquipment changeWeapon = IkuseiEquipmenetDataManager.Instance.GetEquipmenetByRank(weaponEnum, nextRank).GetSimpleEquipment();
                            var ModalParam = SetParamChangeDialogueOption(changeWeapon, "msg_rank_up_1");
                            Browser.ShowModal<bool>("YesNoDialogueModal", ModalParam);
                            yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
                            TalentPlanGame.Instance.UpdateCharacterStatus();
                        }
                        else
                        {
                            ModalOption ModalParam = new ModalOption();
                            YesNoDialogueOption _param = new YesNoDialogueOption();
                            _param.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_rank_up_2");
                            _param.yesNoWindowType = YesNoWindowType.Square;
                            _param.OnlyYes = true;
                            ModalParam.Param = _param;
                            Browser.ShowModal<bool>("YesNoDialogueModal", ModalParam);
                            yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
                        }

                        if (canChangeArmor)
                        {
                            int nextRank = oriArmmor.Rank + 1;
                            IkuseiEquipmentList.SimpleEquipment changeArmmor = IkuseiEquipmenetDataManager.Instance.GetEquipmenetByRank(armorEnum, nextRank).GetSimpleEquipment();
                            var ModalParam = SetParamChangeDialogueOption(changeArmmor, "msg_rank_up_3");
                            Browser.ShowModal<bool>("YesNoDialogueModal", ModalParam);
                            yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
                            TalentPlanGame.Instance.UpdateCharacterStatus();
                        }
                        else
                        {
                            ModalOption ModalParam = new ModalOption();
                            YesNoDialogueOption _param = new YesNoDialogueOption();
                            _param.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_rank_up_4");
                            _param.yesNoWindowType = YesNoWindowType.Square;
                            _param.OnlyYes = true;
                            ModalParam.Param = _param;
                            Browser.ShowModal<bool>("YesNoDialogueModal", ModalParam);
                            yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
                        }
                    }
                    else if (EventManager.Instance.EventResult == Msg.DraEventDrama.Types.Result.Fail)
                    {
                        // On failure, card 12 cancels the downgrade; without it, each equipped
                        // slot above rank 1 drops one rank.
                        if (AutoUseReverseMagicCard())
                        {
                            yield return StartCoroutine(DRAGameMaster.Instance.ShowAutoUsedCardMessage(DraIkuseiEnums.AutoUsedCardType.CARD_Kibou_Forging));
                        }
                        else
                        {
                            canChangeWeapon = (oriWeapon.m_ID != -1) && (oriWeapon.Rank != 1);
                            canChangeArmor = (oriArmmor.m_ID != -1) && (oriArmmor.Rank != 1);
                            if (canChangeWeapon)
                            {
                                int nextRank = oriWeapon.Rank - 1; // 比目前武器裝備低一階
                                IkuseiEquipmentList.SimpleEquipment changeWeapon = IkuseiEquipmenetDataManager.Instance.GetEquipmenetByRank(weaponEnum, nextRank).GetSimpleEquipment();
                                var ModalParam = SetParamChangeDialogueOption(changeWeapon, "msg_trap7_1");
                                Browser.ShowModal<bool>("YesNoDialogueModal", ModalParam);
                                yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
                                TalentPlanGame.Instance.UpdateCharacterStatus();
                            }
                            else
                            {
                                ModalOption ModalParam = new ModalOption();
                                YesNoDialogueOption _param = new YesNoDialogueOption();
                                _param.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_trap7_2");
                                _param.yesNoWindowType = YesNoWindowType.Square;
                                _param.OnlyYes = true;
                                ModalParam.Param = _param;
                                Browser.ShowModal<bool>("YesNoDialogueModal", ModalParam);
                                yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
                            }

                            if (canChangeArmor)
                            {
                                int nextRank = oriArmmor.Rank - 1;
                                IkuseiEquipmentList.SimpleEquipment changeArmmor = IkuseiEquipmenetDataManager.Instance.GetEquipmenetByRank(armorEnum, nextRank).GetSimpleEquipment();
                                var ModalParam = SetParamChangeDialogueOption(changeArmmor, "msg_trap7_3");
                                Browser.ShowModal<bool>("YesNoDialogueModal", ModalParam);
                                yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
                                TalentPlanGame.Instance.UpdateCharacterStatus();
                            }
                            else
                            {
                                ModalOption ModalParam = new ModalOption();
                                YesNoDialogueOption _param = new YesNoDialogueOption();
                                _param.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_trap7_4");
                                _param.yesNoWindowType = YesNoWindowType.Square;
                                _param.OnlyYes = true;
                                ModalParam.Param = _param;
                                Browser.ShowModal<bool>("YesNoDialogueModal", ModalParam);
                                yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
                            }
                        }
                    }
                    break;
                case HappenEvent.Titles.MonodamCopy:
                    var cardList = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag;
                    // Copies one random card already in the bag; Random.Range with ints excludes
                    // the upper bound, so the index runs from 0 to Count-1. An empty bag gives
                    // nothing.
                    if (cardList.Count > 0)
                    {
                        int beCopiedCardIndex = UnityEngine.Random.Range(0, cardList.Count);
                        IkuseiCardList.SimpleCard beCopiedCardData = cardList[beCopiedCardIndex];
                        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(beCopiedCardData);
                        AudioSystem.PlaySe("V3_SE_156");
                        dialogParam = new YesNoDialogueOption
                        {
                            UseFullScreenButton = true,
                            yesNoWindowType = YesNoWindowType.Square,
                            UesSizeMockup = YesNoSzieType.X1000_Y360
                        };
                        var cardKey = beCopiedCardData.m_ItemName;
                        var cardName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, cardKey);
                        var key = "msg_hap_004";
                        var message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, key);
                        dialogParam.Message = message.Replace("${card}", cardName);
                        dialogParam.Message.TrimEnd('\n');
                        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = dialogParam });
                        yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
                        yield return MonoSingleton<DRAUserData>.Instance.CheckCardbackpack();
                    }
                    break;
                case HappenEvent.Titles.MoneyDistributor:
                    // The amount comes from IkuseiData. The dialog and the card backpack check
                    // complete before the coins are added.
                    desireSubtraction = MonoSingleton<DRAUserData>.Instance.IkuseiData.GetNowHap005Money();
                    var msg005 = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_hap_006");
                    dialogParam = new YesNoDialogueOption { UseFullScreenButton = true, yesNoWindowType = YesNoWindowType.Square, UesSizeMockup = YesNoSzieType.X1000_Y360 };
                    dialogParam.Message = msg005.Replace("${coin}", desireSubtraction.ToString());
                    dialogParam.Message.TrimEnd('\n');
                    Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = dialogParam });
                    yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
                    yield return MonoSingleton<DRAUserData>.Instance.CheckCardbackpack();
                    DRACoinManager.Instance.AddDataByEnum(CoinType.Ikusei, desireSubtraction);
                    TalentPlanGame.Instance.UpdateAllUi();
                    break;
                case HappenEvent.Titles.MonotarouWhimsical:
                    // Only cards whose item name consists of ASCII letters, digits and underscores
                    // are kept as candidates.
                    Regex rgx = new Regex("^[a-zA-Z0-9_]*$");
                    List<IkuseiCardList.CardList> canGetCards = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListsByGetCardMethod(DraIkuseiEnums.GetCardMethod.IKUSEI_HAPPENEVENT);
                    canGetCards.RemoveAll((IkuseiCardList.CardList item) => !rgx.IsMatch(item.m_ItemName));
                    var randomIndex = UnityEngine.Random.Range(0, canGetCards.Count);
                    var selectCard = canGetCards[randomIndex].GetSimpleCard();
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(selectCard);
                    AudioSystem.PlaySe("V3_SE_156");
                    dialogParam = new YesNoDialogueOption
                    {
                        UseFullScreenButton = true,
                        yesNoWindowType = YesNoWindowType.Square,
                        UesSizeMockup = YesNoSzieType.X1000_Y360
                    };
                    var key007 = "msg_hap_007";
                    var message007 = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, key007);
                    var cardKey007 = selectCard.m_ItemName;
                    var cardName007 = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, cardKey007);
                    dialogParam.Message = message007.Replace("${card}", cardName007);
                    dialogParam.Message.TrimEnd('\n');
                    Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = dialogParam });
                    yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
                    yield return MonoSingleton<DRAUserData>.Instance.CheckCardbackpack();
                    break;
                case HappenEvent.Titles.MonofunnyLove:
                    IkuseiCardList.SimpleCard HappenFunnyLoveCard1 = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(39).GetSimpleCard();
                    IkuseiCardList.SimpleCard HappenFunnyLoveCard2 = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(20).GetSimpleCard();
                    // Range(0, 100) yields 0 to 99, so values 50 to 99 pick card 39 and 0 to 49
                    // pick card 20, half each.
                    IkuseiCardList.SimpleCard selectedHappenFunnyLoveCard = UnityEngine.Random.Range(0, 100) >= 50 ? HappenFunnyLoveCard1 : HappenFunnyLoveCard2;
                    MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(selectedHappenFunnyLoveCard);
                    dialogParam = new YesNoDialogueOption
                    {
                        UseFullScreenButton = true,
                        yesNoWindowType = YesNoWindowType.Square,
                        UesSizeMockup = YesNoSzieType.X1000_Y360
                    };
                    var cardKeyHFL = selectedHappenFunnyLoveCard.m_ItemName;
                    var cardNameHFL = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, cardKeyHFL);
                    var messageHFL = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_npc_find_card");
                    dialogParam.Message = messageHFL.Replace("${card}", cardNameHFL);
                    dialogParam.Message.TrimEnd('\n');
                    Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = dialogParam });
                    yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
                    yield return MonoSingleton<DRAUserData>.Instance.CheckCardbackpack();
                    break;
                case HappenEvent.Titles.MonokidRunaway:
                    // The first choice skips this stop's turn and happen events and ends
                    // DoStopMove early, then uses the card through DRAGameMaster.UseCard.
                    if (EventManager.Instance.CurrentChoice == 1)
                    {
                        isForceStopCoroutine = true;
                        SkipPlayTurnAndHappenEvent();

                        var dekichiCard = DraIkuseiEnums.Card.IKUSEI_CARD_Mokudekichi;
                        DRAGameMaster.Instance.UseCard((int)dekichiCard);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Builds the shop-style before-and-after dialog for an equipment change, and also equips the
    /// item and records it with type 16. Attack and defense are read before and after SetEquipment,
    /// so the dialog shows Atk for weapons and Def for armor.
    /// </summary>
    private ModalOption SetParamChangeDialogueOption(IkuseiEquipmentList.SimpleEquipment equipment, string messageKey)
    {
        ModalOption ModalParam = new ModalOption();
        ShopYesNoDialogueOption _param = new ShopYesNoDialogueOption();
        _param.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, messageKey);
        _param.yesNoWindowType = YesNoWindowType.Shop;
        _param.OnlyYes = true;
        _param.ItemName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiEquip, equipment.languageKey);
        DRAUserData.CharacterIkuseiData.IkuseiDefAtkValue oriStatus = MonoSingleton<DRAUserData>.Instance.IkuseiData.GetIkuseiDefAndAtk();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.SetEquipment(equipment);
        MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddGetTypeVellalixRecode(16, equipment.m_ID);
        DRAUserData.CharacterIkuseiData.IkuseiDefAtkValue newStatus = MonoSingleton<DRAUserData>.Instance.IkuseiData.GetIkuseiDefAndAtk();

        var equipType = equipment.EquipmentType;
        switch (equipType)
        {
            case DraIkuseiEnums.EquipmentType.Equipment_TYPE_WEAPON:
                var ori = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Weapon;
                _param.ChangeStatus = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_buy_atk");
                _param.OriStatusValue = oriStatus.Atk;
                _param.NewStatusValue = newStatus.Atk;
                break;
            case DraIkuseiEnums.EquipmentType.Equipment_TYPE_ARMOR:
                var ori_ = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Armor;
                _param.ChangeStatus = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_buy_def");
                _param.OriStatusValue = oriStatus.Def;
                _param.NewStatusValue = newStatus.Def;
                break;
        }
        ModalParam.Param = _param;
        return ModalParam;
    }

    /// <summary>
    /// Starts the stop sequence from a direct call; other paths start the same coroutine by its
    /// name.
    /// </summary>
    public void DoStop()
    {
        StartCoroutine(DoStopMove());
    }

    /// <summary>
    /// Runs everything after the piece settles on its stop Masu. It resets the move state, meets
    /// any NPC there, runs the Masu's block action, sends a defeated character back to the
    /// entrance, plays the turn and happen events, costs a game turn, animates the NPC reshuffle,
    /// and finally clears onMasuEvent.
    /// </summary>
    public IEnumerator DoStopMove()
    {
        // 這裡強制釋放ThrowDiceModal的GamePad鎖，其結果是可能會造成ThrowDiceModal的SGPC在打開的情況下，仍能正常被操作
        if (ThrowDiceModal.Instance != null && ThrowDiceModal.Instance.SGPC != null)
        {
            ThrowDiceModal.Instance.SGPC.ClearAllEvent();
        }

        // Restores normal speed in case the fast-move option raised it.
        Time.timeScale = 1;

        // won't head to different block event
        onMasuEvent = true;

        // The map BGM is switched back in, and the sequence waits for its asset to finish loading.
        DRAGameMaster.Instance.SwitchBgmByMapName();
        //音樂切換需要一段I/O讀取時間
        yield return new WaitUntil(() => !AudioSystem.IsLoadingBgmAssetBound);

        AnimationManager.DoIdle();

        // The move record is cleared and canMoveAmount set to 0. This is what allows the
        // SetToMasuPosition call in the death branch to take effect.
        characterFootPrint.ClearAllFootPrints();
        turnMoveLogList = new Stack<moveLog>();

        DRAGameMaster.Instance.canMoveAmount = 0;

        // Camera following is disabled and the camera locked while the stop plays out.
        if (DRAGameMaster.Instance.mainGameCameraStateMachine.currentxploreCameraController != null)
        {
            // 鏡頭跟隨進入停用狀態
            DRAGameMaster.Instance.mainGameCameraStateMachine.currentxploreCameraController.FollowMode = false;
            DRAGameMaster.Instance.LockCameraMove();
        }
        DRAGameMaster.Instance.mainGameCameraStateMachine.ThrowDiceMoveing = false;

        if (OffScreenArrowMarker.Instance)
            OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);

        // Meeting an NPC keeps isCharacterMoveing true so the main UI stays hidden during
        // MatchNpc, then waits for onNPCMatching to clear.
        if (currentStopMasu.GetNPCData() != null)
        {
            isMatchNpc = true;
            DRAGameMaster.Instance.isCharacterMoveing = true; // keep main ui hide
            yield return MatchNpc(currentStopMasu.GetNPCData());
            DRAGameMaster.Instance.isCharacterMoveing = false;
            yield return new WaitUntil(() => onNPCMatching == false);
        }

        currentStopMasu.doCheckBlockBehaviorInfo();

        currentStopMasu.doCheckBloackMasuSe();

        // Direction hint caches are emptied before the block action, so the next move is computed
        // from the new position.
        CharacterMoveDirectionHint.Instance.masuCacheCaculateData.Clear();
        CharacterMoveDirectionHint.Instance.masuCacheDic.Clear();
        CharacterMoveDirectionHint.Instance.masuCacheDic = new Dictionary<int, Dictionary<int, List<KeyValuePair<int, int[]>>>>();
        yield return currentStopMasu.BlockAction();

        // HP already at 0 after the block action returns the camera to normal state and locks it.
        if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CurrentHp == 0)
        {
            DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeToNormalState();
            DRAGameMaster.Instance.LockCameraMove();
        }
        // 這裡會判定PageTop的index，目前掛載的Modal是否為0，
        yield return new WaitUntil(() => Browser.Instance.PageTop.transform.childCount == 0);

        // Movement flags are cleared only after every page modal has closed.
        autoMoving = false;
        isMoving = false;
        isCrossBridge = false;

        if (TalentPlanGame.Instance != null)
        {
            TalentPlanGame.Instance.UpdateMoveAmount(DRAGameMaster.Instance.canMoveAmount, false);
        }

        //UI HP 歸0，當玩家死亡
        bool isDead = false;
        // On defeat, the screen fades out and the piece is placed on the first Start_1 Masu on the
        // main map, or on the first Masu whose type name contains Entrance elsewhere. First throws
        // if the map has neither. It then reloads BGM, fades in, shows the defeat dialog and
        // restores HP.
        if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CurrentHp == 0)
        {
            isDead = true;

            // 暗轉並回起始點
            yield return RSG.PromiseEx.AsCoroutine(Browser.FadeOut(0.5f));
            var masuesInMap = MasuSelecter.Instance.GetAllMasuList();
            var entrences = masuesInMap.Where(item => item != null && item.masuType == MasuType.Start_1).ToList();
            if (DRAGameMaster.Instance.mapLoader.CurrentMapName == MapName.MainMap)
            {
                DRAGameMaster.Instance.Player.SetToMasuPosition(entrences.First());
            }
            else
            {
                var entrences2 = masuesInMap.Where(item => item != null && item.masuType.ToString().Contains("Entrance")).ToList();
                DRAGameMaster.Instance.Player.SetToMasuPosition(entrences2.First());
            }
            DRAGameMaster.Instance.SwitchBgmByMapName();
            yield return new WaitUntil(() => !AudioSystem.IsLoadingBgmAssetBound);

            DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeToNormalState();
            yield return RSG.PromiseEx.AsCoroutine(Browser.FadeIn(1.5f));
            // Any open yes/no dialog must close before the defeat message uses the same modal.
            yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
            YesNoDialogueOption tempDialogueOption = new YesNoDialogueOption();
            tempDialogueOption.yesNoWindowType = YesNoWindowType.Rectangle;
            tempDialogueOption.UseFullScreenButton = true;
            tempDialogueOption.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_battle_defeat");
            yield return RSG.PromiseEx.AsCoroutine(Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = tempDialogueOption }));

            DRAGameMaster.Instance.mainGameCameraStateMachine.SetNormalCameraDampTime(20);
            DRAGameMaster.Instance.DoResetCameraPosition();
            DRAGameMaster.Instance.UnlockCameraMove();
            MonoSingleton<DRAUserData>.Instance.IkuseiData.ResetCurrentHp();
        }

        // Events wait until a running tutorial has finished.
        yield return new WaitUntil(() => !DRAGameMaster.Instance.isShowingTutorial);

        if (!isSkipPlayTurnAndHappenEvent)
        {
            yield return PlayTurnEvent();
            if (!isSleepByTrap)
                yield return PlayHappenEvent();
        }
        else
        {
            isSkipPlayTurnAndHappenEvent = false;
        }

        // The force-stop flag is consumed here, and the sequence ends before the turn is charged.
        if (isForceStopCoroutine)
        {
            isForceStopCoroutine = false;
            yield break;
        }

        // Both branches cost a turn and check the fish message. Defeat also plays a sound and
        // passes true; otherwise the second argument is false while sleeping from a trap.
        if (isDead)
        {
            DRAGameMaster.Instance.CostGameTurn();
            yield return CheckShowFishRotMessage();

            AudioSystem.PlaySe("V3_SE_161");
            TalentPlanGame.Instance.UpdateTurnInfo(true, true);
        }
        else
        {
            DRAGameMaster.Instance.CostGameTurn();
            yield return CheckShowFishRotMessage();
            TalentPlanGame.Instance.UpdateTurnInfo(true, !isSleepByTrap);
        }

        yield return DoMoveNpcAnimation();
        yield return CheckShowSleepTrapMessage();

        // turn done
        onMasuEvent = false;
    }

    /// <summary>
    /// Animates the reshuffle saved in oriNpcData_. The met NPC steps back, the old NPCs walk off
    /// and fade, the player is recentered, and the NPCs now active fade in. The snapshot is reset
    /// at the end. A null oriNpcList makes DoNpcLeave gather and destroy all active NPCs.
    /// </summary>
    public IEnumerator DoMoveNpcAnimation()
    {
        if (isMatchNpc && oriNpcData_.npcCharacter != null)
        {
            yield return ResetNpcPosition(oriNpcData_.npcCharacter);
        }

        Debug.Log("leave npc");
        yield return DoNpcLeave(oriNpcData_.oriNpcList);

        // The camera damp is raised to 20 during the 0.5 second recenter and dropped to 0
        // afterwards.
        if (isMatchNpc)
        {
            DRAGameMaster.Instance.mainGameCameraStateMachine.SetNormalCameraDampTime(20);
            ResetPlayerPosition();
            yield return new WaitForSeconds(0.5f);
            DRAGameMaster.Instance.mainGameCameraStateMachine.SetNormalCameraDampTime(0);
        }

        Debug.Log("show npc");
        yield return DoShowNpc();
        oriNpcData_.npcCharacter = null;
        oriNpcData_.oriNpcList = new List<DraPlayer>();
        isMatchNpc = false;
    }

    /// <summary>
    /// Captures the currently active NPCs, with null entries removed, then moves NPCs to random
    /// Masu through the direction hint, using the spawn amount and dicePower. The returned snapshot
    /// is what DoMoveNpcAnimation animates from.
    /// </summary>
    public OriNpcData MoveNpcPositionData(bool matchNpc, int dicePower = 1)
    {
        List<DraPlayer> oriNpcList = null;
        DraPlayer npcCharacter = null;

        oriNpcList = DRAGameMaster.Instance.mapLoader.CopyNowActiveNpc();
        oriNpcList.RemoveAll(i => i == null);

        // The met NPC is the active one whose character SpriteId string equals the stop Masu NPC's
        // m_Id as a string. It stays null when matchNpc is false or nothing matches.
        if (matchNpc && currentStopMasu.GetNPCData() != null)
        {
            string currentNpcIdString = currentStopMasu.GetNPCData().m_Id.ToString();
            var matchList = oriNpcList.Where(i => DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(i.GetCharacterId()).SpriteId == currentNpcIdString);
            if (matchList.Count() > 0)
            {
                npcCharacter = matchList.First();
            }
        }

        moveDirectionHint.MoveNPCToRandomMasu(DRAGameMaster.Instance.PlayerNpcSpawnAmount, dicePower);
        TalentPlanGame.Instance.ResetOperationsUi();
        moveDirectionHint.RemoveAllHint();

        return new OriNpcData()
        {
            oriNpcList = oriNpcList,
            npcCharacter = npcCharacter
        };
    }

    /// <summary>
    /// Runs only while trapped and with turns remaining; with 0 turns left the flag stays set. It
    /// waits for both the promise and the modal to finish before the sleep action, then clears the
    /// flag.
    /// </summary>
    private IEnumerator CheckShowSleepTrapMessage()
    {
        if (isSleepByTrap && DRAGameMaster.Instance.RemainTurn > 0)
        {
            var tempDialogueOption = new YesNoDialogueOption
            {
                UseFullScreenButton = true,
                yesNoWindowType = YesNoWindowType.Square,
                UesSizeMockup = YesNoSzieType.X1000_Y360 //  (w, h) = (1000, 360)
            };
            var message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_trap8");
            var name = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.Name);
            var fullMessage = message.Replace("${chara}", name);
            tempDialogueOption.Message = fullMessage;
            bool doWait = true;
            Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = tempDialogueOption }).Done(res => doWait = false);
            yield return new WaitUntil(() => !doWait && !Browser.ExistModal("YesNoDialogueModal"));

            yield return TalentPlanGame.Instance.SleepActionForTrap();
            isSleepByTrap = false;
        }
    }

    /// <summary>
    /// Shows the fish message only when DRAGameMaster asks for it, then always waits one frame.
    /// </summary>
    private IEnumerator CheckShowFishRotMessage()
    {
        if (DRAGameMaster.Instance.IsShowFishRotMessage)
        {
            yield return DRAGameMaster.Instance.ShowFishRotMessage();
        }

        yield return null;
    }

    /// <summary>
    /// Moves the met NPC 0.3 units along +x over 0.5 seconds, which undoes the -0.3 shift from
    /// SplitPlayerAndNpc, then idles it.
    /// </summary>
    private IEnumerator ResetNpcPosition(DraPlayer matchNpc)
    {
        if (matchNpc == null)
            yield break;

        float x = 0.3f;
        float t = 0.5f;

        matchNpc.gameObject.transform.DOMoveX(matchNpc.gameObject.transform.position.x + x, t);
        matchNpc.AnimationManager.DoMove(GoDirection.Left);

        yield return new WaitForSeconds(t);

        matchNpc.AnimationManager.DoIdle();
    }

    /// <summary>
    /// Ignores calls while a meeting is already running.
    /// </summary>
    public void DoMatchNpc(IkuseiNPCList.NPCList matchNpc)
    {
        if (onNPCMatching)
            return;

        StartCoroutine(MatchNpc(matchNpc));
    }

    /// <summary>
    /// The meeting: split animation, a gift card from the NPC data, a status modal showing current
    /// properties plus the NPC's growth, NPC and event logs, a possible challenge card, and the
    /// backpack check. onNPCMatching covers everything after the split animation.
    /// </summary>
    public IEnumerator MatchNpc(IkuseiNPCList.NPCList matchNpc)
    {
        var NPC = GetMatchedNPC(matchNpc);

        yield return SplitPlayerAndNpc(NPC);

        onNPCMatching = true;

        bool doWait = false;

        var _npc = DataConvertBase<CharacterDataManager>.Instance.GetCharacterBySpriteId(matchNpc.m_Id.ToString());

        var npcName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, _npc.Name);

        IkuseiCardList.CardList npcGiftCard = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(matchNpc.GiveCard);
        Debug.Log($"NPC Id:{matchNpc.m_Id} NPC Gift Id:{matchNpc.GiveCard}　ID:{npcGiftCard.m_ID} カードを取る:{npcGiftCard.m_ItemName}");
        // The gift card is added to the bag before any dialog appears.
        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(npcGiftCard.GetSimpleCard());
        AudioSystem.PlaySe("V3_SE_156");

        StatusChangeData data = new StatusChangeData();

        data.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_npc_find");
        data.Message = data.Message.Replace("${npc}", npcName) + "\n";
        var cardMsg = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_npc_find_card");
        cardMsg = cardMsg.Replace("${card}", DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard, npcGiftCard.m_ItemName));
        data.Message += cardMsg;

        // The displayed new properties are the full properties without equipment plus the NPC's
        // GrowProperty, capped at the wakuwaku maximum.
        var oriProperty = new CharacterPropertyBase.CharacterBaseProperty();
        oriProperty.Set(MonoSingleton<DRAUserData>.Instance.IkuseiData.GetFullPropertyWithoutEquipment());
        oriProperty.Add(matchNpc.GrowProperty);
        data.NewProperty.Set(oriProperty);
        data.NewProperty.CheckLimit(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterWakuwakuEffect.MaxProperty);

        // The WaitUntil on doWait is what holds the coroutine until the modal's Then callback
        // runs.
        doWait = true;
        yield return Browser.ShowModal("CharacterStatusChangeModal", new ModalOption { Param = data }).Then((res) =>
        {
            doWait = false;
            return;
        });
        yield return new WaitUntil(() => doWait == false);

        MonoSingleton<DRAUserData>.Instance.IkuseiData.NpcLog.SetNpc(matchNpc);
        MonoSingleton<DRAUserData>.Instance.IkuseiData.EventLog.AddEvent(new IkuseiEventData.EventLog(matchNpc.GrowProperty));

        // Reading getChallengeCardThisTime rolls and updates its counters, so each read is a
        // separate roll.
        if (getChallengeCardThisTime)
        {
            IkuseiCardList.CardList challengeCard = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(42);

            yield return PlayGetChallengeCardPerformance(matchNpc, NPC);
            MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(challengeCard.GetSimpleCard());
            AudioSystem.PlaySe("V3_SE_156");
        }

        yield return MonoSingleton<DRAUserData>.Instance.CheckCardbackpack();

        onNPCMatching = false;
    }

    /// <summary>
    /// Returns the active NPC standing on the same Masu uId as the player, or null when none is
    /// there.
    /// </summary>
    private DraPlayer GetMatchedNPC(IkuseiNPCList.NPCList matchNpc)
    {
        foreach (var nowActiveNpcInfo in DRAGameMaster.Instance.mapLoader.GetNowActiveNpcList())
        {
            if (currentStopMasu.uId == nowActiveNpcInfo.currentMasu.uId)
            {
                return nowActiveNpcInfo.npc;
            }
        }

        return null;
    }

    /// <summary>
    /// The player moves 0.3 units along +x and the NPC 0.3 along -x over 0.5 seconds, they both
    /// play the happy animation for 1 second, then both idle. It does nothing for a null NPC.
    /// </summary>
    private IEnumerator SplitPlayerAndNpc(DraPlayer matchNpc)
    {
        if (matchNpc == null)
            yield break;

        float x = 0.3f;
        float t = 0.5f;

        transform.DOMoveX(transform.position.x + x, t);        
        matchNpc.gameObject.transform.DOMoveX(matchNpc.gameObject.transform.position.x - x, t);
        AnimationManager.DoMove(GoDirection.Left);
        matchNpc.AnimationManager.DoMove(GoDirection.Right);

        yield return new WaitForSeconds(t);

        AnimationManager.DoHappy();
        matchNpc.AnimationManager.DoHappy();

        yield return new WaitForSeconds(1f);

        AnimationManager.DoIdle();
        matchNpc.AnimationManager.DoIdle();
    }

    // remove oldNpc

    public IEnumerator DoNpcLeave(List<DraPlayer> leaveNpcList = null)
    {
        // Each NPC walks 0.3 units along -z over 1.25 seconds while its materials fade to 0 over 1
        // second. Only a list gathered here, because none was passed, is destroyed afterwards; a
        // passed list is left in place.
        float time = 1.25f;

        bool isTemporaryList = (leaveNpcList == null);
        if (isTemporaryList)
        {
            // 拿出來的是暫時資料，代表是刻意要將場上生成出來的NPC刪除
            leaveNpcList = DRAGameMaster.Instance.mapLoader.GetNowActiveNpcList().Select(i => i.npc).ToList();
        }

        foreach (var npc in leaveNpcList)
        {
            npc.AnimationManager.DoMove(GoDirection.Up);
            npc.gameObject.transform.DOMoveZ(npc.gameObject.transform.position.z - 0.3f, time).
                OnComplete(() =>
                {
                    npc.AnimationManager.DoIdle();
                });
            foreach (Material material in npc.characterObj.GetComponent<MeshRenderer>().materials)
            {
                material.DOFade(0f, 1f);
            }
        }

        yield return new WaitForSeconds(time);

        // 如果真的是要將場上生成出來的NPC刪除再執行…
        if (isTemporaryList)
        {
            foreach (var npc in leaveNpcList)
            {
                Destroy(npc.gameObject);
            }
        }
    }

    /// <summary>
    /// Each active NPC is enabled and placed 0.3 units along -z from its Masu, then walks onto it
    /// over 1.25 seconds while its materials fade in over 1 second.
    /// </summary>
    public IEnumerator DoShowNpc()
    {
        float time = 1.25f;
        foreach (var npc in DRAGameMaster.Instance.mapLoader.GetNowActiveNpcList())
        {
            npc.npc.gameObject.SetActive(true);
            npc.npc.AnimationManager.DoMove(GoDirection.Down);
            npc.npc.gameObject.transform.position = npc.currentMasu.GetPosition() - Vector3.forward * 0.3f;
            npc.npc.gameObject.transform.DOMoveZ(npc.currentMasu.GetPosition().z, time)
                .OnComplete(() =>
                {
                    npc.npc.AnimationManager.DoIdle();
                });
            foreach (Material material in npc.npc.characterObj.GetComponent<MeshRenderer>().materials)
            {
                material.DOFade(1f, 1f);
            }
        }

        yield return new WaitForSeconds(time);
    }

    private void ResetPlayerPosition()
    {
        // Exact float comparison: the player recenters only when its x differs from the stop
        // Masu's x, tweening over 0.5 seconds with a walking animation.
        if (currentStopMasu.GetPosition().x == transform.position.x)
            return;

        float time = 0.5f;

        StartCoroutine(ResetPlayerPositionAnimation(time));
        transform.DOMoveX(currentStopMasu.GetPosition().x, time);
    }

    private IEnumerator ResetPlayerPositionAnimation(float movingTime)
    {
        AnimationManager.DoMove(GoDirection.Right);
        yield return new WaitForSeconds(movingTime);
        AnimationManager.DoIdle();
    }

    /// <summary>
    /// A property with side effects: each read rolls once. It always returns false after a success
    /// or off the main map. For example, a rate of 20 succeeds when Range(1, 101), which gives 1 to
    /// 100, is 20 or less; success resets metNpcCount, and failure increments it.
    /// </summary>
    private bool getChallengeCardThisTime
    {
        get
        {
            if (isGotChallengeCardState || DRAGameMaster.Instance.mapLoader.CurrentMapName != MapName.MainMap)
                return false;

            int rate = ChallengeEventDataManager.Instance.GetRateByNpcCount(metNpcCount);
            bool _success = UnityEngine.Random.Range(1, 101) <= rate;

            if (debugChallenge)
            {
                _success = true;
                debugChallenge = false;
            }

            if (_success)
            {
                isGotChallengeCardState = true;
                metNpcCount = 0;
                return true;
            }
            else
            {
                metNpcCount++;
                return false;
            }
        }
    }

    /// <summary>
    /// Plays the challenge card scene: a power effect added once, the NPC stepping closer, the
    /// challenge letter modal, a camera trip to the challenge Masu, fades, and the card text. It
    /// waits on the modal's EndText and EndEvent flags and closes it at the end. It does nothing
    /// for a null NPC.
    /// </summary>
    private IEnumerator PlayGetChallengeCardPerformance(IkuseiNPCList.NPCList matchNpc, DraPlayer NPC)
    {
        if (NPC == null)
        {
            yield break;
        }

        if (!NPC.CheckHasEffect("CharaPower"))
        {
            NPC.AddEffect(EffectSpawnManager.Instance.SpawnInNormalEffect("CharaPower", Vector3.zero, NPC.CharacterEffectContainer, true));
        }

        AudioSystem.PlaySe("DRA_SE_039");
        DRAGameMaster.Instance.mainGameCameraStateMachine.SetNormalCameraDampTime(0);

        yield return new WaitForSeconds(1f);
        yield return DoPlayerAndNpcClose(NPC);

        Browser.ShowModal<bool>($"ChallengeLetterModal?Name={matchNpc.Name}");
        ChallengeLetterModal modal = FindObjectOfType<ChallengeLetterModal>();
        yield return new WaitUntil(() => modal.EndText);
        yield return DoSetChallengeNPCAndMoveCamera(matchNpc, NPC);

        Browser.ShowModal("SimpleFadeModal?SimpleFadeType=3&Duration=0.5");
        yield return new WaitForSeconds(0.5f);
        DRAGameMaster.Instance.DoResetCameraPosition();
        FindObjectOfType<SimpleFadeModal>().CloseModal();

        bool finishFade = false;
        Browser.ShowModal<int>("SimpleFadeModal?SimpleFadeType=2&Duration=1.5").Then(res =>
        {
            finishFade = true;
        });

        yield return new WaitUntil(() => finishFade);
        modal.ShowGetChallengeCardText();
        yield return new WaitUntil(() => modal.EndEvent);
        modal.DoClose();
    }

    private IEnumerator DoPlayerAndNpcClose(DraPlayer NPC)
    {
        NPC.AnimationManager.DoMove(GoDirection.Left);

        float x = -0.2f;
        float t = 1f;

        // x is -0.2, so subtracting it moves the NPC 0.2 units along +x over 1 second.
        NPC.gameObject.transform.DOMoveX(NPC.gameObject.transform.position.x - x, t);
        yield return new WaitForSeconds(t);

        AnimationManager.DoIdle();
        NPC.AnimationManager.DoIdle();
    }

    /// <summary>
    /// Under a fade, hides the met NPC, creates the challenge-card NPC by id and clears the power
    /// effect. It then lifts the camera follow target 6 units above the first Masu whose lowercased
    /// name contains npcchallenge. The fade-in callback recenters the player, and the target then
    /// lowers over 1.5 seconds until its local y reaches 0.
    /// </summary>
    private IEnumerator DoSetChallengeNPCAndMoveCamera(IkuseiNPCList.NPCList matchNpc, DraPlayer NPC)
    {
        Browser.ShowModal<int>("SimpleFadeModal?SimpleFadeType=3&Duration=1.5");
        yield return new WaitForSeconds(0.5f);

        DRAGameMaster.Instance.mainGameCameraStateMachine.SetNormalCameraDampTime(20);
        NPC.needSaveNpc = false;

        DRAGameMaster.Instance.mapLoader.CreateChallengeCardNPC(matchNpc.m_Id);
        NPC.gameObject.SetActive(false);
        NPC.ClearTargetEffect("CharaPower");

        float height = 6f;
        var punishMasu = MasuSelecter.Instance.GetAllMasuList().Find(x => x.gameObject.name.ToLower().Contains("npcchallenge"));
        DRAGameMaster.Instance.mainGameCameraStateMachine.followTarget.SetParent(punishMasu.transform);
        DRAGameMaster.Instance.mainGameCameraStateMachine.followTarget.localPosition = Vector3.up * height;

        FindObjectOfType<SimpleFadeModal>().CloseModal();

        bool finishFade = false;
        Browser.ShowModal<int>("SimpleFadeModal?SimpleFadeType=2&Duration=1.5").Then(res =>
        {
            ResetPlayerPosition();
            finishFade = true;
        });

        yield return new WaitUntil(() => finishFade);

        float t = 1.5f;
        DRAGameMaster.Instance.mainGameCameraStateMachine.followTarget.DOLocalMoveY(0, t);
        yield return new WaitUntil(() => DRAGameMaster.Instance.mainGameCameraStateMachine.followTarget.localPosition.y <= 0);
        yield return new WaitForSeconds(0.1f);
    }

    public void DoBackLastMasu()
    {

    }

    /// <summary>
    /// Rewinds the whole turn to the first footprint Masu with the full dice roll. Zeroing
    /// canMoveAmount first lets SetToMasuPosition take effect; the amount is then set back to
    /// lastThrowDiceNumber. Directions are recomputed in relateAlgorithm once the hint calculation
    /// is done.
    /// </summary>
    public void DoBackToLastStopMasu()
    {
        DRAGameMaster.Instance.mainGameCameraStateMachine.currentxploreCameraController.FollowMode = false;

        if (TalentPlanGame.Instance != null)
        {
            TalentPlanGame.Instance.UpdateMoveAmount(DRAGameMaster.Instance.canMoveAmount, true);
        }

        DRAGameMaster.Instance.mainGameCameraStateMachine.SetNormalCameraDampTime(0);

        Browser.ShowModal("SimpleFadeModal?SimpleFadeType=2&Duration=1");
        autoMoving = false;
        isMoving = false;
        isCrossBridge = false;

        if (OffScreenArrowMarker.Instance)
            OffScreenArrowMarker.Instance.ShowEnable(!isMoving);

        AnimationManager.DoIdle();

        DRAGameMaster.Instance.cameraStep = 0;
        DRAGameMaster.Instance.canMoveAmount = 0;

        SetToMasuPosition(characterFootPrint.GetFirstMasu());
        DRAGameMaster.Instance.canMoveAmount = DRAGameMaster.Instance.lastThrowDiceNumber;
        characterFootPrint.ClearAllFootPrints();

        turnMoveLogList = new Stack<moveLog>();

        if (ThrowDiceModal.Instance)
            ThrowDiceModal.Instance.UpdateMoveAmount(DRAGameMaster.Instance.canMoveAmount);

        // Starts the next-Masu recalculation that relateAlgorithm waits for.
        moveDirectionHint.ReCalcuateNextMoveableMasu();

        // 去重算方向
        StartCoroutine(relateAlgorithm());
    }

    private IEnumerator relateAlgorithm()
    {
        // Waits for the hint calculation, then shows directions and clears the D-pad logs, the
        // auto path and the camera offset. On an entrance Masu off the main map, the entrance
        // button is shown.
        yield return new WaitUntil(() => moveDirectionHint.isOnCalculating == false);
        DRAGameMaster.Instance.Player.moveDirectionHint.CheckNewStopMasuAndShowDirection();

        // 清空紀錄
        if (ThrowDiceModal.Instance)
        {
            ThrowDiceModal.Instance.dPadMovedMasuLog = new List<CharacterMoveDirectionHint.moveableMasuInfo>();
            ThrowDiceModal.Instance.dPadMoveMasuStack = new Stack<CharacterMoveDirectionHint.moveableMasuInfo>();
            ThrowDiceModal.Instance.dPadLastMasu = null;
            ThrowDiceModal.Instance.SetSelectingMasuEvent();
        }

        moveDirectionHint.EnableShowDirections(true);

        AutoMovePath = new List<CharacterMoveDirectionHint.moveableMasuInfo>();
        DRAGameMaster.Instance.DoResetCameraPosition();

        CharacterMoveDirectionHint.Instance.EnableShowDirections(true);

        if (currentStopMasu.masuType.ToString().Contains("Entrance") && DRAGameMaster.Instance.mapLoader.CurrentMapName != MapName.MainMap && ThrowDiceModal.Instance)
        {
            ThrowDiceModal.Instance.PassingEntranceButtonController.ShowButton();
        }
    }

    /// <summary>
    /// 角色跳起
    /// </summary>
    /// <returns></returns>
    public IEnumerator DoCharacterJump()
    {
        // Hides the shop trigger and the operations UI and detaches the camera follower, then
        // tweens local y up 5 units over 1 second with OutQuart. The follower stays detached and
        // the shop trigger off until DoCharacterLanding.
        DRAGameMaster.Instance.mainGameCameraStateMachine.canShowShopTrigger = false;

        TalentPlanGame.Instance.HideOperations();


        yield return new WaitForSeconds(0.35f);

        DRAGameMaster.Instance.ExitCameraMoveMode();
        DRAGameMaster.Instance.RemoveCameraFollowerFromCharacter();

        yield return new WaitForSeconds(0.25f);

        bool isPlaying = true;

        float oriY = SelfTransfrom.localPosition.y;
        float expectTime = 1f;
        float expectY = oriY + 5f;

        transform.DOLocalMoveY(expectY, expectTime).SetEase(Ease.OutQuart).OnComplete(() =>
                                                                                     {
                                                                                         isPlaying = false;
                                                                                     });

        yield return new WaitUntil(() => isPlaying == false);
    }

    /// <summary>
    /// 角色落下
    /// </summary>
    /// <returns></returns>
    public IEnumerator DoCharacterLanding()
    {
        // Starts 5 units above the current local y through a zero-length tween, then falls back
        // over 1 second with OutCirc. With local y 0 it appears at 5 and lands at 0, then rebinds
        // the camera follower and re-enables the shop trigger.
        DRAGameMaster.Instance.RemoveCameraFollowerFromCharacter();

        bool isPlaying = true;

        float oriY = SelfTransfrom.localPosition.y;

        float expectY = oriY + 5f;
        transform.DOLocalMoveY(expectY, 0f);

        float expectTime = 1f;
        float expectY2 = oriY;
        transform.DOLocalMoveY(expectY2, expectTime).SetEase(Ease.OutCirc).OnComplete(() =>
                                                                                      {
                                                                                          isPlaying = false;
                                                                                      });

        yield return new WaitUntil(() => isPlaying == false);

        DRAGameMaster.Instance.BindCameraFollowerToCharacter();
        DRAGameMaster.Instance.mainGameCameraStateMachine.canShowShopTrigger = true;
    }

    public bool CheckIsCanAutoMove(Masu hitMasu)
    {
        // AutoMovePath takes whatever the hint returns, including null, and null makes this return
        // false.
        AutoMovePath = moveDirectionHint.GetTargetAutoMovePath(hitMasu);

        if (AutoMovePath != null)
        {
            CheckIsCrossBridge();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Compares each entry's island id with the first entry's id; ids 2, 2, 3 set isCrossBridge. It
    /// only ever sets the flag to true.
    /// </summary>
    private void CheckIsCrossBridge()
    {
        int lastIslandId = -1;

        foreach (var moveablemasuinfo in AutoMovePath)
        {
            if (lastIslandId == -1)
            {
                lastIslandId = moveablemasuinfo.masu.GetIslandID();
                continue;
            }

            if (lastIslandId != moveablemasuinfo.masu.GetIslandID())
            {
                isCrossBridge = true;
                return;
            }
        }
    }

    public void caculateGoDirectionAndStartMoveAction(Masu hitMasu)
    {
        // Ignored while moving or with no moves left.
        if (isMoving || DRAGameMaster.Instance.canMoveAmount < 1)
            return;

        // The x axis is checked before z: a clicked Masu with smaller x gives Right, larger x
        // gives Left, then smaller z gives Up and larger z gives Down. From (3,0,0) to (1,0,0) the
        // result is Right. The same x and z starts nothing.
        if (currentStopMasu.GetPosition().x > hitMasu.GetPosition().x)
        {
            currentGoDirection = GoDirection.Right;
            AutoMovingWithDirection(currentStopMasu, currentGoDirection);
            return;
        }
        else if (currentStopMasu.GetPosition().x < hitMasu.GetPosition().x)
        {
            currentGoDirection = GoDirection.Left;
            AutoMovingWithDirection(currentStopMasu, currentGoDirection);
            return;
        }
        else if (currentStopMasu.GetPosition().z > hitMasu.GetPosition().z)
        {
            currentGoDirection = GoDirection.Up;
            AutoMovingWithDirection(currentStopMasu, currentGoDirection);
            return;
        }
        else if (currentStopMasu.GetPosition().z < hitMasu.GetPosition().z)
        {
            currentGoDirection = GoDirection.Down;
            AutoMovingWithDirection(currentStopMasu, currentGoDirection);
            return;
        }
    }

    public void AutoMovingWithDirection(Masu targetMasu, GoDirection durection)
    {
        // Each direction passes its forward neighbor plus the two perpendicular neighbors with
        // their directions, used as turning options.
        switch (durection)
        {
            case GoDirection.Up:
                AutoSelectNextGoRoadPath(targetMasu.upPath, targetMasu.leftPath,
                    GoDirection.Left, targetMasu.rightPath, GoDirection.Right);
                break;
            case GoDirection.Down:
                AutoSelectNextGoRoadPath(targetMasu.downPath, targetMasu.leftPath,
                    GoDirection.Left, targetMasu.rightPath, GoDirection.Right);
                break;
            case GoDirection.Left:
                AutoSelectNextGoRoadPath(targetMasu.leftPath, targetMasu.upPath,
                    GoDirection.Up, targetMasu.downPath, GoDirection.Down);
                break;
            case GoDirection.Right:
                AutoSelectNextGoRoadPath(targetMasu.rightPath, targetMasu.upPath,
                    GoDirection.Up, targetMasu.downPath, GoDirection.Down);
                break;
            default:
                break;
        }
    }

    public void AutoMovingWithReverseDirection(Masu targetMasu, GoDirection durection)
    {
        // Flips the direction and stores it in currentGoDirection before walking.
        switch (durection)
        {
            case GoDirection.Up:
                currentGoDirection = GoDirection.Down;
                break;
            case GoDirection.Down:
                currentGoDirection = GoDirection.Up;
                break;
            case GoDirection.Left:
                currentGoDirection = GoDirection.Right;
                break;
            case GoDirection.Right:
                currentGoDirection = GoDirection.Left;
                break;
        }
        AutoMovingWithDirection(targetMasu, currentGoDirection);
    }

    /// <summary>
    /// Keeps going straight when possible, and turns only when exactly one side neighbor exists.
    /// Both sides present is a branch, where the piece waits for input. No neighbor at all starts
    /// nothing.
    /// </summary>
    public void AutoSelectNextGoRoadPath(Masu currentGoDirectionNextMasu, Masu leftSideMasu, GoDirection leftSideDirection, Masu rightSideMasu, GoDirection rightSideDirection)
    {
        if (isMoving && autoMoving == false)
            return;

        if (currentGoDirectionNextMasu != null)
        {
            StartCoroutine(DoMoveToTargetPoint(currentGoDirectionNextMasu));
            return;
        }

        if (leftSideMasu != null && rightSideMasu != null)
        {

            return;
        }

        if (leftSideMasu != null)
        {
            currentGoDirection = leftSideDirection;
            StartCoroutine(DoMoveToTargetPoint(leftSideMasu));
            return;
        }

        if (rightSideMasu != null)
        {
            currentGoDirection = rightSideDirection;
            StartCoroutine(DoMoveToTargetPoint(rightSideMasu));
            return;
        }
    }

    public bool CheckHasEffect(string effectName)
    {
        if (CharacterEffect.Count == 0)
            return false;

        // Destroyed objects compare equal to null in Unity, so they are pruned before names are
        // matched by substring.
        CharacterEffect.RemoveAll(item => item == null);
        foreach (var effect in CharacterEffect)
        {
            if (effect.name.Contains(effectName))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Null effects are not added.
    /// </summary>
    public void AddEffect(GameObject effect)
    {
        if (effect != null)
            CharacterEffect.Add(effect);
    }

    /// <summary>
    /// Destroys every effect whose name contains the text. Destroy takes effect after the current
    /// frame, so the entries just destroyed are removed by a later prune, such as the one in
    /// CheckHasEffect.
    /// </summary>
    public void ClearTargetEffect(string effectName)
    {
        foreach (var effect in CharacterEffect)
        {
            if (effect.name.Contains(effectName))
            {
                Destroy(effect.gameObject);
            }
        }

        CharacterEffect.RemoveAll(item => item == null);
    }

    public void ClearEffect()
    {
        foreach (var effect in CharacterEffect)
        {
            Destroy(effect.gameObject);
        }

        CharacterEffect.RemoveAll(item => item == null);
    }

    /// <summary>
    /// The same sound and effect that introduce a happen event, held for 1 second.
    /// </summary>
    private IEnumerator playEventStartEffect()
    {
        AudioSystem.PlaySe("V3_SE_155");

        var effect = EffectSpawnManager.Instance.SpawnInNormalEffect("HappendEvent", DRAGameMaster.Instance.Player.transform.position + Vector3.up * 0.5f);
        Destroy(effect, 1f);
        yield return new WaitForSeconds(1f);
    }
    
    /// <summary>
    /// Only S or U card rarity qualifies. The turn number counts from 1: with 30 total turns, 30
    /// remaining gives turn 1 and 1 remaining gives turn 30. The debug setting skips both the turn
    /// check and the played check.
    /// </summary>
    private bool canPlaySrEvent(out SrEvent srEvent)
    {
        srEvent = null;
        var cardRarity = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.GetCardRarity();
        if ((cardRarity == DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_S ||
            cardRarity == DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_U))
        {
            int turn = GameMainParameter.Instance.GameTotalTurn - DRAGameMaster.Instance.RemainTurn + 1;
            if (GameSetting.DebugAlwaysHappenSrEvent || SrEvent.IsSrTurn(turn))
            {
                string id = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.SpriteId;
                if (GameSetting.DebugAlwaysHappenSrEvent || !EventManager.Instance.HasPlayedSrEvent(id))
                {
                    srEvent = EventManager.Instance.GetSrEvent(id);
                    return true;
                }
            }
        }
        
        return false;
    }
    
    /// <summary>
    /// Only U rarity, only on exactly UrEvent.Turn, and only when GetFriendEvents for this
    /// character returns none.
    /// </summary>
    private bool canPlayUrEvent(out UrEvent urEvent)
    {
        urEvent = null;
        var cardRarity = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.GetCardRarity();
        if (cardRarity == DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_U)
        {
            int turn = GameMainParameter.Instance.GameTotalTurn - DRAGameMaster.Instance.RemainTurn + 1;
            if (turn == UrEvent.Turn)
            {
                string id = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.SpriteId;
                if (EventManager.Instance.GetFriendEvents(id, true).Count == 0)
                {
                    urEvent = EventManager.Instance.GetUrEvent(id);
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Seasons are checked in order first, second, third, and the first unplayed one whose turn
    /// range includes this turn is returned.
    /// </summary>
    private bool canPlaySeasonEvent(out SeasonEvent seasonEvent)
    {
        seasonEvent = null;
        int turn = GameMainParameter.Instance.GameTotalTurn - DRAGameMaster.Instance.RemainTurn + 1;
        string characterSpriteId = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.SpriteId;
        if (SeasonEvent.IsFirstSeason(turn) && !EventManager.Instance.HasPlayedSeasonEvent(SeasonEvent.SubKinds.FirstSeason, characterSpriteId))
        {
            seasonEvent = EventManager.Instance.GetSeasonEvent(SeasonEvent.SubKinds.FirstSeason, characterSpriteId);
            return true;
        }
        if (SeasonEvent.IsSecondSeason(turn) && !EventManager.Instance.HasPlayedSeasonEvent(SeasonEvent.SubKinds.SecondSeason, characterSpriteId))
        {
            seasonEvent = EventManager.Instance.GetSeasonEvent(SeasonEvent.SubKinds.SecondSeason, characterSpriteId);
            return true;
        }
        if (SeasonEvent.IsThirdSeason(turn) && !EventManager.Instance.HasPlayedSeasonEvent(SeasonEvent.SubKinds.ThirdSeason, characterSpriteId))
        {
            seasonEvent = EventManager.Instance.GetSeasonEvent(SeasonEvent.SubKinds.ThirdSeason, characterSpriteId);
            return true;
        }

        return false;
    }

    private bool canPlayFirstFestival(SeasonEvent seasonEvent, out StoryEvent firstFestival)
    {
        firstFestival = null;

        const int FRAGMENT_OF_HOPE_NEEDED = 30;
        // Needs at least 29 fragments (30 minus 1), a SecondSeason event, and the FirstFestival
        // story not yet played. hasPlayedStoryEvent is true when it has not been played.
        if (MonoSingleton<DRAUserData>.Instance.GetFragmentOfHopes() >= FRAGMENT_OF_HOPE_NEEDED - 1)
        {
            bool hasPlayedSeasonEvent2 = seasonEvent.SubKind == SeasonEvent.SubKinds.SecondSeason;
            bool hasPlayedStoryEvent = !EventManager.Instance.HasPlayedStoryEvent(StoryEvent.Titles.FirstFestival);
            if (hasPlayedSeasonEvent2 && hasPlayedStoryEvent)
            {
                firstFestival = EventManager.Instance.GetStoryEvent(StoryEvent.Titles.FirstFestival);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// In bug-world mode, each bug season maps to one story event, which is returned only while it
    /// is still unplayed.
    /// </summary>
    private bool canPlayBugSeasonEvent(out StoryEvent storyEvent)
    {
        storyEvent = null;
        int turn = GameMainParameter.Instance.GameTotalTurn - DRAGameMaster.Instance.RemainTurn + 1;
        if (SeasonEvent.IsFirstBugSeason(turn) && !EventManager.Instance.HasPlayedStoryEvent(StoryEvent.Titles.AboutHackingGun))
        {
            storyEvent = EventManager.Instance.GetStoryEvent(StoryEvent.Titles.AboutHackingGun);
            return true;
        }
        else if(SeasonEvent.IsSecondBugSeason(turn) && !EventManager.Instance.HasPlayedStoryEvent(StoryEvent.Titles.MaizonoSayaka))
        {
            storyEvent = EventManager.Instance.GetStoryEvent(StoryEvent.Titles.MaizonoSayaka);
            return true;
        }
        else if (SeasonEvent.IsThirdBugSeason(turn) && !EventManager.Instance.HasPlayedStoryEvent(StoryEvent.Titles.UltimateHighSchoolDetective))
        {
            storyEvent = EventManager.Instance.GetStoryEvent(StoryEvent.Titles.UltimateHighSchoolDetective);
            return true;
        }

        return false;
    }

    /// <summary>
    /// 解除對應的逆轉Item卡片
    /// </summary>
    private IEnumerator checkReverseMagic()
    {
        // Success branches call this before granting their reward. If card 18 is in the bag, its
        // auto-use message plays and the card is used.
        if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CheckCardInCardBag(18))
        {
            yield return StartCoroutine(DRAGameMaster.Instance.ShowAutoUsedCardMessage(DraIkuseiEnums.AutoUsedCardType.CARD_Seikou));
            MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.UseCard(18);
        }
        yield return null;
    }

    private bool AutoUseReverseMagicCard()
    {
        // 解除相同卡片的逆轉Item卡片
        if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CheckCardInCardBag(12))
        {
            // Holding card 12 consumes it and reports true. Failure branches then skip their
            // penalty, and the thief event turns its loss into a gain.
            MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.UseCard(12);
            return true;
        }
        return false;
    }
}
