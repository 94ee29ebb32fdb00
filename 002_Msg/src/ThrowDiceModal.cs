/*
 * Runs the dice-throw modal of the board movement phase: it rolls a die, plays the die animation
 * and then hands control to gamepad handlers that move the player one Masu at a time or confirm a
 * distant Masu for automatic movement. OnActivateWidget chooses one of three modes. A special
 * throw only reports a scaled result through OnClose. A normal throw writes canMoveAmount and,
 * when the animation ends, runs ActiveReachableMasuAndSetRemainStepNumber, which binds the
 * handlers through SetSelectingMasuEvent. A skip uses the stored canMoveAmount and binds the
 * handlers at once. The D-pad handler records each manual step in dPadMovedMasuLog, and
 * ControllerDPadCheck later replays those steps in reverse so the player walks back before
 * following a confirmed auto path. Time.timeScale is shared between the speed-up methods and the
 * movement handlers, which reset it to 1 whenever a new step starts.
 */
using DG.Tweening;
using RSG;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Every gamepad callback goes through the single SimpleGamePadCatcher in SGPC. Each mode or phase
/// therefore rebinds or nulls its actions before the next phase begins, so that an earlier handler
/// cannot fire in a later phase.
/// </summary>
public class ThrowDiceModal : Modal
{
    /// <summary>
    /// Set only in normal and skip modes, so a special-throw modal opened on top never replaces the
    /// main modal reference.
    /// </summary>
    public static ThrowDiceModal Instance;

    /// <summary>
    /// Reassigned in OnActivateWidget to the parent of whichever move-count text the current
    /// language uses, so any value set in the Inspector is overwritten.
    /// </summary>
    public GameObject MoveAbleContainer;
    public GameObject SpExploreMapContainer;
    public GameObject ConsoleExploreMapContainer;
    /// <summary>
    /// Chosen by checkPlatformUI from the mobile or console container and shown once moves can be
    /// selected; the null checks allow either container to be left unassigned.
    /// </summary>
    public GameObject ExploreMapContainer;
    
    public Button ExploreMapButton;
    public Button SpeedUpButton;
    public CanvasGroup DiceCanvasGroup;
    public CanvasGroup CancelDiceCanvasGroup;
    public CanvasGroup YesNoCanvasGroup;
    public CanvasGroup MessageCanvasGroup;

    public Button DiceButton;
    /// <summary>
    /// One of these two texts becomes DiceNumberText according to the language, and the parent
    /// object of the other is hidden.
    /// </summary>
    public TextMeshProUGUI DiceNumberText_Other;
    public TextMeshProUGUI DiceNumberText_En;
    public TextMeshProUGUI DiceNumberText;
    public TextMeshProUGUI DicePowerText;

    public DiceController DiceController;

    /// <summary>
    /// True from the moment the die is thrown until the end-of-animation work finishes; in special
    /// mode it is cleared in the animation-end listener.
    /// </summary>
    public bool isThrowingDice = false;
    /// <summary>
    /// Chosen once per activation from the "SpcialThrow" option; it also stops SetDiceResultNumber
    /// from touching the move hints.
    /// </summary>
    public bool isSpcialThrow = false;
    public bool isSkipThrowDice = false;
    /// <summary>
    /// Together with oriSpeed, this lets EndSpeedUp restore the time scale only when StartSpeedUp
    /// actually raised it.
    /// </summary>
    private bool isAtSpeedUp = false;
    /// <summary>
    /// Holds the "ButtonCoolDown" entry, which is reset to 0.25 s on each activation; Enter and
    /// Cancel presses are ignored until it has expired, so a press carried over from the previous
    /// screen cannot trigger the die.
    /// </summary>
    public Timer<string> timer_ = new Timer<string>();
    
    public SimpleGamePadCatcher SGPC;
    /// <summary>
    /// Set by the D-pad handler when it starts a step and cleared by the right-stick handler, which
    /// then switches the camera to the explore top view.
    /// </summary>
    public bool hasPadMoving = false;
    /// <summary>
    /// While true, Cancel and the speed-up methods raise the time scale instead of sending the
    /// camera back to the character.
    /// </summary>
    public bool hasPadMovingAndLockCancelButton = false;
    /// <summary>
    /// Raised during the far-distance fade in CameraBackToCharacter; the D-pad handler refuses to
    /// move while it is set.
    /// </summary>
    private bool isCameraBackingToCharacter = false;
    public bool useRightStickToMove = false;

    /// <summary>
    /// The Masu currently highlighted for confirmation; ChangeMarkTexture recolours its hint mark,
    /// so it must be assigned before that call.
    /// </summary>
    public Masu OnSelectingMasuByController = null;
    /// <summary>
    /// The ordered walk made with the D-pad. Index 0 is the Masu where the walk started and the
    /// last entry is the latest target. Stepping back onto the second-last entry removes the last
    /// one, and once only the start entry is left the list is emptied.
    /// </summary>
    public List<CharacterMoveDirectionHint.moveableMasuInfo> dPadMovedMasuLog = new List<CharacterMoveDirectionHint.moveableMasuInfo>();
    /// <summary>
    /// Kept in step with dPadMovedMasuLog (pushed and popped on the same steps), but only the log
    /// is read when paths are rebuilt.
    /// </summary>
    public Stack<CharacterMoveDirectionHint.moveableMasuInfo> dPadMoveMasuStack = new Stack<CharacterMoveDirectionHint.moveableMasuInfo>();
    /// <summary>
    /// Remembers the last D-pad target, so holding a direction does not start the same step again
    /// on every axis callback.
    /// </summary>
    public Masu dPadLastMasu = null;
    /// <summary>
    /// True while CheckMoveTarget waits for the yes/no dialog, so callers can avoid opening a
    /// second confirmation.
    /// </summary>
    public bool IsCheckingMoveTarget { get; private set; }

    /// <summary>
    /// Time scale saved by StartSpeedUp and restored by EndSpeedUp.
    /// </summary>
    private float oriSpeed = 1;
    /// <summary>
    /// The raw die face, before the debug power multiplier is applied; the die animation is preset
    /// with this value.
    /// </summary>
    public int normalDiceResult;

    private string diceNumberTextTemplate;

    /// <summary>
    /// The button controlled here is shown after a throw when NeedShowButton is set, hidden once an
    /// automatic move starts, and clicked through the Up button.
    /// </summary>
    [Header("出入口ボール")]
    public PassingEntranceButtonController PassingEntranceButtonController;

    /// <summary>
    /// Activation entry point. It reads the mode flags from the option, binds the Enter, Cancel and
    /// dice-button handlers for that mode, and finally fades the dice panel in. ModalResult starts
    /// at -1, which DoCancel also uses, so closing without a throw reports -1.
    /// </summary>
    public override void OnActivateWidget(ModalOption Option)
    {
        ModalResult = -1;
        isSpcialThrow = Option.GetBoolParam("SpcialThrow", false);
        isSkipThrowDice = Option.GetBoolParam("SkipThrowDice", false);

        // The option key is read exactly as spelled here; when true, no cancel is offered before a
        // normal throw.
        var forceThrow = Option.GetBoolParam("ForaceThrow", false);
        var isAbilityMasu = Option.GetBoolParam("AbilityMasu", false);

        timer_.SetTimerWithSeconds("ButtonCoolDown", 0.25f);

        // Must run before any use of ExploreMapContainer, since it selects which platform
        // container that field points to.
        checkPlatformUI();
        if (CommonTextManager.CurrentUseLanguage == LanguageKey.US)
        {
            DiceNumberText = DiceNumberText_En;
            DiceNumberText_Other.transform.parent.gameObject.SetActive(false);
        } else {
            DiceNumberText = DiceNumberText_Other;
            DiceNumberText_En.transform.parent.gameObject.SetActive(false);
        }

        // Follows the language choice above, so the move counter that is shown and hidden later is
        // the visible one.
        MoveAbleContainer = DiceNumberText.transform.parent.gameObject;

        diceNumberTextTemplate = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "move_left");

        // Special throw: the result is only returned to the caller through OnClose, and the modal
        // destroys itself; canMoveAmount is never changed in this branch.
        if (isSpcialThrow)
        {
            SGPC.Enter_ButtonDownAction = () =>
            {
                if (!timer_.IsEndTime("ButtonCoolDown"))
                    return;
                // Clearing its own action makes Enter a one-shot, and the dice button is disabled
                // as well, so a second press cannot throw twice.
                SGPC.Enter_ButtonDownAction = null;
                DiceButton.onClick.Invoke();
                DiceButton.interactable = false;
                return;
            };

            SGPC.Cancel_ButtonDownAction = () =>
            {
                if (!timer_.IsEndTime("ButtonCoolDown"))
                    return;
                AudioSystem.Common_CancelSe();
                DoCancel();
            };

            AudioSystem.SetAroundBgm("DRA_SE_020");
            AudioSystem.PlayAroundBgm();

            // A default ThrowDiceContorl is used when no parameter is passed, so MinNumber,
            // MaxNumber and Power then take that type's default values.
            var cont = new ThrowDiceContorl();
            if (Option.Param != null)
            {
                cont = (ThrowDiceContorl)Option.Param;
            }

            DiceButton.onClick.AddListener(() =>
            {
                // The range is clamped inside GetDiceResult(min, max) and the face is multiplied
                // by Power in ThrowDiceWithResultAndPower, which stores the product in
                // ModalResult.
                ThrowDiceWithResultAndPower(GetDiceResult(cont.MinNumber, cont.MaxNumber), cont.Power);
            });

            // Removing earlier listeners keeps the die's end event from also running handlers left
            // by another modal that uses the same DiceController.
            DiceController.AnimationEndEvent.RemoveAllListeners();
            DiceController.AnimationEndEvent.AddListener(() =>
            {
                // The promise is resolved and the object destroyed only after the 0.7 s fade-out
                // completes, so the caller sees the result once the die has disappeared.
                DiceTextureFade(false, () =>
                {
                    OnClose.Resolve(ModalResult);
                    Destroy(this.gameObject);
                });
                SetDiceResultNumber();
                isThrowingDice = false;
            });

            // When AbilityMasu is false, the cancel panel is hidden and the explore-map button
            // shown; when it is true, only the explore-map button is hidden.
            if (!isAbilityMasu)
            {
                hideCanvasGroup(CancelDiceCanvasGroup);
                ExploreMapButton.gameObject.SetActive(true);
            }
            else
            {
                ExploreMapButton.gameObject.SetActive(false);
            }
        }
        else
        {
            Instance = this;
            // Normal throw: the die click calls ThrowDice, and the end of the animation starts the
            // coroutine that computes reachable Masu and binds movement input.
            if (!isSkipThrowDice)
            {
                SGPC.Enter_ButtonDownAction = () =>
                {
                    if (!timer_.IsEndTime("ButtonCoolDown"))
                        return;

                    SGPC.Enter_ButtonDownAction = null;
                    DiceButton.onClick.Invoke();
                    DiceButton.interactable = false;
                };

                AudioSystem.SetAroundBgm("DRA_SE_020");
                AudioSystem.PlayAroundBgm();

                // Camera free-look is turned off while the die is pending;
                // ActiveReachableMasuAndSetRemainStepNumber turns camera movement back on
                // afterwards.
                DRAGameMaster.Instance.ExitCameraMoveMode();
                ExploreMapButton.gameObject.SetActive(false);
                DiceButton.onClick.AddListener(() =>
                {
                    ThrowDice();
                });

                DiceController.AnimationEndEvent.RemoveAllListeners();
                DiceController.AnimationEndEvent.AddListener(() =>
                {
                    // Running this as a coroutine lets the handler return at once, while the Masu
                    // calculation spans several frames.
                    StartCoroutine(ActiveReachableMasuAndSetRemainStepNumber());
                });

                if (!forceThrow)
                {
                    showCanvasGroup(CancelDiceCanvasGroup);
                    ExploreMapButton.gameObject.SetActive(false);
                    SGPC.Cancel_ButtonDownAction = () =>
                    {
                        if (!timer_.IsEndTime("ButtonCoolDown"))
                            return;

                        // Input is locked before DoCancel closes the modal, so no further pad
                        // events reach handlers that are still bound.
                        SGPC.LockGamePadInputAndClearSelect();
                        AudioSystem.Common_CancelSe();
                        DoCancel();
                    };
                }
                else
                {
                    hideCanvasGroup(CancelDiceCanvasGroup);
                }
            }
            else
            {
                //サイコロスキップ일때
                ModalResult = 1;

                DRAGameMaster.Instance.ExitCameraMoveMode();
                DiceCanvasGroup.interactable = false;
                UpdateMoveAmount(DRAGameMaster.Instance.canMoveAmount);
                MoveAbleContainer.SetActive(true);
                DiceButton.gameObject.SetActive(false);
                SetDiceResultNumber();
                DRAUserData.Instance.IkuseiData.DoSave();
                CharacterMoveDirectionHint.Instance.EnableShowDirections(true);
                DRAGameMaster.Instance.isAllowCameraMove = true;
                if (ExploreMapContainer != null)
                    ExploreMapContainer.SetActive(true);
                hideCanvasGroup(CancelDiceCanvasGroup);

                SGPC.UnlockGamePadInput();
                SGPC.Cancel_ButtonDownAction = () =>
                {
                    // Cancel does nothing only while the character is moving with steps left;
                    // otherwise it plays the cancel sound and brings the camera back to the
                    // character. SetSelectingMasuEvent below replaces this action with its own
                    // Cancel handler.
                    if (DRAGameMaster.Instance.isCharacterMoveing ||
                        DRAGameMaster.Instance.Player.isMoving)
                    {
                        if (DRAGameMaster.Instance.canMoveAmount > 0)
                        {
                            return;
                        }
                    }

                    AudioSystem.Common_CancelSe();
                    CameraBackToCharacter();
                };

                SetSelectingMasuEvent();
            }
        }

        // Runs in every mode, so the dice panel always fades in from alpha 0 over 0.5 s.
        showCanvasGroup(DiceCanvasGroup);
        DiceTextureFade(true);

        PassingEntranceButtonController.InitializeButtonSetting();
    }

    /// <summary>
    /// Picks the mobile container when GameSetting.IsMobilePlatform is true and the console
    /// container otherwise.
    /// </summary>
    private void checkPlatformUI()
    {
        if ( GameSetting.IsMobilePlatform )
            ExploreMapContainer = SpExploreMapContainer;
        else
            ExploreMapContainer = ConsoleExploreMapContainer;
    }

    /// <summary>
    /// Binds the movement-phase pad handlers: Up for the entrance button, Enter to confirm the Masu
    /// nearest the screen centre, Axis for single D-pad steps, RAxis to return to the top view,
    /// LAxis to clear the selection, and Cancel for speed-up or camera return. Enter and both axis
    /// actions are nulled first, so calling this twice leaves one binding of each.
    /// </summary>
    public void SetSelectingMasuEvent()
    {
        ExploreMapButton.interactable = true;
        ExploreMapButton.gameObject.SetActive(true);
        SGPC.UnlockGamePadInput();

        SGPC.Enter_ButtonDownAction = null;
        SGPC.LAxis_ButtonAction = null;
        SGPC.Axis_ButtonAction = null;
        SGPC.Up_ButtonDownAction = () =>
        {
            // Ignored while a yes/no dialog is open, so the entrance action cannot run on top of a
            // confirmation.
            if (PassingEntranceButtonController.NeedShowButton && !Browser.ExistModal("YesNoDialogueModal"))
                PassingEntranceButtonController.OnButtonClick();
        };
        SGPC.Enter_ButtonDownAction = () =>
        {
            var player = DRAGameMaster.Instance.Player;

            if (Browser.ExistModal("YesNoDialogueModal"))
                return;

            // The guard rejects confirmation when no steps remain, while anything is moving, or
            // while the camera is in transit.
            if (DRAGameMaster.Instance.canMoveAmount == 0 ||
                DRAGameMaster.Instance.isCharacterMoveing ||
                player.isMoving ||
                DRAGameMaster.Instance.mainGameCameraStateMachine.isCameraMoveing)
                return;

            var result = CharacterMoveDirectionHint.Instance.GetMoveableMasuList();
            var cameraTarget = DRAGameMaster.Instance.CameraFollowAndAimTarget;
            // The ray passes through the exact screen centre; if it hits nothing on
            // RaycastWorkableLayer, the camera target position is used instead, so a distance
            // reference always exists.
            var ray = DRAGameMaster.Instance.mainCamera.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
            var hitPosition = cameraTarget.position;

            if (Physics.Raycast(ray, out var hit, Mathf.Infinity, DRAGameMaster.Instance.RaycastWorkableLayer))
            {
                Debug.DrawLine(ray.origin, hit.point, Color.red, 2f);
                hitPosition = hit.point;
            }

            Debug.Log($"HitPos:{hitPosition}\n==============");
            //距離でソート
            result.Sort((a, b) =>
            {
                var val1 = Vector3.Distance(a.masu.GetPosition(), hitPosition);
                var val2 = Vector3.Distance(b.masu.GetPosition(), hitPosition);
                Debug.Log($"A:{val1} : B:{val2}");
                return val1.CompareTo(val2);
            });

            // The list of moveable Masu must not be empty, because First() throws on an empty
            // list. After the sort it returns the reachable Masu closest to the centre hit; for
            // example, distances of 3.2 and 1.5 select the second Masu.
            var hitMasu = result.First().masu;

            // Moves the camera target onto the chosen Masu over 0.5 s; the Yes path kills this
            // tween if it is still running.
            cameraTarget.DOMove(result.First().masu.GetPosition(), .5f);
            OnSelectingMasuByController = hitMasu;
            ChangeMarkTexture(CharacterMoveDirectionHint.Instance.onSelectMarkSprite);

            if (OnSelectingMasuByController != null)
            {
                var selectedMasu = OnSelectingMasuByController;
                var param = new YesNoDialogueOption();
                param.yesNoWindowType = YesNoWindowType.Rectangle;
                param.Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_stop");
                // Input stays locked while the dialog is open; the No path unlocks it again, and
                // the Yes path keeps it locked for the automatic move.
                SGPC.LockGamePadInput();
                OffScreenArrowMarker.Instance.ShowEnable(false);
                Browser.ShowModal<bool>("YesNoDialogueModal", option: new ModalOption() { Param = param })
                .Then(res =>
                {
                    if (res)
                    {
                        if (OffScreenArrowMarker.Instance)
                            OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
                        SGPC.BindDefaultButtonAndAutoSelect(null);
                        DOTween.Kill(DRAGameMaster.Instance.CameraFollowAndAimTarget);

                        // When the selected Masu is not one the player's direction hint can reach,
                        // the Yes answer returns here with the camera tween already stopped.
                        var false_or_break_masu = !player.moveDirectionHint
                                                         .IsHitMoveableMaus(selectedMasu);
                        if (false_or_break_masu)
                        {
                            return;
                        }

                        // Every pad action is cleared before the automatic move starts, so no
                        // D-pad step or new confirmation can interfere with it. Cancel is rebound
                        // below to speed up only.
                        OnSelectingMasuByController = null;
                        SGPC.Enter_ButtonDownAction = null;
                        SGPC.LAxis_ButtonAction = null;
                        SGPC.Axis_ButtonAction = null;
                        SGPC.Up_ButtonDownAction = null;
                        SGPC.Cancel_ButtonDownAction = null;
                        SGPC.LockGamePadInput();
                        useRightStickToMove = true;

                        CharacterMoveDirectionHint.Instance.EnableShowDirections(false);

                        var cameraToCharcterDistance = Vector3.Distance(DRAGameMaster.Instance.CameraFollowAndAimTarget.position, DRAGameMaster.Instance.Player.GetPosition());
                        if (cameraToCharcterDistance > 5)
                        {
                            // The fade-out lasts 0.1 × distance / 25 seconds, clamped to 0.1–1 s.
                            // A distance of 50 gives 0.2 s, a distance of 10 gives 0.04 s, raised
                            // to 0.1 s, and a distance of 300 gives 1.2 s, capped at 1 s.
                            Browser.FadeOut(Mathf.Min(Mathf.Max(0.1f * cameraToCharcterDistance / 25f, 0.1f), 1))
                            .Then(() =>
                            {
                                DRAGameMaster.Instance.DoResetCameraPosition();
                            Browser.FadeIn(1);
                            }).Then(() =>
                          {
                              // The FadeIn promise is not returned from the previous step, so this
                              // coroutine starts right after the camera reset, without waiting for
                              // the fade-in to finish.
                              StartCoroutine(ControllerDPadCheck(selectedMasu));
                          });
                        }
                        else
                        {
                            StartCoroutine(ControllerDPadCheck(selectedMasu));
                        }

                        SGPC.Cancel_ButtonDownAction = () =>
                        {
                            if (DRAGameMaster.Instance.isCharacterMoveing ||
                        DRAGameMaster.Instance.Player.isMoving)
                            {
                                // Cancel only raises the time scale to the high-move option, and
                                // only while steps remain; it never lowers a faster speed.
                                if (DRAGameMaster.Instance.canMoveAmount > 0 && Time.timeScale < GameMainParameter.Instance.Option_HighMoveSpeed)
                                    Time.timeScale = GameMainParameter.Instance.Option_HighMoveSpeed;
                            }
                        };
                    }
                    else
                    {
                        OffScreenArrowMarker.Instance.ShowEnable(true);
                        SGPC.UnlockGamePadInput();
                        ChangeMarkTexture(CharacterMoveDirectionHint.Instance.unSelectMarkSprite);
                        SimpleGuideController.Instance.ShowGudieByPageOrModalChange(nameof(ThrowDiceModal));
                    }
                });
            }
        };

        // D-pad stepping. Left, right, up and down are tested in that order against a 0.75
        // threshold, and the first one that returns a Masu wins. A diagonal such as (-0.9, 0.9)
        // goes left when a left Masu exists, and up otherwise.
        SGPC.Axis_ButtonAction = (axis) =>
        {
            var player = DRAGameMaster.Instance.Player;

            if (Browser.ExistModal("YesNoDialogueModal"))
                return;

            if (DRAGameMaster.Instance.canMoveAmount == 0 ||
                DRAGameMaster.Instance.isCharacterMoveing ||
                player.isMoving ||
                DRAGameMaster.Instance.mainGameCameraStateMachine.ThrowDiceMoveing ||
                DRAGameMaster.Instance.mainGameCameraStateMachine.isCameraMoveing ||
                isCameraBackingToCharacter)
                return;

            Masu directionPath = null;
            GoDirection go = GoDirection.None;
            if (axis.x < -.75f && directionPath == null)
            {
                directionPath = CharacterMoveDirectionHint.Instance.getDirectionMasu(player.currentStopMasu.leftPath, GoDirection.Left);
                go = GoDirection.Left;
            }

            if (axis.x > .75f && directionPath == null)
            {
                directionPath = CharacterMoveDirectionHint.Instance.getDirectionMasu(player.currentStopMasu.rightPath, GoDirection.Right);
                go = GoDirection.Right;
            }

            if (axis.y > .75f && directionPath == null)
            {
                directionPath = CharacterMoveDirectionHint.Instance.getDirectionMasu(player.currentStopMasu.upPath, GoDirection.Up);
                go = GoDirection.Up;
            }

            if (axis.y < -.75f && directionPath == null)
            {
                directionPath = CharacterMoveDirectionHint.Instance.getDirectionMasu(player.currentStopMasu.downPath, GoDirection.Down);
                go = GoDirection.Down;
            }

            Debug.Log($"Next =>{directionPath}");

            // For a current Masu whose trimmed name is a key here, a vertical press that found no
            // Masu uses the raw path in the mapped direction. The mapped direction is used
            // whichever of up or down was pressed.
            var revertMapping = new Dictionary<string, GoDirection>();
            revertMapping.Add("14", GoDirection.Down);
            revertMapping.Add("15", GoDirection.Down);
            revertMapping.Add("41", GoDirection.Up);
            revertMapping.Add("51", GoDirection.Up);

            // The suffix after the last underscore in the current Masu's name is the key looked up
            // in revertMapping.
            var currentMasuName = player.currentStopMasu.gameObject.name;
            TrimMasuName(ref currentMasuName);

            if (directionPath == null && revertMapping.ContainsKey(currentMasuName))
            {
                if (go == GoDirection.Up || go == GoDirection.Down)
                {
                    var afterConv = revertMapping[currentMasuName];
                    //移動規制を突破して直前のマスに戻ってしまわないように別管理の移動先に入れる
                    switch (afterConv)
                    {
                        case GoDirection.Up:
                            directionPath = player.currentStopMasu.upPath;
                            go = GoDirection.Up;
                            break;
                        case GoDirection.Down:
                            directionPath = player.currentStopMasu.downPath;
                            go = GoDirection.Down;
                            break;
                    }
                }
            }

            if (directionPath != null)
            {
                // A target equal to the previous one is ignored, so a held stick starts each step
                // only once.
                if (dPadLastMasu != directionPath)
                {
                    dPadLastMasu = directionPath;
                }
                else
                {
                    return;
                }

                if (OffScreenArrowMarker.Instance)
                    OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
                hasPadMoving = true;

                // Example: start at A and step to B, giving a log of [A,B]. Stepping to C compares
                // C with A, which differs, so the log becomes [A,B,C]. Stepping back to B matches
                // the second-last entry B, so C is removed. Stepping back to A removes B, leaving
                // only [A], so the log is emptied.
                if (dPadMovedMasuLog.Count > 1)
                {
                    Debug.Log($"Check last n -2 Masu:{dPadMovedMasuLog[dPadMovedMasuLog.Count - 2].masu} Next:{directionPath}");
                    if (dPadMovedMasuLog[dPadMovedMasuLog.Count - 2].masu != directionPath)
                    {
                        dPadMoveMasuStack.Push(
                                               new CharacterMoveDirectionHint.moveableMasuInfo()
                                               {
                                                   masu = directionPath,
                                                   goDirectionFromCharacter = go
                                               });
                        dPadMovedMasuLog.Add(
                                               new CharacterMoveDirectionHint.moveableMasuInfo()
                                               {
                                                   masu = directionPath,
                                                   goDirectionFromCharacter = go
                                               });
                        Debug.Log($"ADD Masu:{directionPath.name} Count:{dPadMovedMasuLog.Count}");
                    }
                    else
                    {
                        dPadMoveMasuStack.Pop();
                        if (dPadMoveMasuStack.Count == 1)
                        {
                            dPadMoveMasuStack = new Stack<CharacterMoveDirectionHint.moveableMasuInfo>();
                        }

                        dPadMovedMasuLog.RemoveAt(dPadMovedMasuLog.Count - 1);

                        if (dPadMovedMasuLog.Count == 1)
                        {
                            dPadMovedMasuLog = new List<CharacterMoveDirectionHint.moveableMasuInfo>();
                        }
                        Debug.Log($"Remove Masu:{directionPath.name} Count:{dPadMovedMasuLog.Count}");
                    }
                }
                else
                {
                    // The first step of a walk seeds both the stack and the log with the starting
                    // Masu, which has no direction, followed by the target.
                    dPadMoveMasuStack.Push(
                                           new CharacterMoveDirectionHint.moveableMasuInfo()
                                           {
                                               masu = player.currentStopMasu
                                           });
                    dPadMoveMasuStack.Push(
                                           new CharacterMoveDirectionHint.moveableMasuInfo()
                                           {
                                               masu = directionPath,
                                               goDirectionFromCharacter = go
                                           });

                    dPadMovedMasuLog.Add(
                                           new CharacterMoveDirectionHint.moveableMasuInfo()
                                           {
                                               masu = player.currentStopMasu
                                           });
                    dPadMovedMasuLog.Add(
                                           new CharacterMoveDirectionHint.moveableMasuInfo()
                                           {
                                               masu = directionPath,
                                               goDirectionFromCharacter = go
                                           });
                    Debug.Log($"ADD Masu:{directionPath.name} Count:{dPadMovedMasuLog.Count}");
                }

                // Each new step resets any speed-up to normal time.
                Time.timeScale = 1;
                // The move starts from the current Masu's raw path in the chosen direction, not
                // from directionPath.
                switch (go)
                {
                    case GoDirection.Up:
                        player.caculateGoDirectionAndStartMoveAction(player.currentStopMasu.upPath);
                        break;
                    case GoDirection.Down:
                        player.caculateGoDirectionAndStartMoveAction(player.currentStopMasu.downPath);
                        break;
                    case GoDirection.Left:
                        player.caculateGoDirectionAndStartMoveAction(player.currentStopMasu.leftPath);
                        break;
                    case GoDirection.Right:
                        player.caculateGoDirectionAndStartMoveAction(player.currentStopMasu.rightPath);
                        break;
                }

                hasPadMovingAndLockCancelButton = true;
            }
        };

        // While the character is idle and a D-pad walk has happened, the right stick clears the
        // pad-move flags, resets the time scale, and switches a normal view to the explore-map top
        // view.
        SGPC.RAxis_ButtonAction = (axis) =>
        {
            if (DRAGameMaster.Instance.Player.isMoving || DRAGameMaster.Instance.isCharacterMoveing)
                return;

            var player = DRAGameMaster.Instance.Player;
            if (Browser.ExistModal("YesNoDialogueModal"))
                return;
            if (DRAGameMaster.Instance.canMoveAmount == 0 ||
                DRAGameMaster.Instance.isCharacterMoveing ||
                player.isMoving ||
                DRAGameMaster.Instance.mainGameCameraStateMachine.isCameraMoveing ||
                DRAGameMaster.Instance.mainGameCameraStateMachine.ThrowDiceMoveing)
                return;

            if (hasPadMoving)
            {
                hasPadMoving = false;
                hasPadMovingAndLockCancelButton = false;
                Time.timeScale = 1;
                if (DRAGameMaster.Instance.mainGameCameraStateMachine.IsOnAnyNormalView())
                {
                    DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeToExploreMapState();
                    DRAGameMaster.Instance.mainGameCameraStateMachine.SetNormalExploreTopViewAfterThrowDice();
                    DRAGameMaster.Instance.isCameraMoving = true;
                }
            }
        };

        // Moving the left stick removes the selection highlight and disables the explore-map
        // button, except while the throw camera move is running.
        SGPC.LAxis_ButtonAction = (axis) =>
        {
            if (!DRAGameMaster.Instance.mainGameCameraStateMachine.ThrowDiceMoveing)
            {
                ExploreMapButton.interactable = false;
                ChangeMarkTexture(CharacterMoveDirectionHint.Instance.unSelectMarkSprite);
            }
        };

        // While any movement is running, Cancel only speeds up to 2x (this happens only when the
        // pad-move flag is set). With no movement, it plays the cancel sound and sends the camera
        // back to the character.
        SGPC.Cancel_ButtonDownAction = () =>
        {
            if (DRAGameMaster.Instance.isCharacterMoveing ||
                        (DRAGameMaster.Instance.Player.isMoving && DRAGameMaster.Instance.canMoveAmount > 0) ||
                        hasPadMovingAndLockCancelButton)
            {
                if (hasPadMovingAndLockCancelButton && Time.timeScale < 2f)
                    Time.timeScale = 2f;
                return;
            }

            AudioSystem.Common_CancelSe();
            CameraBackToCharacter();
        };
    }

    /// <summary>
    /// Coroutine version of the Enter confirmation for a Masu the caller supplies. On Yes it also
    /// clears the moveable Masu list, and on No it shows the entrance button again. Both flags are
    /// reset when the dialog's promise finishes, not when the later fade or automatic move ends.
    /// </summary>
    public IEnumerator CheckMoveTarget(Masu hitMasu)
    {
        IsCheckingMoveTarget = true;
        OnSelectingMasuByController = hitMasu;
        ChangeMarkTexture(CharacterMoveDirectionHint.Instance.onSelectMarkSprite);
        SGPC.LockGamePadInput();
        OffScreenArrowMarker.Instance.ShowEnable(false);
        var param = new YesNoDialogueOption();
        param.yesNoWindowType = YesNoWindowType.Rectangle;
        param.Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_stop");
        // Waiting on the promise through AsCoroutine keeps the lines after it from running until
        // the dialog has resolved and its Then handler has run.
        yield return Browser.ShowModal<bool>("YesNoDialogueModal", option: new ModalOption() { Param = param })
        .Then(res =>
        {
            if (res)
            {
                if (OffScreenArrowMarker.Instance)
                    OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
                SGPC.BindDefaultButtonAndAutoSelect(null);
                DOTween.Kill(DRAGameMaster.Instance.CameraFollowAndAimTarget);
                var isHitMoveableMaus = DRAGameMaster.Instance.Player
                                                    .moveDirectionHint
                                                    .IsHitMoveableMaus(hitMasu);
                if (!isHitMoveableMaus)
                {
                    return;
                }
                OnSelectingMasuByController = null;
                SGPC.Enter_ButtonDownAction = null;
                SGPC.LAxis_ButtonAction = null;
                SGPC.Axis_ButtonAction = null;
                SGPC.Up_ButtonDownAction = null;
                SGPC.Cancel_ButtonDownAction = null;
                SGPC.LockGamePadInput();
                useRightStickToMove = true;
                CharacterMoveDirectionHint.Instance.EnableShowDirections(false);
                CharacterMoveDirectionHint.Instance.ClearMoveableMasuList();
                var cameraToCharcterDistance = Vector3.Distance(DRAGameMaster.Instance.CameraFollowAndAimTarget.position, DRAGameMaster.Instance.Player.GetPosition());
                if (cameraToCharcterDistance > 5)
                {
                    Browser.FadeOut(Mathf.Min(Mathf.Max(0.1f * cameraToCharcterDistance / 25f, 0.1f), 1))
                     .Then(() =>
                     {
                         DRAGameMaster.Instance.DoResetCameraPosition();
                         Browser.FadeIn(1);
                     }).Then(() =>
                   {
                   StartCoroutine(ControllerDPadCheck(hitMasu));
                   });
                }
                else
                {
                    StartCoroutine(ControllerDPadCheck(hitMasu));
                }
                SGPC.Cancel_ButtonDownAction = () =>
                {
                    if (DRAGameMaster.Instance.isCharacterMoveing ||
                        DRAGameMaster.Instance.Player.isMoving)
                    {
                        if (DRAGameMaster.Instance.canMoveAmount > 0 && Time.timeScale < GameMainParameter.Instance.Option_HighMoveSpeed)
                            Time.timeScale = GameMainParameter.Instance.Option_HighMoveSpeed;
                    }
                };
            }
            else
            {
                if (PassingEntranceButtonController.NeedShowButton)
                {
                    PassingEntranceButtonController.ShowButton();
                }
                OffScreenArrowMarker.Instance.ShowEnable(true);
                SGPC.UnlockGamePadInput();
                ChangeMarkTexture(CharacterMoveDirectionHint.Instance.unSelectMarkSprite);
                SimpleGuideController.Instance.ShowGudieByPageOrModalChange(nameof(ThrowDiceModal));
            }
        }).AsCoroutine();
        DRAGameMaster.Instance.IsShowDialog = false;
        IsCheckingMoveTarget = false;
    }

    /// <summary>
    /// Writes the texture into _MainTex of the first material on the MeshRenderer of the hint
    /// mark's first grandchild (child 0 of child 0). Nothing happens when no Masu is selected or it
    /// has no hint mark.
    /// </summary>
    private void ChangeMarkTexture(Texture newTexture)
    {
        if(OnSelectingMasuByController != null && 
            OnSelectingMasuByController.HintMark != null)
            OnSelectingMasuByController.HintMark.transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().materials[0].SetTexture("_MainTex", newTexture);
    }

    /// <summary>
    /// Starts the automatic move to hitMasu, but only when the player can auto-move there. If a
    /// D-pad walk was logged, the walk is first replayed in reverse and joined to the auto path, so
    /// the character goes back along the logged Masu before following the computed route.
    /// </summary>
    public IEnumerator ControllerDPadCheck(Masu hitMasu)
    {
        var Player = DRAGameMaster.Instance.Player;
        if (Player.CheckIsCanAutoMove(hitMasu))
        {
            PassingEntranceButtonController.HideButton();
            //選択肢マスに到達できない場合は最も近い到達可能マスまで移動してから移動する
            var moveLogIndex = dPadMovedMasuLog.Count - 1;
            var moveAmount = DRAGameMaster.Instance.canMoveAmount;
            // A non-empty log means the character has left the Masu where the D-pad walk started,
            // so reachability is recalculated from points along the logged walk.
            if (dPadMovedMasuLog.Count > 0)
            {
                if (!SimpleMessageModal.Instance)
                {
                    var message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "calculating");
                    Browser.ShowModal("SimpleMessageModal?Message=" + message);
                }

                var endLoop = false;
                // Each pass recalculates reachability from one log entry further back, with one
                // more step allowed. For example, with the log [A,B,C] and 2 steps left, the first
                // pass uses C with 2 steps, then checks the auto path's first Masu against B. The
                // loop ends when the index falls below 0 or the first Masu of the path differs
                // from that log entry.
                do
                {
                    CharacterMoveDirectionHint.Instance.skipSpawnHint = true;
                    CharacterMoveDirectionHint.Instance.CalculateNextMovableMasu(moveAmount, true, dPadMovedMasuLog[moveLogIndex].masu);
                    // The hint calculation runs across frames; waiting for isOnCalculating to
                    // clear ensures CheckNewMovableMasu and AutoMovePath read finished results.
                    yield return new WaitUntil(() => !CharacterMoveDirectionHint.Instance.isOnCalculating);
                    CharacterMoveDirectionHint.Instance.CheckNewMovableMasu(moveAmount);
                    moveAmount++;
                    moveLogIndex--;

                    if (Player.CheckIsCanAutoMove(hitMasu))
                    {
                        //新しく計算してもログ地点にたどり着けないときはLOG位置を終点にして破棄する
                        if (moveLogIndex < 0)
                        {
                            endLoop = true;
                        }
                        //新しく計算したAutoMovePath[0]がターゲットに到達できるログ地点ではない
                        else if (DRAGameMaster.Instance.Player.AutoMovePath[0].masu != dPadMovedMasuLog[moveLogIndex].masu)
                        {
                            endLoop = true;
                        }
                        if (SimpleMessageModal.Instance)
                        {
                            SimpleMessageModal.Instance.DoClose();
                            yield return new WaitUntil(() => SimpleMessageModal.Instance == null);
                        }
                    }
                } while (endLoop == false);

                // Takes the log entries after the final index and reverses them. With index 0 and
                // the log [A,B,C], this yields [C,B]. These entries are the same objects as in
                // dPadMovedMasuLog, so the direction changes below also change the log.
                var tempMasuLog = dPadMovedMasuLog.Where(i => dPadMovedMasuLog.IndexOf(i) > moveLogIndex)
                                              .Reverse()
                                              .ToList();
                //逆順なので進行方向も反転する
                foreach (var log in tempMasuLog)
                {
                    revertDir(ref log.goDirectionFromCharacter);
                }
                // After flipping, each entry takes the direction of the entry before it, so it
                // holds the direction used to arrive at it. In [C,B], B gets C's flipped
                // direction, which points from C back to B.
                for (var i = tempMasuLog.Count - 1; i > 0; i--)
                {
                    tempMasuLog[i].goDirectionFromCharacter = tempMasuLog[i - 1].goDirectionFromCharacter;
                }

                //スタートマスの要素は消す
                tempMasuLog.RemoveAt(0);
                Player.ConcatAutoMoveMasu(tempMasuLog);
                if (SimpleMessageModal.Instance)
                {
                    SimpleMessageModal.Instance.DoClose();
                }
            }


            // When both the current and the next Masu trimmed names are keys here, the move
            // direction is forced to the value mapped for the next Masu. For example, "x_14"
            // followed by "y_41" moves Down; any other pair lets the player work out the direction
            // itself.
            var storeMovableInfo = Player.GetAutoMoveNextMasu();
            var revertMapping = new Dictionary<string, GoDirection>();
            revertMapping.Add("14", GoDirection.Up);
            revertMapping.Add("15", GoDirection.Up);
            revertMapping.Add("41", GoDirection.Down);
            revertMapping.Add("51", GoDirection.Down);

            var currentMasuName = Player.currentStopMasu.gameObject.name;
            var nextMasuName = storeMovableInfo.masu.gameObject.name;

            TrimAutoMoveMasuName(ref currentMasuName);
            TrimAutoMoveMasuName(ref nextMasuName);
            if (revertMapping.ContainsKey(currentMasuName) &&
                revertMapping.ContainsKey(nextMasuName))
            {
                Player.currentGoDirection = revertMapping[nextMasuName];
                Player.AutoMovingWithDirection(Player.currentStopMasu, revertMapping[nextMasuName]);
            }
            else
            {
                Player.caculateGoDirectionAndStartMoveAction(storeMovableInfo.masu);
            }

            // The destination's hint mark is shown again once the move has started.
            if (hitMasu.HintMark != null)
            {
                hitMasu.HintMark.SetActive(true);
            }
        }
    }


    /// <summary>
    /// Rolls for a normal throw and is ignored while steps remain. The die animation is preset with
    /// the raw face, while canMoveAmount, ModalResult and lastThrowDiceNumber get the face
    /// multiplied by DebugDicepower. For example, a 4 with a power of 3 shows 4 on the die and
    /// grants 12 steps.
    /// </summary>
    public void ThrowDice()
    {
        if (DRAGameMaster.Instance.canMoveAmount > 0)
        {
            return;
        }

        isThrowingDice = true;

        DiceButton.interactable = false;
        // Cancel is removed and input is locked once the throw starts, so the modal cannot be
        // cancelled during the animation.
        SGPC.Cancel_ButtonDownAction = null;
        SGPC.LockGamePadInput();

        AudioSystem.PauseAroundBgm();
        AudioSystem.PlaySe("DRA_SE_021");
        var result = GetDiceResult();

        if (DRAGameMaster.Instance.DebugDicepower > 1)
            DicePowerText.text = "X" + DRAGameMaster.Instance.DebugDicepower.ToString();

        normalDiceResult = result;
        result *= DRAGameMaster.Instance.DebugDicepower;

        // Unless the debug result is locked, the forced face and the power are reset to 0 and 1,
        // so the following throw rolls normally.
        if (!DRAGameMaster.Instance.isLockDiceResult)
        {
            DRAGameMaster.Instance.DebugDiceResult = 0;
            DRAGameMaster.Instance.DebugDicepower = 1;
        }

        DiceController.PresetDiceResultPoint(normalDiceResult);
        DiceController.SetAnimationTriggerName("Throw");
        DiceController.animator.SetBool("ResetPos", false);

        DiceCanvasGroup.interactable = false;
        ModalResult = result;
        UpdateMoveAmount(result);
        hideCanvasGroup(CancelDiceCanvasGroup);
        DRAGameMaster.Instance.lastThrowDiceNumber = result;
        DRAGameMaster.Instance.canMoveAmount = result;
        // The granted steps are saved immediately after they are written to canMoveAmount.
        DRAUserData.Instance.IkuseiData.DoSave();
        Debug.Log(result);
    }

    /// <summary>
    /// A positive DebugDiceResult overrides the roll; otherwise the integer form of Random.Range
    /// excludes its upper bound, so the result is 1 to 6.
    /// </summary>
    private int GetDiceResult()
    {
        if (DRAGameMaster.Instance.DebugDiceResult > 0)
        {
            return DRAGameMaster.Instance.DebugDiceResult;
        }
        else
        {
            return UnityEngine.Random.Range(1, 7);
        }
    }

    /// <summary>
    /// Clamps the bounds to at least 1 and at most 7 before an integer Random.Range, which excludes
    /// the upper bound. A min of 0 and max of 10 gives 1–6; a min of 2 and max of 4 gives 2 or 3. A
    /// positive DebugDiceResult ignores both bounds.
    /// </summary>
    private int GetDiceResult(int min, int max)
    {
        if (DRAGameMaster.Instance.DebugDiceResult > 0)
        {
            return DRAGameMaster.Instance.DebugDiceResult;
        }
        else
        {
            return UnityEngine.Random.Range(Mathf.Max(min, 1), Mathf.Min(max, 7));
        }
    }

    /// <summary>
    /// Used by the special throw. It stores the face multiplied by power only in ModalResult and
    /// does not touch canMoveAmount or save data. Unlike ThrowDice, it sets ResetPos to true on the
    /// die animator.
    /// </summary>
    public void ThrowDiceWithResultAndPower(int diceResult, int power = 1)
    {
        isThrowingDice = true;

        DiceButton.interactable = false;
        SGPC.LockGamePadInput();

        AudioSystem.PauseAroundBgm();
        AudioSystem.PlaySe("DRA_SE_021");
        var result = diceResult;
        result *= power;
        ModalResult = result;

        // The die preset receives the raw face here, as in ThrowDice.
        DiceController.PresetDiceResultPoint(diceResult);
        DiceController.SetAnimationTriggerName("Throw");
        DiceController.animator.SetBool("ResetPos", true);

        DiceCanvasGroup.interactable = false;
        hideCanvasGroup(CancelDiceCanvasGroup);
    }

    /// <summary>
    /// Refreshes the stop Masu and direction hints in normal and skip modes only; in special mode
    /// it does nothing.
    /// </summary>
    public void SetDiceResultNumber()
    {
        if (!isSpcialThrow)
            CharacterMoveDirectionHint.Instance.CheckNewStopMasuAndShowDirection();
    }

    public void UpdateMoveAmount(int currentMoveAmount, bool skipZeroCheck = false)
    {
        // Writes the plain number; the move-left text loaded earlier is not applied here.
        DiceNumberText.text = string.Format("{0}", currentMoveAmount);
    }

    public void ChangeCameraToTopDown()
    {
        TalentPlanGame.Instance.ChangeCameraToTopDown();
    }

    /// <summary>
    /// Returns the camera to the character while BlockMasuCheck is set. Beyond 5 units it fades
    /// out, resets the camera, and clears the block only after the fade-in and its 0.5 s Delay;
    /// within 5 units it resets at once. The backing flag blocks D-pad steps during the fade.
    /// </summary>
    public void CameraBackToCharacter()
    {
        DRAGameMaster.Instance.BlockMasuCheck = true;
        var cameraToCharcterDistance = Vector3.Distance(DRAGameMaster.Instance.CameraFollowAndAimTarget.position, DRAGameMaster.Instance.Player.GetPosition());
        if (cameraToCharcterDistance > 5)
        {
            System.GC.Collect();
            isCameraBackingToCharacter = true;
            Browser.FadeOut().Then(() =>
            {
                DRAGameMaster.Instance.DoResetCameraPosition();
                isCameraBackingToCharacter = false;
                Browser.FadeIn().Delay(0.5f).Then(() => {
                    DRAGameMaster.Instance.BlockMasuCheck = false;
                });
            });
        }
        else
        {
            DRAGameMaster.Instance.BlockMasuCheck = false;
            DRAGameMaster.Instance.DoResetCameraPosition();
        }

        if (OffScreenArrowMarker.Instance)
            OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
    }

    /// <summary>
    /// Closing always disables free camera movement first.
    /// </summary>
    public void DoClose()
    {
        DRAGameMaster.Instance.isAllowCameraMove = false;
        Close();
    }

    /// <summary>
    /// Reports -1 to the caller, the same value OnActivateWidget sets before any throw.
    /// </summary>
    public void DoCancel()
    {
        AudioSystem.PauseAroundBgm();
        hideCanvasGroup(CancelDiceCanvasGroup);
        ModalResult = -1;
        DoClose();
    }

    /// <summary>
    /// Plays the "fl_stop" clip on a UIPlayable when one is present, then hides the group and makes
    /// it ignore clicks and raycasts.
    /// </summary>
    void hideCanvasGroup(CanvasGroup target)
    {
        if (target.GetComponent<UIPlayable>())
            target.GetComponent<UIPlayable>().Play("fl_stop");
            
        target.alpha = 0;
        target.interactable = false;
        target.blocksRaycasts = false;
    }

    void showCanvasGroup(CanvasGroup target)
    {
        target.alpha = 1;
        target.interactable = true;
        target.blocksRaycasts = true;
    }

    /// <summary>
    /// Flips the direction in place and also returns it; None, and any value not listed, is left
    /// unchanged.
    /// </summary>
    public GoDirection revertDir(ref GoDirection dir)
    {
        switch (dir)
        {
            case GoDirection.Down:
                dir = GoDirection.Up;
                break;
            case GoDirection.Up:
                dir = GoDirection.Down;
                break;
            case GoDirection.Left:
                dir = GoDirection.Right;
                break;
            case GoDirection.Right:
                dir = GoDirection.Left;
                break;

        }

        return dir;
    }

    /// <summary>
    /// Sets the dice panel to the starting alpha, then tweens it: fade-in goes from 0 to 1 over 0.5
    /// s and first sets the die's Idle trigger, while fade-out goes from 1 to 0 over 0.7 s. The
    /// callback runs when the tween completes.
    /// </summary>
    private void DiceTextureFade(bool isFadeIn, Action completeEvent = null)
    {
        var start = isFadeIn ? 0 : 1;
        var end = isFadeIn ? 1 : 0;
        var time = isFadeIn ? .5f : .7f;
        if(isFadeIn )
            DiceController.SetAnimationTriggerName("Idle");
        DiceCanvasGroup.alpha = start;

        DOTween.To(
        () =>
        {
            return DiceCanvasGroup.alpha;
        }
        , (a) => { DiceCanvasGroup.alpha = a; }
        , end, time)
        .OnComplete(() =>
        {
            completeEvent?.Invoke();
        });
    }

    /// <summary>
    /// Runs after the die animation in normal mode. The camera switch duration is set to 0 for this
    /// setup, so camera changes happen instantly, and the saved value is restored near the end. The
    /// handlers are bound before input is unlocked, and isThrowingDice is cleared last.
    /// </summary>
    IEnumerator ActiveReachableMasuAndSetRemainStepNumber()
    {
        var tmpCameraMovingDuration = GameMainParameter.Instance.CameraSwitchMovingDuration;
        GameMainParameter.Instance.CameraSwitchMovingDuration = 0;
        if (!isSkipThrowDice)
        {
            // Reachable Masu are computed for the current canMoveAmount, and the code waits for
            // the calculation to finish before any hint or handler uses the result.
            yield return CharacterMoveDirectionHint.Instance.DoCalculateNextMovableMasu(DRAGameMaster.Instance.canMoveAmount);
            yield return new WaitUntil(() => !CharacterMoveDirectionHint.Instance.isOnCalculating);
        }
        SetDiceResultNumber();
        DRAGameMaster.Instance.isAllowCameraMove = true;
        if (ExploreMapContainer != null)
            ExploreMapContainer.SetActive(true);
        SetSelectingMasuEvent();

        if (PassingEntranceButtonController.NeedShowButton)
        {
            PassingEntranceButtonController.ShowButton();
        }

        StartCoroutine(ShowStatusWindow());

        // The dice panel stays visible for 0.5 s after the handlers are bound, then fades out as
        // pad input is unlocked.
        yield return new WaitForSeconds(.5f);

        DiceTextureFade(false);
        SGPC.UnlockGamePadInput(0);
        // The dice button image stops taking raycasts, so later clicks pass through to the board.
        DiceButton.GetComponent<Image>().raycastTarget = false;
        yield return new WaitForSeconds(.1f);
        // The guide is not shown if a confirmation dialog opened during the waits.
        if (!Browser.ExistModal("YesNoDialogueModal"))
        {
            SimpleGuideController.Instance.ShowGudieByPageOrModalChange(nameof(ThrowDiceModal));
        }
        CharacterMoveDirectionHint.Instance.EnableShowDirections(true);
        GameMainParameter.Instance.CameraSwitchMovingDuration = tmpCameraMovingDuration;
        DRAGameMaster.Instance.mainGameCameraStateMachine.isCameraMoveing = false;
        isThrowingDice = false;
        MoveAbleContainer.SetActive(true);
    }

    /// <summary>
    /// Waits 0.3 s, then plays "fl_in" on the Status window.
    /// </summary>
    IEnumerator ShowStatusWindow()
    {
        yield return new WaitForSeconds(.3f);
        TalentPlanGame.Instance.SPSC.TopLevelDoPlay("Status", "fl_in");
    }

    /// <summary>
    /// While moving, the speed-up button replaces the explore-map button.
    /// </summary>
    public void SetMovingUI(bool isMoving)
    {
        SpeedUpButton.gameObject.SetActive(isMoving);
        ExploreMapButton.gameObject.SetActive(!isMoving);
    }

    /// <summary>
    /// Raises the time scale to 2x during movement without saving the previous speed; the next
    /// D-pad step or right-stick reset sets it back to 1.
    /// </summary>
    public void OnSpeedUpBtnClick()
    {
        if (DRAGameMaster.Instance.isCharacterMoveing ||
                       (DRAGameMaster.Instance.Player.isMoving && DRAGameMaster.Instance.canMoveAmount > 0) ||
                       hasPadMovingAndLockCancelButton)
        {
            if (Time.timeScale < 2f)
                Time.timeScale = 2f;
            return;
        }
    }

    /// <summary>
    /// Hold-style speed-up paired with EndSpeedUp. The previous scale is saved only when it was
    /// below 2. For example, 1 becomes 2 and EndSpeedUp restores 1, while at 2 or above neither
    /// call changes anything.
    /// </summary>
    public void StartSpeedUp()
    {
        if (DRAGameMaster.Instance.isCharacterMoveing ||
                      (DRAGameMaster.Instance.Player.isMoving && DRAGameMaster.Instance.canMoveAmount > 0) ||
                      hasPadMovingAndLockCancelButton)
        {
            if (Time.timeScale < 2f)
            {
                oriSpeed = Time.timeScale;
                isAtSpeedUp = true;
                Time.timeScale = 2f;
            }
            return;
        }
    }

    public void EndSpeedUp()
    {
        if (isAtSpeedUp)
        {
            isAtSpeedUp = false;
            Time.timeScale = oriSpeed;
        }
    }

    /// <summary>
    /// Keeps only the text after the last underscore, so "A_B_14" becomes "14"; names without an
    /// underscore are left unchanged.
    /// </summary>
    internal static void TrimMasuName(ref string name)
    {
        if (name.Contains("_"))
            name = name.Split('_').Last();
    }

    /// <summary>
    /// Same trimming as TrimMasuName, applied to the names matched against the auto-move direction
    /// mapping.
    /// </summary>
    internal static void TrimAutoMoveMasuName(ref string name)
    {
        if (name.Contains("_"))
            name = name.Split('_').Last();
    }
}
