/*
 * Central controller for a turn-based movement game on a grid of Masu tiles. It publishes itself
 * as a static instance and holds the shared state that other components read and set: remaining
 * turns, the move budget, camera-lock flags and progress flags. Awake wires gamepad delegates for
 * camera scrolling and stepped zoom. Update drives the active explore camera controller each frame
 * and then calls DoMoveCheck, which turns a short mouse click on a reachable tile into a move.
 * Turn-cost methods tick card state, recompute reachable tiles and save. Coroutines run teleports,
 * modal messages and first-time tutorials, each waiting on a modal's promise through a local flag,
 * and InGameSaveData flattens selected state to JSON.
 */
#pragma warning disable SA1300
#pragma warning disable SA1118
#pragma warning disable SA1116

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using UnityEngine;

using UnityEngine.EventSystems;
using DG.Tweening;
using RSG;

/// <summary>
/// Awake assigns the static Instance, so code that reaches this object through
/// DRAGameMaster.Instance gets whichever copy awoke last.
/// </summary>
public class DRAGameMaster : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and not cleared in this class; SetMainCameraEnable tests it with Unity's
    /// object-to-bool check before using it.
    /// </summary>
    public static DRAGameMaster Instance;
    
    /// <summary>
    /// The initial 50 is replaced in Awake by GameMainParameter.Instance.GameTotalTurn, and may be
    /// replaced again by CheckSaveData or SetRemainTurn. The turn-cost methods clamp it at 0, so it
    /// never goes negative through them.
    /// </summary>
    int remainTurn_ = 50;
    public UnityEngine.Camera mainCamera;
    public MainGameCameraStateMachine mainGameCameraStateMachine;
    public int RemainTurn
    {
        get
        {
            return this.remainTurn_;
        }
    }

    public bool isAllowNormalSaveData = true;
    /// <summary>
    /// DoMoveCheck ignores clicks while this is below 1. The teleport coroutines set it to 0,
    /// LoadData restores it from LastMoveableAmount, and SetToJson saves it.
    /// </summary>
    public int canMoveAmount = 0;
    public int lastThrowDiceNumber = 0;
    public LayerMask hitWorkableLayer;
    public LayerMask RaycastWorkableLayer;
    public bool isDoneSaveDataCheck = false;
    public bool isDoneFirstTalentPlanGameInit = false;
    public bool isCharacterMoveing;
    public bool isCameraMoving = false;
    public bool isCameraScaling = false;
    public bool isLockDiceResult = false;
    public bool isAllowCameraMove = false;
    /// <summary>
    /// Changed only through LockCameraMove and UnlockCameraMove. While it is true and an explore
    /// controller exists, Update returns before DoUpdate, so DoMoveCheck and the gamepad marker
    /// check are skipped for that frame as well.
    /// </summary>
    public bool isLockCameraMove
    {
        get;
        private set;
    }

    public bool isCardEffectExecuted = false;
    public bool isGotSecretCode = false;
    public bool isBeatSecretBoss = false;
    /// <summary>
    /// Kept as a list at runtime; it is copied to and from the int array BugSecretItem when saving
    /// and loading.
    /// </summary>
    public List<int> isGotBugSecretItem = new List<int>();
    public List<string> levelMaxHint = new List<string>();
    public bool isOnDokodemoCard = false;
    public bool isNewIkusei = false;
    public bool isShowingTutorial = false;
    public bool isAtStartingAnimation = false;
    /// <summary>
    /// Multiplier for the reach used when reachable tiles are recomputed. The turn-cost methods
    /// reset it to 1 and set it to 2 only when the inclination skill fires for a Sports character,
    /// giving a reach of 6 * 2 = 12 tiles instead of 6.
    /// </summary>
    public int DebugDicepower = 1;
    public float GpuGCDuration = 20f;
    /// <summary>
    /// Timer key: Awake arms it for GpuGCDuration seconds and Update re-arms it each time it
    /// expires, so it keeps cycling for the life of the object.
    /// </summary>
    private const string autoGUPGCDuration = "AutoGPUGCDuration";
    
    /// <summary>
    /// String-keyed timers. Besides the key above, "centerUnVisable" is armed for 2 seconds
    /// whenever the right stick scrolls, and Update hides the center marker once it has expired.
    /// </summary>
    public Timer<string> timer = new Timer<string>();

    /// <summary>
    /// LoadData replaces this with the loaded object, which may be null; CheckSaveData reads
    /// LeftTurn from it if it is set.
    /// </summary>
    public DRAGameMaster.InGameSaveData DRA_INGAME_SAVE_DATA = new DRAGameMaster.InGameSaveData();

    public DraPlayer Player;
    public Transform CameraFollowAndAimTarget;
    public int DebugDiceResult;
    public List<string> LastUnlockBossMap = new List<string>();
    public CameraScroll cameraScroll;
    public MapDataLoader mapLoader;
    public SimpleGamePadCatcher SGPC;
    /// <summary>
    /// Base bag size plus the character's bonus, cast to int; for example a base of 5 and a bonus
    /// of 2 give 7 stacks.
    /// </summary>
    public int PlayerMaxCardStacks
    {
        get
        {
            return GameMainParameter.Instance.CardBagMaxStacks + (int)MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.MaxCardAmount;
        }
    }

    /// <summary>
    /// Returns 0 in FinalBUGWorldMode regardless of parameters; otherwise it is the base spawn
    /// amount plus the character's bonus.
    /// </summary>
    public int PlayerNpcSpawnAmount
    {
        get
        {
            if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
            {
                return 0;
            }

            return GameMainParameter.Instance.NpcSpawnAmount + (int)MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.ShowNpcAmount;
        }
    }

    public List<ShopMasuTrigger> ShopColliders = new List<ShopMasuTrigger>();
    /// <summary>
    /// Index into GameMainParameter.Instance.CameraZoomStep. The stick zoom handlers move it by one
    /// per press and clamp it to 0..Length-1, so with four steps it stays in 0..3.
    /// </summary>
    public int cameraStep = 0;

    public LensFlareSensor LensFlareSensor;
    public bool BlockMasuCheck = false;
    public bool IsShowDialog = false;

    [HideInInspector]
    public bool IsShowFishRotMessage = false;

    /// <summary>
    /// Pointer position at mouse-down; DoMoveCheck compares it with the position at mouse-up to
    /// tell a click from a drag, and resets it to zero after each release.
    /// </summary>
    private Vector3 mousePosition_ = Vector3.zero;

    /// <summary>
    /// SGPC must be assigned before Awake runs, because the three stick delegates are attached to
    /// it here. The turn count is taken from parameters now and only replaced from save data later
    /// by CheckSaveData.
    /// </summary>
    public void Awake()
    {
        Instance = this;
        this.timer.SetTimerWithSeconds(autoGUPGCDuration, GpuGCDuration, false);
        this.remainTurn_ = GameMainParameter.Instance.GameTotalTurn;

        // Right-stick scroll. The input is dropped, and the center marker hidden, while any popup
        // is open, the first game init has not finished, the character is moving, or the direction
        // hint, a tile event or the pre-move camera fix is busy.
        this.SGPC.RAxis_ButtonAction = delegate(Vector2 axis)
            {
                // Computed separately so it can be passed to the marker call below, which receives
                // true only for these hint and camera cases and not for the popup or init cases.
                bool diceHintOperating =
                    CharacterMoveDirectionHint.Instance.isOnCalculating ||
                    this.Player.onMasuEvent ||
                    this.Player.onFixingCameraBeforeMove ||
                    this.mainGameCameraStateMachine.CurrentState < MainGameCameraTypes.PrepareGoXplore;
                    
                if (this.AnyPopView() || !this.isDoneFirstTalentPlanGameInit || this.isCharacterMoveing || diceHintOperating)
                {
                    if (OffScreenArrowMarker.Instance)
                    {
                        OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false, diceHintOperating);
                    }

                    return;
                }

                if (this.mainGameCameraStateMachine.currentxploreCameraController)
                {
                    var distance = Vector3.Distance(DRAGameMaster.Instance.CameraFollowAndAimTarget.position, DRAGameMaster.Instance.Player.GetPosition());
                    // Once the follow target is more than 5 units from the player, the state
                    // machine is told the view has been zoomed or moved away from the character.
                    if (distance > 5)
                    {
                        this.mainGameCameraStateMachine.hasZoomed = true;
                    }
                    
                    // Stick input is scaled by the controller scroll speed before CameraScroll
                    // handles it.
                    this.cameraScroll.OnButton(axis * GameMainParameter.Instance.GameCameraScrollSpeed_Contorller);
                    
                    // Each scroll shows the center marker and restarts its 2-second hide timer,
                    // unless the shop shortcut guide is visible; Update hides the marker after the
                    // timer ends while the stick is idle.
                    if (OffScreenArrowMarker.Instance != null && !TalentPlanGame.Instance.ShopShortCutGuide.activeSelf)
                    {
                        this.timer.SetTimerWithSeconds("centerUnVisable", 2.0f, true);
                        OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(true);
                    }
                }
            };
        // Left-stick press raises the camera by one zoom step. The tween animates only the local
        // currentY toward 0.65 of CameraZoomMax over 0.5 seconds and never writes it to the
        // camera; it serves as a 0.5-second clock whose OnUpdate nudges the trace offset upward
        // each frame while its y is below the target step.
        this.SGPC.LS_ButtonAction = delegate
            {
                if (this.AnyPopView() ||
                    !this.mainGameCameraStateMachine.currentxploreCameraController.IsCanGetTraceOffsetPosition() ||
                    this.isCharacterMoveing)
                {
                    return;
                }

                this.mainGameCameraStateMachine.hasZoomed = true;

                this.isCameraMoving = true;
                float currentY = this.mainGameCameraStateMachine.currentxploreCameraController.GetTraceOffsetPosition().y;
                this.cameraStep++;
                var mapcamStep = GameMainParameter.Instance.CameraZoomStep;
                float maxY_ = GameMainParameter.Instance.CameraZoomMax * 0.65f;
                // Clamped after the increment so repeated presses stop at the last index; with
                // three steps, a press at index 2 gives 3, which is clamped back to 2.
                this.cameraStep = Mathf.Clamp(this.cameraStep, 0, mapcamStep.Length - 1);
                DOTween.To(() =>
                {
                    return currentY;
                }, x =>
                {
                    currentY = x;
                }, maxY_, 0.5f).OnUpdate(() =>
                {
                    if (this.mainGameCameraStateMachine.currentxploreCameraController != null
                    && this.mainGameCameraStateMachine.currentxploreCameraController.IsCanGetTraceOffsetPosition()
                    && this.mainGameCameraStateMachine.currentxploreCameraController.GetTraceOffsetPosition().y < mapcamStep[this.cameraStep])
                    {
                        this.mainGameCameraStateMachine.currentxploreCameraController.AddTraceOffsetPosition(Vector3.up, true);
                    }
                }).OnComplete(() =>
                {
                    // Clearing this ends the camera-moving state; a click made while it is still
                    // true is swallowed by DoMoveCheck, which clears the flag instead of moving.
                    this.isCameraMoving = false;
                });
            };
        // Right-stick press mirrors the left-stick handler: it lowers the step index, clamped at
        // 0, and nudges the offset downward while y is above that step's value, again timed by a
        // 0.5-second tween toward 1.25 of CameraZoomMin.
        this.SGPC.RS_ButtonAction = delegate
            {
                if (this.AnyPopView() ||
                    !this.mainGameCameraStateMachine.currentxploreCameraController.IsCanGetTraceOffsetPosition() ||
                    this.isCharacterMoveing)
                {
                    return;
                }

                this.mainGameCameraStateMachine.hasZoomed = true;

                this.isCameraMoving = true;
                this.cameraStep--;
                var mapcamStep = GameMainParameter.Instance.CameraZoomStep;
                float minY = GameMainParameter.Instance.CameraZoomMin * 1.25f;
                this.cameraStep = Mathf.Clamp(this.cameraStep, 0, mapcamStep.Length - 1);
                float currentY = this.mainGameCameraStateMachine.currentxploreCameraController.GetTraceOffsetPosition().y;
                DOTween.To(() =>
                {
                    return currentY;
                }, x =>
                {
                    currentY = x;
                }, minY, 0.5f).OnUpdate(() =>
                {
                    if (this.mainGameCameraStateMachine.currentxploreCameraController != null
                    && this.mainGameCameraStateMachine.currentxploreCameraController.IsCanGetTraceOffsetPosition()
                    && this.mainGameCameraStateMachine.currentxploreCameraController.GetTraceOffsetPosition().y > mapcamStep[this.cameraStep])
                    {
                        this.mainGameCameraStateMachine.currentxploreCameraController.AddTraceOffsetPosition(-Vector3.up, true);
                    }
                }).OnComplete(() =>
                {
                    this.isCameraMoving = false;
                });
            };

        // 将主相机丢给头顶箭头UI
        if (OffScreenArrowMarker.Instance)
        {
            OffScreenArrowMarker.Instance.BindRenderCamera(this.mainCamera);
        }
    }
    
    /// <summary>
    /// True when any of the listed modals is open, an event drama is running, the camera state is
    /// still before PrepareGoXplore in the enum order, the explore controller is in follow mode, or
    /// an island unlock animation plays. As a side effect, a true result hides the center marker.
    /// </summary>
    public bool AnyPopView()
    {
        var PopModal = Browser.ExistModal("YesNoDialogueModal")
            || Browser.ExistModal("CharacterStatusModal")
            || Browser.ExistModal("CharacterSkillModal")
            || Browser.ExistModal("CardItemBackpackModal")
            || Browser.ExistModal("LoadingModal")
            || Browser.ExistModal("BattleModal")
            || Browser.ExistModal("IkuseEquipmentShopModal")
            || Browser.ExistModal("RandomPickModal")
            || Browser.ExistModal("SimpleMessageModal")
            || Browser.ExistModal("CharacterStatusChangeModal")
            || Browser.ExistModal("RandomTreasureChestModal")
            || Browser.ExistModal("AbilityMasuEventModal")
            || DraEventDramaView.IsRunEvent
            || this.mainGameCameraStateMachine.CurrentState < MainGameCameraTypes.PrepareGoXplore
            || this.mainGameCameraStateMachine.currentxploreCameraController.FollowMode
            || BattleBossMasu.IsOnIslandUnlockAnimation
        ;

        if (PopModal && OffScreenArrowMarker.Instance != null)
        {
            OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
        }
        
        return PopModal;
    }

    /// <summary>
    /// Called after LoadData so the turn count comes from the save. The done flag is set even when
    /// no save data exists, so waiters continue with the turn count from Awake.
    /// </summary>
    public void CheckSaveData()
    {
        if (this.DRA_INGAME_SAVE_DATA != null)
        {
            Debug.Log( JsonUtility.ToJson(this.DRA_INGAME_SAVE_DATA));
            this.remainTurn_ = this.DRA_INGAME_SAVE_DATA.LeftTurn;
        }
        
        this.isDoneSaveDataCheck = true;
    }

    /// <summary>
    /// Runs the null checks, re-arms the periodic timer, updates the explore camera unless blocked,
    /// handles click-to-move, and finally hides the stick marker once the stick is idle.
    /// </summary>
    public void Update()
    {
        // Only logs the missing reference; execution continues into the code that uses it.
        void checkNull(string name, object obj)
        {
            if (obj == null)
            {
                Debug.LogError(name + " is null.");
            }
        }

        checkNull("timer", this.timer);
        checkNull("mainGameCameraStateMachine", this.mainGameCameraStateMachine);
        checkNull("MenuPanel", MonoSingleton<DebugMenu>.Instance.MenuPanel);
        checkNull("PageTop", MonoSingleton<Browser>.Instance.PageTop);
        checkNull("SGPC", this.SGPC);

        if (this.timer.IsEndTime(autoGUPGCDuration))
        {
            this.timer.SetTimerWithSeconds(autoGUPGCDuration, GpuGCDuration, false);
        }

        if (this.mainGameCameraStateMachine.currentxploreCameraController)
        {
            // While the debug menu is open, a page is stacked under PageTop, or an event is
            // running, the whole frame ends here unless isAllowCameraMove is set; this skips
            // camera updates and click-to-move.
            if (MonoSingleton<DebugMenu>.Instance.MenuPanel.activeInHierarchy
                || MonoSingleton<Browser>.Instance.PageTop.transform.childCount > 0
                || DraEventDramaView.IsRunEvent)
            {
                if (!this.isAllowCameraMove)
                {
                    return;
                }
            }

            checkNull("currentxploreCameraController", this.mainGameCameraStateMachine.currentxploreCameraController);
            if (this.isLockCameraMove)
            {
                return;
            }

            this.mainGameCameraStateMachine.currentxploreCameraController.DoUpdate();
        }

        // Also runs on frames with no explore controller, since only the block above depends on
        // one.
        this.DoMoveCheck();

        if (this.SGPC != null && this.SGPC.enabled)
        {
            if (this.Player == null)
            {
                return;
            }

            // When axis 13 reports no input or a tile event is running, and the 2-second scroll
            // timer has run out, the center marker is hidden.
            if (this.SGPC.GetAxisRealData(13) == Vector2.zero || this.Player.onMasuEvent)
            {
                if (OffScreenArrowMarker.Instance && this.timer.IsEndTime("centerUnVisable"))
                {
                    OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
                }
            }
        }
    }

    /// <summary>
    /// Turns a mouse click on a tile into movement. Each stage can end the method: detect a short
    /// click, reject blocked states, raycast to a Masu, require it to be reachable, then route the
    /// move through a card action, the dice modal, a direct move or an auto-move step.
    /// </summary>
    public void DoMoveCheck()
    {
        // Keeps the text after the last underscore, e.g. "A_B_14" becomes "14"; names without an
        // underscore are left as they are.
        void trimPrefix(ref string s)
        {
            if (s.Contains("_"))
            {
                s = s.Split('_').Last();
            }
        }

        if (this.BlockMasuCheck)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            this.mousePosition_ = Input.mousePosition;
        }

        if (!Input.GetMouseButtonUp(0))
        {
            return;
        }

        // A release within MoveClickDistance of the press counts as a click; a longer drag does
        // not trigger a move.
        bool isClick = Vector3.Distance(Input.mousePosition, this.mousePosition_) < GameMainParameter.Instance.MoveClickDistance;
        this.mousePosition_ = Vector3.zero;
        bool isOnShopGuide = false;
        // Any failure here, such as a different input module or nothing under the pointer, is
        // caught and logged, leaving isOnShopGuide false so the click is still processed.
        try
        {
            RaycastResult pointerResult = ((CustomStandaloneInputModule)EventSystem.current.currentInputModule).GetPointData().pointerCurrentRaycast;
            isOnShopGuide = pointerResult.gameObject.name.Contains("ShopGuide");
        }
        catch (Exception e)
        {
            Debug.LogWarning(string.Format("move check pointer check error : {0}", e));
        }

        RaycastHit hit;
        // Ordered so the raycast runs last and only when every cheaper check has passed; it tests
        // only the hitWorkableLayer mask.
        if (!isClick
            || this.Player == null
            || this.canMoveAmount < 1
            || this.isCharacterMoveing
            || this.mainGameCameraStateMachine.isCameraMoveing
            || this.IsIkuseEquipmentShopModalExist
            || isOnShopGuide
            || !Physics.Raycast(this.mainCamera.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, this.hitWorkableLayer))
        {
            return;
        }

        // Draws the debug line for one second.
        Debug.DrawLine(this.mainCamera.transform.position, hit.transform.position, Color.red, 1f, true);
        Masu hitMasu = hit.transform.GetComponent<Masu>();
        if (!hitMasu)
        {
            return;
        }

        // Only tiles that the direction hint currently marks as reachable are accepted.
        if (!this.Player.moveDirectionHint.IsHitMoveableMaus(hitMasu))
        {
            return;
        }

        // A click made while the camera is moving only clears the moving flag; the character does
        // not move on that click.
        if (this.isCameraMoving)
        {
            this.isCameraMoving = false;
            return;
        }

        if (OffScreenArrowMarker.Instance)
        {
            OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
        }

        var cardLog = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog;
        // While the last used card has ID 29 and its effect has not run yet, the click is
        // forwarded to the gamepad Enter action instead of moving.
        if (cardLog.LastUsedCard != null && !this.isCardEffectExecuted && cardLog.LastUsedCard.m_ID == 29)
        {
            this.SGPC.Enter_ButtonDownAction.Invoke();
            return;
        }

        // With the dice modal open, a click goes to the D-pad check when D-pad moves have been
        // logged, and is ignored while the dice are being thrown.
        if (ThrowDiceModal.Instance)
        {
            ThrowDiceModal.Instance.PassingEntranceButtonController.HideButton();
            if (ThrowDiceModal.Instance.dPadMovedMasuLog.Count > 0)
            {
                ThrowDiceModal.Instance.ControllerDPadCheck(hitMasu);
                return;
            }

            if (ThrowDiceModal.Instance.isThrowingDice)
            {
                return;
            }
        }

        // When auto-move is not possible toward the tile, the player moves straight toward the
        // clicked tile.
        if (!this.Player.CheckIsCanAutoMove(hitMasu))
        {
            this.Player.caculateGoDirectionAndStartMoveAction(hitMasu);
            return;
        }

        if (ThrowDiceModal.Instance)
        {
            // Only one target check starts at a time; IsShowDialog blocks another from starting
            // until it is set back to false.
            if (!ThrowDiceModal.Instance.IsCheckingMoveTarget)
            {
                if (this.IsShowDialog)
                {
                    return;
                }

                this.IsShowDialog = true;
                this.StartCoroutine(ThrowDiceModal.Instance.CheckMoveTarget(hitMasu));
            }

            return;
        }

        // Without the dice modal, only the next tile of the auto-move path is used. The table
        // forces a direction when both the current and next tile names end in one of its keys; for
        // example, current "X_14" and next "X_41" give Down, applied from the current stop tile.
        CharacterMoveDirectionHint.moveableMasuInfo nextMasu = this.Player.GetAutoMoveNextMasu();
        var fixedDirections = new Dictionary<string, GoDirection>
        {
            { "14", GoDirection.Up },
            { "15", GoDirection.Up },
            { "41", GoDirection.Down },
            { "51", GoDirection.Down },
        };
        string currentName = this.Player.currentStopMasu.gameObject.name;
        string nextName = nextMasu.masu.gameObject.name;
        trimPrefix(ref currentName);
        trimPrefix(ref nextName);
        if (fixedDirections.ContainsKey(currentName) && fixedDirections.ContainsKey(nextName))
        {
            this.Player.currentGoDirection = fixedDirections[nextName];
            this.Player.AutoMovingWithDirection(this.Player.currentStopMasu, fixedDirections[nextName]);
            return;
        }

        this.Player.caculateGoDirectionAndStartMoveAction(nextMasu.masu);
    }

    public bool IsIkuseEquipmentShopModalExist
    {
        get
        {
            return Browser.ExistModal("IkuseEquipmentShopModal");
        }
    }

    /// <summary>
    /// Spends one turn. The count is clamped at 0, card logs and the bag are ticked, the
    /// inclination skill is re-rolled to set the dice multiplier, reachable tiles are recomputed
    /// with reach 6 * multiplier, NPCs are moved with the same multiplier, and the data is saved
    /// before the sound plays.
    /// </summary>
    public void CostGameTurn()
    {
        this.remainTurn_--;
        if (this.remainTurn_ <= 0)
        {
            this.remainTurn_ = 0;
        }

        var ikuseiData = MonoSingleton<DRAUserData>.Instance.IkuseiData;
        ikuseiData.CardLog.TurnCost();
        ikuseiData.CardBag.TurnCost();
        ikuseiData.InclinationSkill.isActiveInclination = ikuseiData.InclinationSkill.CheckActiveProbability();
        this.DebugDicepower = 1;
        if (ikuseiData.InclinationSkill.isActiveInclination && ikuseiData.CharacterInfo.InclinationType == DraIkuseiEnums.InclinationType.Sports)
        {
            this.DebugDicepower = 2;
        }

        this.Player.moveDirectionHint.CalculateNextMovableMasu(6 * this.DebugDicepower, true, null);
        this.Player.oriNpcData_ = this.Player.MoveNpcPositionData(this.Player.isMatchNpc, this.DebugDicepower);
        ikuseiData.DoSave(true);
        AudioSystem.PlaySe("V3_SE_154", false);
    }

    /// <summary>
    /// Same work as CostGameTurn without the sound, for costTurn turns at once. Cards tick once per
    /// turn, but each pass re-rolls the multiplier, so only the last pass decides it. With costTurn
    /// 0 nothing ticks and the multiplier keeps its value, but tiles are still recomputed and
    /// saved.
    /// </summary>
    public void CostGameTurnSilent(int costTurn)
    {
        this.remainTurn_ -= costTurn;
        if (this.remainTurn_ <= 0)
        {
            this.remainTurn_ = 0;
        }

        var ikuseiData = MonoSingleton<DRAUserData>.Instance.IkuseiData;
        for (int i = 0; i < costTurn; i++)
        {
            ikuseiData.CardLog.TurnCost();
            ikuseiData.CardBag.TurnCost();
            ikuseiData.InclinationSkill.isActiveInclination = ikuseiData.InclinationSkill.CheckActiveProbability();
            this.DebugDicepower = 1;
            if (ikuseiData.InclinationSkill.isActiveInclination && ikuseiData.CharacterInfo.InclinationType == DraIkuseiEnums.InclinationType.Sports)
            {
                this.DebugDicepower = 2;
            }
        }

        this.Player.moveDirectionHint.CalculateNextMovableMasu(6 * this.DebugDicepower, true, null);
        this.Player.oriNpcData_ = this.Player.MoveNpcPositionData(this.Player.isMatchNpc, this.DebugDicepower);
        ikuseiData.DoSave(true);
    }

    /// <summary>
    /// Forces the turn count to zero before the turn display is refreshed.
    /// </summary>
    public void GameEnd()
    {
        this.remainTurn_ = 0;
        TalentPlanGame.Instance.UpdateTurnInfo(true, true);
    }

    /// <summary>
    /// Accepts only 1..GameTotalTurn; anything else is ignored, so with a total of 50 both 0 and 51
    /// leave the count unchanged.
    /// </summary>
    public void SetRemainTurn(int turn)
    {
        if (turn > 0 && turn <= GameMainParameter.Instance.GameTotalTurn)
        {
            this.remainTurn_ = turn;
        }
    }

    /// <summary>
    /// Moves the follow target to the player's world position under the player's parent. The camera
    /// state is cycled through normal into explore only when no explore view is active yet.
    /// </summary>
    public void DoResetCameraPosition()
    {
        this.CameraFollowAndAimTarget.SetParent(this.Player.transform.parent);
        this.CameraFollowAndAimTarget.position = this.Player.transform.position;
        if (this.mainGameCameraStateMachine.IsOnAnyExploreView())
        {
            return;
        }

        this.mainGameCameraStateMachine.ChangeToNormalState();
        this.mainGameCameraStateMachine.ChangeToExploreMapState();
    }

    /// <summary>
    /// Parenting the target to the player with a zero local offset makes the camera follow the
    /// character as it moves.
    /// </summary>
    public void BindCameraFollowerToCharacter()
    {
        this.CameraFollowAndAimTarget.SetParent(this.Player.transform);
        this.CameraFollowAndAimTarget.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Only the parent changes; the target keeps its current world position.
    /// </summary>
    public void RemoveCameraFollowerFromCharacter()
    {
        this.CameraFollowAndAimTarget.SetParent(this.Player.transform.parent);
    }

    public void OnCameraMoveMode()
    {
        this.DoResetCameraPosition();
    }

    public void ExitCameraMoveMode()
    {
        this.mainGameCameraStateMachine.ChangeToNormalState();
    }

    /// <summary>
    /// Gamepad selection is cleared and input disabled before waiting. The end result is shown one
    /// second after the main page exists and no event drama is running.
    /// </summary>
    public IEnumerator DoWaitForEndEvent()
    {
        TalentPlanGame.Instance.SGPC.ClearLastSelect();
        TalentPlanGame.Instance.SGPC.ClearSelectButton();
        TalentPlanGame.Instance.SGPC.enabled = false;
        yield return new WaitUntil(() => Browser.ExistPage("TalentPlanGame") && !DraEventDramaView.IsRunEvent);
        yield return new WaitForSeconds(1f);
        this.ShowEndResult();
    }

    public void ShowEndResult()
    {
        Time.timeScale = 1f;
        Browser.ShowModal("CharacterStatusModal?IsGameEnd=True", (ModalOption)null);
    }

    /// <summary>
    /// Builds the card behaviour by reflection from the enum name: the third underscore segment
    /// plus "Card", e.g. "A_B_Jump" gives the type "JumpCard". Type.GetType throws if the type is
    /// not found, and a name with fewer than three segments throws. The type needs a parameterless
    /// constructor, a SetInit method taking the card, and a CardAction method returning an
    /// IEnumerator, which is run as a coroutine.
    /// </summary>
    public void UseCard(int id)
    {
        var card = (DraIkuseiEnums.Card)id;
        Type cardType = Type.GetType(card.ToString().Split('_')[2] + "Card", true);
        object cardInstance = Activator.CreateInstance(cardType, new object[0]);
        cardType.GetMethod("SetInit").Invoke(cardInstance, new object[] { card });
        var cardAction = (IEnumerator)cardType.GetMethod("CardAction").Invoke(cardInstance, new object[0]);
        this.StartCoroutine(cardAction);
    }

    /// <summary>
    /// Marking the effect as executed stops DoMoveCheck from routing clicks to the card action, and
    /// onMasuEvent blocks stick scrolling while the teleport runs.
    /// </summary>
    public void UseTeleportationCard(Masu hitMasu, bool useJump = false, bool useDoStop = true)
    {
        this.isCardEffectExecuted = true;
        DRAGameMaster.Instance.Player.onMasuEvent = true;
        this.StartCoroutine(this.ProcessTeleportationCard(hitMasu, useJump, true));
    }

    /// <summary>
    /// Sequence: optional jump, wait for the fade out, clear the move budget, place the player on
    /// the tile, reset the camera, then fade in without waiting. Hints are removed, the player
    /// lands, and a dialog naming the tile is shown. After it closes, gamepad input is unlocked
    /// after 0.15 seconds and the player stops if useDoStop is set.
    /// </summary>
    public IEnumerator ProcessTeleportationCard(Masu _hitMasu, bool useJump = false, bool useDoStop = true)
    {
        if (useJump)
        {
            yield return this.Player.DoCharacterJump();
        }

        yield return Browser.FadeOut(0.75f, null).AsCoroutine();
        this.canMoveAmount = 0;
        this.Player.SetToMasuPosition(_hitMasu, true);
        this.DoResetCameraPosition();
        yield return new WaitForSeconds(0.5f);
        Browser.FadeIn(1f, null);
        CharacterMoveDirectionHint.Instance.RemoveAllHint();
        yield return this.Player.DoCharacterLanding();
        yield return new WaitForSeconds(0.25f);

        // The modal's promise callback clears this flag, and WaitUntil polls it each frame to keep
        // the coroutine paused until then.
        bool iswait = true;
        MasuSelecter.MasuConvertData masuData = this.mapLoader.masuSelecter.GetMasuDataByMasuType(_hitMasu.masuType);
        string masuName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, masuData.MasuName);
        var option = new YesNoDialogueOption();
        option.yesNoWindowType = YesNoWindowType.Square;
        option.UesSizeMockup = YesNoSzieType.X1000_Y360;
        option.UseFullScreenButton = true;
        // The localized "mas_stop" text has its ${masuname} placeholder replaced with the
        // localized name of the tile type.
        option.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "mas_stop").Replace("${masuname}", masuName);
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = option }).Then(resolve =>
        {
            iswait = false;
        });
        yield return new WaitUntil(() => !iswait);
        this.SGPC.UnlockGamePadInput(0.15f);
        if (useDoStop)
        {
            this.Player.DoStop();
        }
    }

    /// <summary>
    /// On the main map the track follows the island ID of the current stop tile. The four interior
    /// maps share one track and Factory has its own; other maps and unlisted island IDs leave the
    /// current BGM playing.
    /// </summary>
    public void SwitchBgmByMapName()
    {
        switch (this.mapLoader.CurrentMapName)
        {
            case MapName.MainMap:
                switch ((DraIkuseiEnums.MainIslands)this.Player.currentStopMasu.GetIslandID())
                {
                    case DraIkuseiEnums.MainIslands.SHIMA_0:
                        AudioSystem.SwitchBgm("DRA_BGM_000", true);
                        break;
                    case DraIkuseiEnums.MainIslands.SHIMA_1:
                        AudioSystem.SwitchBgm("V3_BGM_069", true);
                        break;
                    case DraIkuseiEnums.MainIslands.SHIMA_2:
                        AudioSystem.SwitchBgm("V3_BGM_068", true);
                        break;
                    case DraIkuseiEnums.MainIslands.SHIMA_3:
                        AudioSystem.SwitchBgm("DR2_BGM_045", true);
                        break;
                    case DraIkuseiEnums.MainIslands.SHIMA_4:
                        AudioSystem.SwitchBgm("DSO_BGM_036", true);
                        break;
                    case DraIkuseiEnums.MainIslands.SHIMA_5:
                        AudioSystem.SwitchBgm("DR2_BGM_047", true);
                        break;
                }

                break;
            case MapName.Cottage:
            case MapName.BeachHouse:
            case MapName.Hospital:
            case MapName.DokkiriHouse:
                AudioSystem.SwitchBgm("DR2_BGM_004", true);
                break;
            case MapName.Factory:
                AudioSystem.SwitchBgm("DR2_BGM_005", true);
                break;
        }
    }

    /// <summary>
    /// Shows the localized "msg_nothing" dialog after half a second, then unlocks gamepad input
    /// 0.15 seconds after it closes.
    /// </summary>
    public IEnumerator ShowNothingHappenMessage()
    {
        yield return new WaitForSeconds(0.5f);
        bool iswait = true;
        var option = new YesNoDialogueOption();
        option.yesNoWindowType = YesNoWindowType.Square;
        option.UesSizeMockup = YesNoSzieType.X800_Y360;
        option.UseFullScreenButton = true;
        option.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_nothing");
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = option }).Then(resolve =>
        {
            iswait = false;
        });
        yield return new WaitUntil(() => !iswait);
        TalentPlanGame.Instance.SGPC.UnlockGamePadInput(0.15f);
        yield return null;
    }

    /// <summary>
    /// Waits for any open YesNo dialog to close first so this message is not shown on top of it;
    /// the flag is cleared only after the player closes this one.
    /// </summary>
    public IEnumerator ShowFishRotMessage()
    {
        yield return new WaitForSeconds(0.5f);
        yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
        bool iswait = true;
        var option = new YesNoDialogueOption();
        option.yesNoWindowType = YesNoWindowType.Square;
        option.UesSizeMockup = YesNoSzieType.X800_Y360;
        option.UseFullScreenButton = true;
        option.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_sake_rot");
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = option }).Then(resolve =>
        {
            iswait = false;
        });
        yield return new WaitUntil(() => !iswait);
        this.IsShowFishRotMessage = false;
        yield return null;
    }

    /// <summary>
    /// The message key appends the type number padded to three digits, e.g. type 7 gives
    /// "msg_card_disappear007". The next guide display is skipped once so it does not appear
    /// alongside this dialog.
    /// </summary>
    public IEnumerator ShowAutoUsedCardMessage(DraIkuseiEnums.AutoUsedCardType type)
    {
        string msgKey = "msg_card_disappear" + ((int)type).ToString().PadLeft(3, '0');
        yield return new WaitForSeconds(0.5f);
        bool iswait = true;
        var option = new YesNoDialogueOption
        {
            yesNoWindowType = YesNoWindowType.Square,
            UesSizeMockup = YesNoSzieType.X800_Y360,
            UseFullScreenButton = true,
            Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, msgKey),
        };
        SimpleGuideController.Instance.SkipShowGuideOnce();
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = option }).Then(resolve =>
        {
            iswait = false;
        });
        yield return new WaitUntil(() => !iswait);
        TalentPlanGame.Instance.SGPC.UnlockGamePadInput(0.15f);
        yield return null;
    }

    /// <summary>
    /// Uses a fresh object each time, so DRA_INGAME_SAVE_DATA is not changed by saving.
    /// </summary>
    public string CreateSaveData()
    {
        return new DRAGameMaster.InGameSaveData().SetToJson(this);
    }

    /// <summary>
    /// The reference is stored even when null. Lists are copied from the arrays, so later edits do
    /// not touch the saved object. The turn count is not applied here; CheckSaveData does that.
    /// </summary>
    public void LoadData(DRAGameMaster.InGameSaveData data)
    {
        this.DRA_INGAME_SAVE_DATA = data;
        if (data != null)
        {
            this.LastUnlockBossMap = data.LastUnlockBossMap.ToList();
            this.isGotSecretCode = data.GetSecretCode;
            this.isGotBugSecretItem = data.BugSecretItem.ToList();
            this.canMoveAmount = data.LastMoveableAmount;
            this.isBeatSecretBoss = data.IsBeatSecretBoss;
            this.levelMaxHint = data.LevelMaxHint.ToList();
        }
    }

    /// <summary>
    /// Static so it can be called without a reference; it does nothing when no instance exists.
    /// </summary>
    public static void SetMainCameraEnable(bool enable)
    {
        if (Instance)
        {
            Instance.mainCamera.enabled = enable;
        }
    }

    /// <summary>
    /// Every PoolBehaviour that FindObjectsOfType returns and that is not disposed has all its
    /// objects destroyed.
    /// </summary>
    public void ReleaseAllPool()
    {
        foreach (PoolBehaviour pool in FindObjectsOfType<PoolBehaviour>())
        {
            if (!pool.IsDisposed())
            {
                pool.DestroyAll();
            }
        }
    }

    /// <summary>
    /// Showing a tutorial locks input and hides the operations canvas group; ending it shows the
    /// group again.
    /// </summary>
    private void SetIsShowingTutorial(bool isShowing)
    {
        this.isShowingTutorial = isShowing;
        if (isShowing)
        {
            TalentPlanGame.Instance.LockInputAndHideCanvasGroup(TalentPlanGame.Instance.operationsCanvasGroup);
            return;
        }

        TalentPlanGame.Instance.showCanvasGroup(TalentPlanGame.Instance.operationsCanvasGroup, false);
    }

    /// <summary>
    /// The tutorial is needed when the stored marker text is anything other than "1", and never in
    /// FinalBUGWorldMode.
    /// </summary>
    public bool NeedPlayEnterIkuseiTutorial
    {
        get
        {
            return SimpleSaveTextFile.ReadTextFromMemory("FirstTimeIkusei.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte) != "1"
                && !MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode;
        }
    }

    /// <summary>
    /// Does nothing unless isNewIkusei is set, and clears it at the end so the sequence plays once.
    /// The camera target pans for 2 seconds to the tiles with uId 25, 40 and 38, each with a hint
    /// marker and messages, then back to the player. Each of those tiles must exist, since the
    /// lookup result is used directly.
    /// </summary>
    public IEnumerator EnterIkuseiTutorial()
    {
        if (!this.isNewIkusei)
        {
            yield break;
        }

        this.SetIsShowingTutorial(true);
        DRAGameMaster.Instance.mainGameCameraStateMachine.SetNormalCameraDampTime(20f);
        var textManager = DataConvertBase<CommonTextManager>.Instance;
        var msgList1 = new List<string>
        {
            textManager.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "first_play_1_1"),
            textManager.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "first_play_1_2"),
            textManager.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "first_play_1_3"),
        };
        var msgList2 = new List<string>
        {
            textManager.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "first_play_1_4"),
        };
        var msgList3 = new List<string>
        {
            textManager.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "first_play_1_5"),
            textManager.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "first_play_1_6"),
        };

        Masu hintMasu = MasuSelecter.Instance.GetAllMasuList().Find(x => x.uId == 25);
        GameObject hintObj = CharacterMoveDirectionHint.Instance.MoveableHintObject.LoadOrCreate(null);
        hintObj.transform.position = hintMasu.GetPosition();
        yield return this.IkuseiTutorialCameraMoving(hintMasu.transform.position, 2f);
        yield return this.TextTutorialProcess(msgList1);

        hintMasu = MasuSelecter.Instance.GetAllMasuList().Find(x => x.uId == 40);
        hintObj.transform.position = hintMasu.GetPosition();
        yield return this.IkuseiTutorialCameraMoving(hintMasu.transform.position, 2f);
        yield return this.TextTutorialProcess(msgList2);

        hintMasu = MasuSelecter.Instance.GetAllMasuList().Find(x => x.uId == 38);
        hintObj.transform.position = hintMasu.GetPosition();
        yield return this.IkuseiTutorialCameraMoving(hintMasu.transform.position, 2f);
        yield return new WaitForSeconds(1.5f);
        yield return this.ImgTutorialProcess(msgList3, "ShopTutorial");

        yield return this.IkuseiTutorialCameraMoving(this.Player.transform.position, 2f);
        Destroy(hintObj);
        this.SetIsShowingTutorial(false);
        this.isNewIkusei = false;
    }

    /// <summary>
    /// True only for Cottage, when the marker text is not "1", the loaded tiles include at least
    /// one BattleBoss_1, and FinalBUGWorldMode is off.
    /// </summary>
    public bool NeedPlayEnterDungeonTutorial(MapName targetMap)
    {
        if (targetMap == MapName.Cottage
            && SimpleSaveTextFile.ReadTextFromMemory("FirstTimeEnterDungeon.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte) != "1")
        {
            if (MasuSelecter.Instance.GetAllMasuList().Where(x => x.masuType == MasuType.BattleBoss_1).Count() > 0
                && !MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Only Cottage has a tutorial; any other map ends the coroutine at once. The marker is placed
    /// on the first BattleBoss_1 tile, and its first child is lifted 0.85 units.
    /// </summary>
    public IEnumerator EnterDungeonTutorial(MapName targetMap)
    {
        MasuType masuType;
        if (targetMap == MapName.Cottage)
        {
            masuType = MasuType.BattleBoss_1;
        }
        else
        {
            yield break;
        }

        this.SetIsShowingTutorial(true);
        this.mainGameCameraStateMachine.SetNormalCameraDampTime(20f);
        var textManager = DataConvertBase<CommonTextManager>.Instance;
        var msgList1 = new List<string>
        {
            textManager.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "first_play_2_1"),
            textManager.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "first_play_2_2"),
        };
        var msgList2 = new List<string>
        {
            textManager.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "first_play_2_3"),
        };

        Masu hintMasu = MasuSelecter.Instance.GetAllMasuList().Find(x => x.masuType == masuType);
        GameObject hintObj = CharacterMoveDirectionHint.Instance.MoveableHintObject.LoadOrCreate(null);
        hintObj.transform.position = hintMasu.GetPosition();
        Transform hintChild = hintObj.transform.GetChild(0);
        Vector3 hintChildPosition = hintChild.transform.position;
        hintChildPosition.y += 0.85f;
        hintChild.transform.position = hintChildPosition;

        // Both top-level displays are stopped during the tutorial, but only "Days" is played again
        // at the end.
        TalentPlanGame.Instance?.SPSC.TopLevelDoPlay("Days", "fl_stop", false);
        TalentPlanGame.Instance?.SPSC.TopLevelDoPlay("Status", "fl_stop", false);
        yield return new WaitForSeconds(1f);
        yield return this.IkuseiTutorialCameraMoving(hintMasu.transform.position, 1f);
        yield return this.TextTutorialProcess(msgList1);
        yield return this.IkuseiTutorialCameraMoving(this.Player.transform.position, 1f);
        yield return this.TextTutorialProcess(msgList2);
        Destroy(hintObj);
        this.SetIsShowingTutorial(false);
        TalentPlanGame.Instance?.SPSC.TopLevelDoPlay("Days", "fl_in", false);
    }

    /// <summary>
    /// Same steps as the teleport coroutine, with the dungeon tutorial inserted after landing.
    /// Afterward "1" is stored as the marker text, so NeedPlayEnterDungeonTutorial returns false
    /// while that text is kept.
    /// </summary>
    public IEnumerator MoveCharacterThenShowDungeonTutorial(MapName targetMap, Masu targetMasu)
    {
        this.isCardEffectExecuted = true;
        this.Player.onMasuEvent = true;
        yield return Browser.FadeOut(0.75f, null).AsCoroutine();
        this.canMoveAmount = 0;
        this.Player.SetToMasuPosition(targetMasu, true);
        this.DoResetCameraPosition();
        yield return new WaitForSeconds(0.5f);
        Browser.FadeIn(1f, null);
        CharacterMoveDirectionHint.Instance.RemoveAllHint();
        yield return this.Player.DoCharacterLanding();
        yield return this.EnterDungeonTutorial(targetMap);
        SimpleSaveTextFile.StockTextInMemory("FirstTimeEnterDungeon.dat", "1", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        yield return new WaitForSeconds(0.25f);

        bool iswait = true;
        MasuSelecter.MasuConvertData masuData = this.mapLoader.masuSelecter.GetMasuDataByMasuType(targetMasu.masuType);
        string masuName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, masuData.MasuName);
        var option = new YesNoDialogueOption();
        option.yesNoWindowType = YesNoWindowType.Square;
        option.UesSizeMockup = YesNoSzieType.X1000_Y360;
        option.UseFullScreenButton = true;
        option.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "mas_stop").Replace("${masuname}", masuName);
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = option }).Then(resolve =>
        {
            iswait = false;
        });
        yield return new WaitUntil(() => !iswait);
        this.SGPC.UnlockGamePadInput(0.15f);
        this.Player.DoStop();
    }

    public bool NeedPlayKillBossTutorial
    {
        get
        {
            // Needed when the marker text is anything other than "1" and FinalBUGWorldMode is off.
            return SimpleSaveTextFile.ReadTextFromMemory("FirstTimeKillDungeonBoss.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte) != "1"
                && !MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode;
        }
    }

    /// <summary>
    /// Starts only once AnyPopView is false, so the tutorial does not open over another view. The
    /// image page always plays; the pan and text step runs only when a Treasure_1 tile exists.
    /// </summary>
    public IEnumerator KillBossTutorial()
    {
        yield return new WaitUntil(() => !this.AnyPopView());
        this.SetIsShowingTutorial(true);
        this.mainGameCameraStateMachine.SetNormalCameraDampTime(20f);
        var textManager = DataConvertBase<CommonTextManager>.Instance;
        var msgList1 = new List<string>
        {
            textManager.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "first_play_3_1"),
            textManager.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "first_play_3_2"),
            textManager.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "first_play_3_3"),
        };
        var msgList2 = new List<string>
        {
            textManager.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "first_play_3_4"),
            textManager.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "first_play_3_5"),
        };

        Masu hintMasu = MasuSelecter.Instance.GetAllMasuList().Find(x => x.masuType == MasuType.Treasure_1);
        TalentPlanGame.Instance?.SPSC.TopLevelDoPlay("Days", "fl_stop", false);
        TalentPlanGame.Instance?.SPSC.TopLevelDoPlay("Status", "fl_stop", false);
        yield return this.ImgTutorialProcess(msgList1, "MonokemonoTutorial");
        if (hintMasu != null)
        {
            GameObject hintObj = CharacterMoveDirectionHint.Instance.MoveableHintObject.LoadOrCreate(null);
            hintObj.transform.position = hintMasu.GetPosition();
            yield return this.IkuseiTutorialCameraMoving(hintMasu.transform.position, 1f);
            yield return this.TextTutorialProcess(msgList2);
            yield return this.IkuseiTutorialCameraMoving(this.Player.transform.position, 1f);
            Destroy(hintObj);
        }

        this.SetIsShowingTutorial(false);
        TalentPlanGame.Instance?.SPSC.TopLevelDoPlay("Days", "fl_in", false);
    }

    /// <summary>
    /// Tweens the state machine's follow target to goalPos over movingTime seconds and resumes once
    /// the tween's OnComplete fires.
    /// </summary>
    private IEnumerator IkuseiTutorialCameraMoving(Vector3 goalPos, float movingTime)
    {
        bool isMoving = true;
        this.mainGameCameraStateMachine.followTarget.DOMove(goalPos, movingTime, false).OnComplete(() =>
        {
            isMoving = false;
        });
        yield return new WaitUntil(() => !isMoving);
    }

    /// <summary>
    /// Shows the message list in a modal and resumes when its promise resolves.
    /// </summary>
    private IEnumerator TextTutorialProcess(List<string> msg)
    {
        bool wait = true;
        Browser.ShowModal<int>("InGameMessageModal", new InGameMessageModalOption { MessageList = msg }).Then(r =>
        {
            wait = false;
        });
        yield return new WaitUntil(() => !wait);
    }

    /// <summary>
    /// Like TextTutorialProcess, but the modal also shows the named sprite.
    /// </summary>
    private IEnumerator ImgTutorialProcess(List<string> msg, string spriteName)
    {
        bool wait = true;
        Browser.ShowModal<int>("InGameImageMessageModal", new InGameImageMessageModalOption { MessageList = msg, SpriteName = spriteName }).Then(r =>
        {
            wait = false;
        });
        yield return new WaitUntil(() => !wait);
    }

    public void LockCameraMove()
    {
        this.isLockCameraMove = true;
    }

    public void UnlockCameraMove()
    {
        this.isLockCameraMove = false;
    }

    /// <summary>
    /// Flat record serialized with JsonUtility. SetToJson fills it from the game master, and
    /// LoadData copies back only the boss maps, secret flags, bug items, move budget and hints.
    /// </summary>
    public class InGameSaveData
    {
        public int LeftTurn;
        public bool GetSecretCode;
        public bool IsChallengeNPCState;
        public bool IsBeatSecretBoss;
        public int LastMoveableAmount;
        public string LastMapName = "";
        public string[] LastUnlockBossMap = new string[0];
        public int[] BugSecretItem = new int[0];
        /// <summary>
        /// The -1 defaults stay in place until SetToJson overwrites them.
        /// </summary>
        public int LastStopMasuUid = -1;
        public int ChallengeNPCid = -1;
        /// <summary>
        /// The NPC dictionary flattened into alternating key/value entries in enumeration order,
        /// e.g. {3: 10, 7: 22} becomes [3, 10, 7, 22], so the length is always even.
        /// </summary>
        public int[] NpcMasuIdDictionary = new int[0];
        public string[] LevelMaxHint = new string[0];

        /// <summary>
        /// As a nested class it can read the private remainTurn_. It needs mapLoader, Player and
        /// Player.currentStopMasu to be set, and returns the JSON of this object after filling it.
        /// </summary>
        public string SetToJson(DRAGameMaster gameMaster)
        {
            this.LastMapName = gameMaster.mapLoader.CurrentMapName.ToString();
            this.LeftTurn = gameMaster.remainTurn_;
            this.LastUnlockBossMap = gameMaster.LastUnlockBossMap.ToArray();
            this.LastStopMasuUid = gameMaster.Player.currentStopMasu.uId;
            this.GetSecretCode = gameMaster.isGotSecretCode;
            this.IsBeatSecretBoss = gameMaster.isBeatSecretBoss;
            this.ChallengeNPCid = gameMaster.mapLoader.GetChallengeNPCID();
            this.IsChallengeNPCState = gameMaster.Player.isGotChallengeCardState;
            this.BugSecretItem = gameMaster.isGotBugSecretItem.ToArray();
            this.LevelMaxHint = gameMaster.levelMaxHint.ToArray();
            var npcMasuIds = new List<int>();
            foreach (KeyValuePair<int, int> pair in gameMaster.mapLoader.GetNowActiveNpcMasuIdDictionary())
            {
                npcMasuIds.Add(pair.Key);
                npcMasuIds.Add(pair.Value);
            }

            this.NpcMasuIdDictionary = npcMasuIds.ToArray();
            this.LastMoveableAmount = gameMaster.canMoveAmount;
            return JsonUtility.ToJson(this);
        }
    }
}
