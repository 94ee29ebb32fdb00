/*
 * Drives the main turn-based dice page. On activation it picks the turn counter for the current
 * language and mode and wires controller shortcuts. On the first run it plays an opening coroutine
 * that fades out of loading and waits for the map and music, then either ends the game, resumes an
 * unfinished dice move, or shows the command menu. Commands open modals through Browser and
 * restore input and menu animation in their callbacks. The flags onStartChecking, onSleepAction
 * and onEndWaiting order the turn-start, sleep and ending coroutines against each other. The
 * nested CheckShopShortCutWizard closes the shop shortcut while a modal is open and reopens it
 * afterwards, and InGameSimpleCharacterUi draws the character panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using RSG;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TalentPlanGame : Page
{
	/// <summary>
	/// Assigned in OnActivatePage each time the page activates; nothing else in this class sets it.
	/// </summary>
	public static TalentPlanGame Instance;
	
	/// <summary>
	/// Group holding the command menu. Its interactable flag is also the "menu is usable" check for
	/// the controller shortcuts, and LockInputAndHideCanvasGroup and showCanvasGroup toggle it
	/// around every modal.
	/// </summary>
	public CanvasGroup operationsCanvasGroup;

	public GameObject TimeCounter_Other;
	public GameObject TimeCounter_En;
	/// <summary>
	/// Reassigned in OnActivatePage to the "Counter" child of whichever time counter is chosen, so
	/// the serialized value is replaced before any text is written.
	/// </summary>
	public TextMeshProUGUI RemainTurn;
	public TextMeshProUGUI CoinText;
	public SimpleSEPlayer SEPlayer;
	public GameObject DayTurnVellalix;
	public Image TimeCounterBackground;
	public Sprite BugWorldCounterBackground;
	public TextMeshProUGUI TimeCounterDayText;


	/// <summary>
	/// Indexed first by (int)CommonTextManager.CurrentUseLanguage and then by a day index of 0 to 4
	/// in UpdateTurnInfo, so each entry needs at least five sprites.
	/// </summary>
	[Header("0=JP,1=US,2=ZH")]
	public List<hikawariSprite> hikawariSprites = new List<hikawariSprite>();

	public GameObject MissionMsgContainer;
	
	/// <summary>
	/// Created in OnActivatePage with this page as owner; it remembers whether the shop shortcut
	/// was open when a modal took over.
	/// </summary>
	CheckShopShortCutWizard shopShortCutWizard_;
	
	public GameObject ShopShortCutGuide;
	public GameObject CoinInfoObj;
	public TextMeshProUGUI MissionMsgText;
	public Image PerTenDays_hikawariImage;
	public Button CardButton;
	public Button DiceButton;
	public Button SkipIslandReleaseAnimationButton;
	public CanvasGroup CurrentLocationButton;
	public GameObject spGiveUpButton;
	public GameObject consoleGiveUpButton;
	/// <summary>
	/// True while a ThrowDiceModal is open; StopAnyInput uses it to ignore menu commands during a
	/// dice throw.
	/// </summary>
	private bool hasThrowDiceModel => Browser.ExistModal("ThrowDiceModal");


	/// <summary>
	/// Set by SleepActionForTrap. While it is true, DoTurnStart skips its own button reset and
	/// fade-in, and ShowSleepResult performs them and clears the flag when turns remain.
	/// </summary>
	public bool onTrapSleep;
	/// <summary>
	/// Set true whenever a final BUG world ending plays, either in WaitingShowEnd or after a
	/// give-up.
	/// </summary>
	public bool useBugWorldQuickEnd;

	public List<Button> AllCommandButtons = new List<Button>();
	public SimpleGamePadCatcher SGPC;
	public SimplePlatformSubUiController SPSC;
	public Animator EngTurnCounterAnimator;
	public Animator JpTurnCounterAnimator;
	/// <summary>
	/// Chosen in SettingCurrentTurnCounterAnimator with the same language and mode test used for
	/// the time counter; StartCounterAnimate sends its triggers here.
	/// </summary>
	private Animator cuttrentTurnCounterAnimator_;
	/// <summary>
	/// Reset to 2.8 seconds by each UpdateTurnInfo call, and to 3.5 seconds on a day that swaps the
	/// per-ten-days image. DoTurnStart yields on it, so the longer day animation finishes before
	/// input returns.
	/// </summary>
	public WaitForSeconds changeHikawariWaitTime = new WaitForSeconds(3.5f);
	
	/// <summary>
	/// Shop id passed in the query string of IkuseEquipmentShopModal; ShowShopShorCut stores it and
	/// the wizard reuses it when it reopens the shortcut.
	/// </summary>
	public string islandShopId = "";

	[SerializeField]  public InGameSimpleCharacterUi characterInfo;
	
	public bool initSelect = false;
	/// <summary>
	/// Set by WaitingShowEnd and DoGiveUpAndShowBugEndStory. While it is true, showCanvasGroup does
	/// nothing, so the menu cannot be re-enabled once an ending has begun.
	/// </summary>
	public bool onEndWaiting = false;
	/// <summary>
	/// True during PageFirstIn and DoTurnStart. StopAnyInput treats it as a block, and
	/// UpdateTurnInfo does not start a second DoTurnStart while it is set.
	/// </summary>
	public bool onStartChecking = false;
	/// <summary>
	/// True for the whole of ShowSleepResult; DoTurnStart and WaitingShowEnd both wait for it to
	/// clear before touching the UI.
	/// </summary>
	public bool onSleepAction = false;
	private readonly string remainPrefix_ = "";

    public CanvasGroup StatusUICanvasGroup;

//初期化処理
	public override void OnActivatePage(PageOption opt)
    {
        // The counter is selected before the first SetText because RemainTurn and
        // TimeCounterDayText are fetched from the chosen counter. The English counter is used only
        // for US text outside final BUG world mode; ZH text, or any language in BUG mode, gets
        // TimeCounter_Other.
        Instance = this;
		shopShortCutWizard_ = new CheckShopShortCutWizard(this);
		GameObject targetTimeCounter = null;
		SettingCurrentTurnCounterAnimator();
		if(CommonTextManager.CurrentUseLanguage == LanguageKey.US && MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode == false)
		{
            targetTimeCounter = TimeCounter_En;
		}
		else
		{
			targetTimeCounter = TimeCounter_Other;
		}
        RemainTurn = targetTimeCounter.transform.Find("Counter").GetComponent<TextMeshProUGUI>();
		TimeCounterDayText = targetTimeCounter.transform.Find("Day").GetComponent<TextMeshProUGUI>();
        targetTimeCounter.transform.parent.gameObject.SetActive(true);

		RemainTurn.SetText(DRAGameMaster.Instance.RemainTurn.ToString() + remainPrefix_);
		
		// TalentPlanGameInit runs only until PageFirstIn finishes and sets
		// isDoneFirstTalentPlanGameInit, so later activations skip the opening sequence and go
		// straight to the UI refresh.
		if (!DRAGameMaster.Instance.isDoneFirstTalentPlanGameInit)
		{
			TalentPlanGameInit();
		}

		characterInfo.Init();
		UpdateAllUi();

		// Controller cancel is ignored while any popup, character movement or StopAnyInput block
		// is active. With the menu usable, it asks to quit in touch mode; otherwise it plays the
		// cancel sound and recentres the camera.
		SGPC.Cancel_ButtonDownAction = () =>
		{
			if (DRAGameMaster.Instance.AnyPopView() || DRAGameMaster.Instance.isCharacterMoveing || StopAnyInput())
			{
				return;
			}

			if (operationsCanvasGroup.interactable)
			{
				if (GameSetting.IsTouchMode)
				{
					EndIkusei();
				}
				else
				{
					AudioSystem.Common_CancelSe();
					CameraBackToCharacter();
				}
			}
		};
		// Up opens the character status modal, under the same popup and input guards, and only
		// while the menu is interactable.
		SGPC.Up_ButtonDownAction = () =>
		{
			if (DRAGameMaster.Instance.AnyPopView() || StopAnyInput()) return;

			if (operationsCanvasGroup.interactable)
			{
				CharacterStatus();
			}
		};
		SGPC.Option_Start_ButtonDownUpAction = () =>
		{
			if (DRAGameMaster.Instance.AnyPopView() || StopAnyInput()) return;

			if (operationsCanvasGroup.interactable)
			{
				EndIkusei();
			}
		};
		
		// Final BUG world mode starts and resumes the "CRT" effect, which
		// DoSaveEndBugWorldSaveData stops again. It also hides the day label, swaps the counter
		// background and shows a clock instead of a turn count.
		if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
		{
			BugWorldEffectManager.Instance.PlayEffect("CRT");
			BugWorldEffectManager.Instance.ResumeEffect("CRT");
			RectTransform oriDayTurnVellalixTransform = DayTurnVellalix.GetComponent<RectTransform>();
			TimeCounterDayText.enabled = false;
			TimeCounterBackground.sprite = BugWorldCounterBackground;
			UpdateBugWorldRemainTime();
			// The give-up option appears only after either game-over story event has played: as a
			// button on mobile, and otherwise as a handler added to the Option_Back controller
			// action.
			if (MonoSingleton<EventManager>.Instance.HasPlayedStoryEvent(StoryEvent.Titles.GameOver) ||
			    MonoSingleton<EventManager>.Instance.HasPlayedStoryEvent(StoryEvent.Titles.GameOver2))
			{
				if (GameSetting.IsMobilePlatform)
				{
					spGiveUpButton.SetActive(true);
				}
				else
				{
					SGPC.Option_Back_ButtonDownUpAction += () =>
					{
						DoBugWorldGiveUp();
					};
				}
			}


		}

		// The English counter has no background; it is hidden under the same condition that
		// selected TimeCounter_En.
		if (CommonTextManager.CurrentUseLanguage == LanguageKey.US
		    && MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode == false)
		{
			TimeCounterBackground.gameObject.SetActive(false);
		}
	}

	private void SettingCurrentTurnCounterAnimator()
	{
		if (CommonTextManager.CurrentUseLanguage == LanguageKey.US &&
		    MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode == false)
		{
			cuttrentTurnCounterAnimator_ = EngTurnCounterAnimator;
		}
		else
		{
			cuttrentTurnCounterAnimator_ = JpTurnCounterAnimator;
		}
	}
	/// <summary>
	/// Returns true while any of four states blocks menu input: isOnDokodemoCard, the turn-start
	/// check, an open dice modal, or a running masu event on the player.
	/// </summary>
	private bool StopAnyInput()
	{
		return DRAGameMaster.Instance.isOnDokodemoCard || onStartChecking || hasThrowDiceModel || DRAGameMaster.Instance.Player.onMasuEvent;
	}
	

	/// <summary>
	/// CheckCommandButtons runs first so that controller navigation skips the card button before
	/// the opening coroutine unlocks input.
	/// </summary>
	public void TalentPlanGameInit()
	{
		CheckCommandButtons();
		StartCoroutine(PageFirstIn());
	}

	public IEnumerator PageFirstIn()
	{
		// Both flags stay set until the opening ends, so menu commands remain blocked while the
		// sequence waits.
		onStartChecking = true;
		DRAGameMaster.Instance.isAtStartingAnimation = true;
		
		// With vSyncCount at 0 the frame rate follows Application.targetFrameRate, and a
		// renderFrameInterval of 1 renders every frame.
		QualitySettings.vSyncCount = 0;
		UnityEngine.Rendering.OnDemandRendering.renderFrameInterval = 1;   
		// Only when a LoadingModal exists does the page fade out over 1 second, close the modal,
		// wait until it is gone and fade back in over 0.5 seconds; otherwise it continues with no
		// fades.
		if (LoadingModal.Instance)
		{
			yield return Browser.FadeOut(fadeTime: 1f).AsCoroutine();
			LoadingModal.Instance.DoClose();
			yield return new WaitUntil(() => !Browser.ExistModal("LoadingModal"));
			
			yield return Browser.FadeIn(fadeTime: 0.5f);
			
		}
		
		// 進入第一個遊玩畫面之前免費解鎖導覽內容
		SimpleGuideController.Instance.UnlockTargetPageOrModal("DraMenu");
		SimpleGuideController.Instance.UnlockTargetPageOrModal("TalentPlanGame");

		// Music is switched only after the first map load and one end-of-frame, and input is
		// unlocked only after the BGM asset finishes loading.
		yield return new WaitUntil(() => DRAGameMaster.Instance.mapLoader.isDoneFirstLoadingMap);
		yield return new WaitForEndOfFrame();
		DRAGameMaster.Instance.SwitchBgmByMapName();
		yield return new WaitUntil(() => !AudioSystem.IsLoadingBgmAssetBound);
		
		SGPC.LockGamePadInputAndClearSelect(false);

		// A RemainTurn of 50 is treated as a new game. The start sound plays, the save is written,
		// GameStartModal is shown and awaited, and the entry tutorial runs if the game master asks
		// for it, after which a marker file is stocked in memory.
		if (DRAGameMaster.Instance.RemainTurn == 50)
		{
			AudioSystem.DoPlaySeFromAbCache("DRA_SE_024",1f);
			MonoSingleton<DRAUserData>.Instance.IkuseiData.DoSave(true);
			DayTurnVellalix.SetActive(false);
			Browser.ShowModal("GameStartModal");

			yield return new WaitUntil(()=> !Browser.ExistModal("GameStartModal"));
			
			
			if (DRAGameMaster.Instance.NeedPlayEnterIkuseiTutorial)
			{
				yield return DRAGameMaster.Instance.EnterIkuseiTutorial();
				SimpleSaveTextFile.StockTextInMemory("FirstTimeIkusei.dat", "1", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
			}


		}
		
		DRAGameMaster.Instance.isAtStartingAnimation = false;
		DayTurnVellalix.SetActive(false);
		UpdateTurnText();
		// Exactly one of three continuations follows. No turns left starts the short ending; a
		// leftover move amount reopens the dice modal without a new throw; otherwise the menu
		// fades in with the first button selected.
		if (DRAGameMaster.Instance.RemainTurn <= 0)
		{
			if (SimpleGuideController.Instance) SimpleGuideController.Instance.HideGuide();
			SGPC.LockGamePadInput();
			StartCoroutine(WaitingShowEnd(true));
		}
		else if (DRAGameMaster.Instance.canMoveAmount > 0)
		{
			// Resume path: the menu is locked, CalculateNextMovableMasu runs for the stored amount
			// and is awaited, and that amount is copied into lastThrowDiceNumber before the dice
			// modal opens with SkipThrowDice=True.
			LockInputAndHideCanvasGroup(operationsCanvasGroup);
			Debug.Log($"Last Remain moveAmount ={DRAGameMaster.Instance.canMoveAmount}");
			CharacterMoveDirectionHint.Instance.CalculateNextMovableMasu(DRAGameMaster.Instance.canMoveAmount);
			yield return new WaitUntil(() => !CharacterMoveDirectionHint.Instance.isOnCalculating);
			DRAGameMaster.Instance.lastThrowDiceNumber = DRAGameMaster.Instance.canMoveAmount;
			InitDiceMode();
			Browser.ShowModal($"ThrowDiceModal?SkipThrowDice=True");
			// Sibling index 0 makes the dice modal draw before, and so beneath, the other children
			// of the same parent.
			ThrowDiceModal.Instance.transform.SetSiblingIndex(0);
		}
		else
		{
			AllFadeIn();
			SGPC.UnlockGamePadInput(0.15f);
			SGPC.BindDefaultButtonAndAutoSelect(SPSC.FirstSelect,0.5f);
			ShowGuide();
		}
		// These flags are cleared last. That lets StopAnyInput pass again and keeps later
		// activations from replaying the opening.
		onStartChecking = false;
		DRAGameMaster.Instance.isDoneFirstTalentPlanGameInit = true;
	}


//画面演出用関数
    #region Animator_Function

	public void AllFadeOut()
	{	
		// Hides the centre mark and plays fl_out on every top-level panel; AllFadeIn is its
		// counterpart.
		if(OffScreenArrowMarker.Instance) OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
		SPSC.AllTopLevelPlay("fl_out");
	}

	/// <summary>
	/// Unlike DiceMode, the panels are put into fl_wait or fl_stop rather than animated out with
	/// fl_out; this is the variant used when a move is resumed.
	/// </summary>
	void InitDiceMode()
	{
	    if(OffScreenArrowMarker.Instance)
		{
			OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
		}

		SimpleGuideController.Instance.HideGuide();
		SimpleGuideController.Instance.SkipShowGuideOnce();
		SPSC.TopLevelDoPlay("Status","fl_wait");
		SPSC.TopLevelDoPlay("MainMenu","fl_stop");
		SPSC.TopLevelDoPlay("Mission","fl_stop");
		SPSC.TopLevelDoPlay("Days","fl_stop");
	}


	public void DiceMode()
	{
		if(OffScreenArrowMarker.Instance) OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
		SimpleGuideController.Instance.HideGuide();
		SimpleGuideController.Instance.SkipShowGuideOnce();
		SPSC.TopLevelDoPlay("Status","fl_out");
		SPSC.TopLevelDoPlay("MainMenu","fl_out");
		SPSC.TopLevelDoPlay("Mission","fl_out");
		SPSC.TopLevelDoPlay("Days","fl_out");
		
	}
	/// <summary>
	/// Plays fl_out on Status, MainMenu and Days, plus Mission when its container is active. The
	/// callback runs once, after every one of these animations has reported its end; didCallback
	/// guards against a second call.
	/// </summary>
	void DiceMode(Action callbackAfterAnimation)
	{
		bool didCallback = false;

		if (OffScreenArrowMarker.Instance) OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
		SimpleGuideController.Instance.HideGuide();
		SimpleGuideController.Instance.SkipShowGuideOnce();
		List<bool> animationEndFlag = new List<bool>()
		{
			false,
			false,
			false
		};
		
		// Each end event marks its own slot, and indexes beyond the list are ignored. Example with
		// the mission shown: the list grows to four, so three finished panels still leave one
		// false and the callback waits for the Mission end.
		Action<int> callbackCheckAction = (checkFlag) =>
		{
			if (checkFlag < animationEndFlag.Count)
			{
				animationEndFlag[checkFlag] = true;
				if (!animationEndFlag.Contains(false) && !didCallback)
				{
					didCallback = true;
					callbackAfterAnimation();
				}
			}
		};

		SPSC.TopLevelDoPlayWithEndEvent("Status", "fl_out", false, () => {callbackCheckAction(0);});
		SPSC.TopLevelDoPlayWithEndEvent("MainMenu", "fl_out", false, () => {callbackCheckAction(1);});
		SPSC.TopLevelDoPlayWithEndEvent("Days", "fl_out", false, () => {callbackCheckAction(2);});
		
		if ( MissionMsgContainer.activeInHierarchy)
		{
			animationEndFlag.Add(false);
			SPSC.TopLevelDoPlayWithEndEvent("Mission", "fl_out", false, () => {callbackCheckAction(3);});
		}
	}

	public void SleepMode()
	{
		if(OffScreenArrowMarker.Instance) OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
        SPSC.TopLevelDoPlay("MainMenu","fl_out");
        SPSC.TopLevelDoPlay("Mission","fl_out");
		SPSC.TopLevelDoPlay("Status","fl_out");
    }

	public void OperationMode()
	{
		if(OffScreenArrowMarker.Instance) OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
		SPSC.TopLevelDoPlay("MainMenu","fl_out");
        SPSC.TopLevelDoPlay("Mission","fl_out");
    }

	/// <summary>
	/// Status is animated out only when it is visible, judged by its group alpha being above 0.
	/// </summary>
	public void DayUpdateMode()
	{	
		if(OffScreenArrowMarker.Instance) OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
		SPSC.TopLevelDoPlay("MainMenu","fl_out");
        SPSC.TopLevelDoPlay("Mission","fl_out");
		if (StatusUICanvasGroup.alpha > 0)
		{
			SPSC.TopLevelDoPlay("Status","fl_out");
		}
    }

	public void StatusFadeIn()
	{
		SPSC.TopLevelDoPlay("Status","fl_in");
	}

	public void DayFadeIn()
	{
		SPSC.TopLevelDoPlay("Days","fl_in");
	}

	/// <summary>
	/// Command navigation is rebuilt before the panels fade in, so the card button's state matches
	/// the current card bag.
	/// </summary>
	public void AllFadeIn()
	{
		CheckCommandButtons();
		SPSC.AllTopLevelPlay("fl_in");
	}
	
	/// <summary>
	/// Links the command buttons into a vertical chain in list order. "Button:02" is left out of
	/// the chain, and gets its disabled animation, when the card bag is empty. Example: buttons A,
	/// Button:02 and C with an empty bag give A down to C and C up to A; with one card, all three
	/// are chained in turn.
	/// </summary>
	public void CheckCommandButtons(bool checkLastSelect = false)
	{
		if (AllCommandButtons.Count > 0)
		{
			bool checkLightComlete = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag.Count >= 1;
			Button lastButton = null;
			foreach (Button i in AllCommandButtons)
			{
				if (i.name.Equals("Button:02"))
				{
					if (!checkLightComlete)
					{
						SPSC.LowLevelDoPlay("CardButton","fl_disable");
						// When asked, a controller selection resting on the skipped card button is
						// moved to the first button in the list.
						if (checkLastSelect && SGPC.lastSelect == i)
						{
							SGPC.lastSelect = AllCommandButtons[0];
						}
						continue;
					}
					else
					{
						SPSC.LowLevelDoPlay("CardButton","fl_wait");
					}
				}

				if (lastButton == null)
				{
					lastButton = i;
				}
				else
				{
					Navigation nav1 = lastButton.navigation;
					nav1.selectOnDown = i;
					lastButton.navigation = nav1;

					Navigation nav2 = i.navigation;
					nav2.selectOnUp = lastButton;
					i.navigation = nav2;
					lastButton = i;
				} 
			}
		}
	}

	/// <summary>
	/// Shows the remaining time as hours and minutes in final BUG world mode. Above 3 turns, each
	/// turn beyond 3 is worth 30 minutes plus a base of 30; at 3 or fewer, each turn is 10 minutes.
	/// Example: 5 turns give 90 minutes, shown as " 01:30"; 3 turns give " 00:30"; 50 turns give
	/// 1440 minutes, shown as " 24:00" because TotalHours does not wrap at a day.
	/// </summary>
	public void UpdateBugWorldRemainTime()
	{
		int remainTurn = DRAGameMaster.Instance.RemainTurn;
		
		
		int remainMin = 0;
		if (remainTurn > 3)
		{
			remainMin = (remainTurn - 3) * 30 + 30;
		}
		else
		{
			remainMin = remainTurn * 10;
		}

		TimeSpan remainTime = TimeSpan.FromMinutes(remainMin);
		RemainTurn.SetText($" {(int)remainTime.TotalHours:00}:{remainTime.Minutes:00}");
	}
    #endregion

//画面関数
    #region Page_Function

	public void GoThrowDice()
    {
        // Ignored under the common popup and input guards; otherwise the menu and controller are
        // locked before anything animates.
        if (DRAGameMaster.Instance.AnyPopView() || StopAnyInput()) return;

        operationsCanvasGroup.interactable = false;
        SGPC.LockGamePadInput();
        DRAGameMaster.Instance.cameraStep = 0;

        // When the camera target is more than 5 units from the player, garbage is collected and
        // the screen cuts to black at once, then fades in over 1 second.
        if ( Vector3.Distance(DRAGameMaster.Instance.CameraFollowAndAimTarget.position, DRAGameMaster.Instance.Player.GetPosition()) > 5)
		{
			GC.Collect();
			Browser.FadeOut(0).Then(() => Browser.FadeIn(1f));
		}

		LockInputAndHideCanvasGroup(operationsCanvasGroup);
        CloseShopShortCut();
		// The dice modal opens only after all panels have finished fl_out. A result of -1 restores
		// the menu, zeroes the move amount and unlocks input; any other result leaves the menu
		// locked here.
		DiceMode(() =>
		{
			Browser.ShowModal<int>("ThrowDiceModal").Then((res) =>
			{
				if (res == -1)
				{
					ResetOperationsUi();
					operationsCanvasGroup.interactable = true;
					SGPC.UnlockGamePadInput();
					AllFadeIn();
					ShowGuide();
				}
			});
		});
    }

	/// <summary>
	/// Plays the operation fl_out animations, then locks the menu and the controller.
	/// </summary>
	public void HideOperations()
	{
		OperationMode();
		LockInputAndHideCanvasGroup(operationsCanvasGroup);
	}

	public void ChangeCameraToTopDown()
	{
		if(DRAGameMaster.Instance)
		{
			DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeToNormalState();
		}
	}

	/// <summary>
	/// Forwards the amount to an open dice modal and closes that modal when the amount reaches 0,
	/// unless skipZeroCheck is set.
	/// </summary>
	public void UpdateMoveAmount(int currentMoveAmount, bool skipZeroCheck = false)
	{
		if (ThrowDiceModal.Instance)
		{
			ThrowDiceModal.Instance.UpdateMoveAmount(currentMoveAmount, skipZeroCheck);
		}

		if (currentMoveAmount == 0 && !skipZeroCheck)
		{
			if (ThrowDiceModal.Instance) ThrowDiceModal.Instance.DoClose();
			
		}
	}

	/// <summary>
	/// The menu modals share one pattern: close the shop shortcut if it is open, lock the menu and
	/// controller, and in the modal's callback unlock, reshow the guide and let the wizard reopen
	/// the shortcut.
	/// </summary>
	public void CharacterStatus()
    {
        if (DRAGameMaster.Instance.AnyPopView() || StopAnyInput()) return;

		shopShortCutWizard_.CheckShopShortCutNeedClose();
        operationsCanvasGroup.interactable = false;
        SGPC.LockGamePadInput();

        if (OffScreenArrowMarker.Instance) OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
        AudioSystem.Common_DecideSe();
        Browser.ShowModal("CharacterStatusModal").Then((res) =>
        {
            operationsCanvasGroup.interactable = true;
            SGPC.UnlockGamePadInput();
            ShowGuide();

			shopShortCutWizard_.CheckShopShortCutNeedReset();
        });
    }

    public void CharacterSkill()
    {
        if (DRAGameMaster.Instance.AnyPopView() || StopAnyInput()) return;

		shopShortCutWizard_.CheckShopShortCutNeedClose();
		if (OffScreenArrowMarker.Instance) OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
        operationsCanvasGroup.interactable = false;
        SGPC.LockGamePadInput();
        Browser.ShowModal("CharacterSkillModal").Then((res) =>
        {
            operationsCanvasGroup.interactable = true;
            SGPC.UnlockGamePadInput();
            ShowGuide();

			shopShortCutWizard_.CheckShopShortCutNeedReset();
        });
    }

    public void CharacterCardBag()
    {
        if (DRAGameMaster.Instance.AnyPopView() || StopAnyInput()) return;

		shopShortCutWizard_.CheckShopShortCutNeedClose();
		if (OffScreenArrowMarker.Instance) OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
        SGPC.LockGamePadInput();
        operationsCanvasGroup.interactable = false;
        // The menu is made interactable on any result, but the controller, guide and shortcut are
        // restored only for -1; any other result keeps the controller locked.
        Browser.ShowModal<int>("CardItemBackpackModal").Then((res) =>
        {
            operationsCanvasGroup.interactable = true;
            if (res == -1)
            {
                SGPC.UnlockGamePadInput();
                ShowGuide();

				shopShortCutWizard_.CheckShopShortCutNeedReset();
            }
        });
    }

	/// <summary>
	/// Requests the TalentPlanGame guide only when the guide controller exists and no guide is
	/// already showing.
	/// </summary>
	public void ShowGuide()
	{
		if (SimpleGuideController.Instance && !SimpleGuideController.isShowGuide)
			SimpleGuideController.Instance.ShowGudieByPageOrModalChange("TalentPlanGame");
	}

	/// <summary>
	/// Give-up in final BUG world mode asks for confirmation. Yes runs the ending coroutine; no
	/// restores the menu with a 0.15 second controller delay and reopens the shortcut after the
	/// wizard's 0.5 second wait.
	/// </summary>
	public void DoBugWorldGiveUp()
	{
		if (DRAGameMaster.Instance.AnyPopView() || StopAnyInput()) return;
		
		
		shopShortCutWizard_.CheckShopShortCutNeedClose();
		SGPC.LockGamePadInput();
		operationsCanvasGroup.interactable = false;
		AllFadeOut();
		
		YesNoDialogueOption param = new YesNoDialogueOption();
		param.yesNoWindowType = YesNoWindowType.Square;
		param.UesSizeMockup = YesNoSzieType.X1000_Y360;
		param.Message =
			DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll,
				"msg_give_up");
		SGPC.LockGamePadInput();
		Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = param })
			.Then((res) =>
			{
				if (res)
				{
					
					StartCoroutine(DoGiveUpAndShowBugEndStory());
				}
				else
				{
					operationsCanvasGroup.interactable = true;
					SGPC.UnlockGamePadInput(0.15f);
					AllFadeIn();
					ShowGuide();
					shopShortCutWizard_.CheckShopShortCutNeedReset(afterAllAnimation: true);
				}
			});
	}

    /// <summary>
    /// Sleep asks for confirmation first. A yes runs DoSleepAction and leaves the menu hidden,
    /// because ShowSleepResult restores it itself.
    /// </summary>
    public void SleepAction()
    {
        if (DRAGameMaster.Instance.AnyPopView() || StopAnyInput()) return;

		shopShortCutWizard_.CheckShopShortCutNeedClose();
		SleepMode();
        YesNoDialogueOption param = new YesNoDialogueOption();
        param.yesNoWindowType = YesNoWindowType.Rectangle;
        param.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_rest_00");
        operationsCanvasGroup.interactable = false;
        SGPC.LockGamePadInput();
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = param }).Then((res) =>
        {
            if (res)
            {
                DoSleepAction();
                return;
            }
            else
            {
                showCanvasGroup(operationsCanvasGroup);
                SGPC.UnlockGamePadInput();
                ShowGuide();
                AllFadeIn();

                shopShortCutWizard_.CheckShopShortCutNeedReset(afterAllAnimation: true);
            }
        });
    }

    public void DoSleepAction()
    {
        StartCoroutine(ShowSleepResult());
    }

    /// <summary>
    /// Entry used for sleep caused by a trap; the flag makes ShowSleepResult fade the menu back in
    /// at the end.
    /// </summary>
    public IEnumerator SleepActionForTrap()
    {
        onTrapSleep = true;
        yield return ShowSleepResult();
    }

    /// <summary>
    /// Sleep sequence: it plays the turn event, and skips the happen event when the player sleeps
    /// by trap. It then restores HP, adds card id 0 to the bag, spends a turn and refreshes the
    /// turn display. Finally it shows a message, waits for dialogs and the NPC move, and unlocks
    /// the menu only if turns remain.
    /// </summary>
    IEnumerator ShowSleepResult(bool bindButton = true)
    {
        onSleepAction = true;
		
        DRAGameMaster.Instance.LockCameraMove();
        CameraBackToCharacter();
        yield return DRAGameMaster.Instance.Player.PlayTurnEvent();

        if (!DRAGameMaster.Instance.Player.isSleepByTrap)
        {
            yield return DRAGameMaster.Instance.Player.PlayHappenEvent();
        }

        AudioSystem.PlaySe("V3_SE_156");

        MonoSingleton<DRAUserData>.Instance.IkuseiData.ResetCurrentHp();
        UpdateCharacterStatus();
        var restCard = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(0).GetSimpleCard();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.AddCard(restCard);
        DRAGameMaster.Instance.CostGameTurn();
        // doAutoSelectDefault is false here, so UpdateTurnInfo does not reset the buttons. It
        // still starts DoTurnStart, which waits for onSleepAction to clear; at zero turns it
        // starts WaitingShowEnd instead.
        UpdateTurnInfo(false);
        MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddVellalixRecode(22, 1);
        onEndWaiting = false;

        DRAGameMaster.Instance.Player.AnimationManager.DoHappy();

        operationsCanvasGroup.interactable = false;
        SGPC.LockGamePadInput();
        string characterName =
            DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.CharacterNameShort,
                MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.Name);
        // The message has two localized lines: the rest text with ${chara} replaced by the short
        // character name, a newline, then the found-card text with ${card} replaced by the card's
        // localized name.
        string message =
            DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll,
                "msg_rest")
                .Replace("${chara}", characterName) + "\n";
        string cardName =
            DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiCard,
                restCard.m_ItemName);
        message +=
            DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll,
                    "msg_npc_find_card")
                .Replace("${card}", cardName);
        YesNoDialogueOption param = new YesNoDialogueOption()
        {
            yesNoWindowType = YesNoWindowType.Rectangle,
            UesSizeMockup = YesNoSzieType.X800_Y360,
            UseFullScreenButton = true,
            Message = message
        };
        // Waits for any open YesNoDialogueModal to close before showing this one, then waits again
        // until the player dismisses it; closing it returns the character to idle.
        yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
        
        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = param })
            .Then((res) =>
            {
                DRAGameMaster.Instance.Player.AnimationManager.DoIdle();
            });
        
        yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
        
        if (DRAGameMaster.Instance.IsShowFishRotMessage)
        {
            yield return DRAGameMaster.Instance.ShowFishRotMessage();
        }

        yield return MonoSingleton<DRAUserData>.Instance.CheckCardbackpack();
        
        UpdateCharacterStatus();
        
        yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
        yield return DRAGameMaster.Instance.Player.DoMoveNpcAnimation();
        
        onSleepAction = false;

        // With no turns left the menu stays locked, and WaitingShowEnd takes over.
        if (DRAGameMaster.Instance.RemainTurn > 0)
        {
            if (onTrapSleep)
            {
                onTrapSleep = false;
                AllFadeIn();
                ShowGuide();
            }

            operationsCanvasGroup.interactable = true;
            ResetButton(0.15f);
        }
    }

    /// <summary>
    /// Quit confirmation, which also resets Time.timeScale to 1 before the dialog. Yes saves and
    /// returns to DraMenu through BackToTitle; no restores the menu like the other cancel paths.
    /// </summary>
    public void EndIkusei()
    {
        operationsCanvasGroup.interactable = false;
        shopShortCutWizard_.CheckShopShortCutNeedClose();
        
        Time.timeScale = 1f;
        AllFadeOut();

        YesNoDialogueOption param = new YesNoDialogueOption();
        param.yesNoWindowType = YesNoWindowType.Square;
        param.UesSizeMockup = YesNoSzieType.X1000_Y360;
        param.Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_exit");
        SGPC.LockGamePadInput();
        AudioSystem.Common_DecideSe();

        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption() { Param = param }).Then((res) =>
        {
            if (res)
            {
                StartCoroutine(BackToTitle());
            }
            else
            {
                showCanvasGroup(operationsCanvasGroup);
                SGPC.UnlockGamePadInput(0.15f);

                ShowGuide();
                AllFadeIn();
                shopShortCutWizard_.CheckShopShortCutNeedReset(afterAllAnimation: true);
            }
        });
    }

    #endregion

//表示用更新処理
    #region Ui_Function

    public void UpdateAllUi()
    {
        // Refreshes the coin text, the character panel and the mission line together.
        CoinText.text = DRACoinManager.Instance.GetDataByEnum_S(CoinType.Ikusei);
		UpdateCharacterStatus();
        SetMissionMessage();
    }

	public void UpdateCharacterStatus()
	{
        characterInfo.UpdateUi();
	}

	

	/// <summary>
	/// Zeroes canMoveAmount, which PageFirstIn reads to decide whether to reopen the dice modal,
	/// then re-enables the menu and camera move mode.
	/// </summary>
	public void ResetOperationsUi()
    {
        DRAGameMaster.Instance.canMoveAmount = 0;
        showCanvasGroup(operationsCanvasGroup);
        DRAGameMaster.Instance.OnCameraMoveMode();
    }

    public void BreakGame()
    {
        Debug.Log("Break");
    }

    public void GoToResult()
    {
        Browser.GoTo("TalentPlanResult", new PageOption() { ClearHistory = true });
    }

	/// <summary>
	/// Random.Range with integer bounds excludes the upper bound, so the roll is 1 to 6; a positive
	/// DebugDiceResult replaces the roll.
	/// </summary>
	int GetDiceResult()
	{
		if (DRAGameMaster.Instance.DebugDiceResult > 0)
			return DRAGameMaster.Instance.DebugDiceResult;

		return UnityEngine.Random.Range(1, 7);
	}
    #endregion

//SGPC用処理
    #region SGPC_Function
	public void LockInputAndHideCanvasGroup(CanvasGroup target)
	{
        // Only interactable and blocksRaycasts change; the group's alpha is left as it is.
        target.interactable = false;
        target.blocksRaycasts = false;
        SGPC.LockGamePadInput();
    }

	/// <summary>
	/// Does nothing while onEndWaiting is set. With disableInteractable the group blocks raycasts
	/// but stays non-interactable.
	/// </summary>
	public void showCanvasGroup(CanvasGroup target,bool disableInteractable=false)
	{
		if(!onEndWaiting)
		{	
            target.interactable = true;
            if(disableInteractable) target.interactable = false;
            target.blocksRaycasts = true;
        }
	}

    #endregion

//ターンの処理
    #region TurnUpdate

    public void UpdateTurnInfo(bool doAutoSelectDefault = true,bool bindButton = true)
	{
		// Called after each turn is spent. It plays the day animation and picks its variant, then
		// either starts the ending at 0 turns or begins the next turn.
		GC.Collect();
		int dayMax = 50;
		string dayTurnVellalixAnimName = "VellalixAni";
		// Local helper for the every-ten-days variant. It plays its sound, switches the animation
		// name, moves the "10Day" child to this page's position, picks the sprite for the current
		// language and day index, and lengthens the wait to 3.5 seconds.
		void changeHikawari(int dayIndex)
		{
			AudioSystem.PlaySe("DRA_SE_042");
			dayTurnVellalixAnimName = "VellalixAni10";
			DayTurnVellalix.transform.Find("10Day").position = transform.position;
			PerTenDays_hikawariImage.sprite = hikawariSprites[(int)CommonTextManager.CurrentUseLanguage].sprites[dayIndex];
			changeHikawariWaitTime = new WaitForSeconds(3.5f);
		}
		Canvas.ForceUpdateCanvases();
		DayTurnVellalix.SetActive(true);
		DayFadeIn();

		DayUpdateMode();
		changeHikawariWaitTime = new WaitForSeconds(2.8f);
		// Outside final BUG world mode, the special variant plays when 41, 31, 21, 11 or 1 turns
		// remain. Subtracting those from 50 gives 9, 19, 29, 39 or 49, which map to day indexes 0
		// to 4; for example, 11 turns left gives 39 and index 3.
		if(!MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
		{
			if (dayMax - DRAGameMaster.Instance.RemainTurn == 49)
			{ 
				changeHikawari(4);
			}

			else if (dayMax - DRAGameMaster.Instance.RemainTurn == 39)
			{
				changeHikawari(3);
			}
			else if (dayMax - DRAGameMaster.Instance.RemainTurn == 29)
			{
				changeHikawari(2);
			}
			else if (dayMax - DRAGameMaster.Instance.RemainTurn == 19)
			{
				changeHikawari(1);
			}

			else if (dayMax - DRAGameMaster.Instance.RemainTurn == 9)
			{
				changeHikawari(0);
			}
		}
		// English text appends "EN": with 21 turns left in US text, "VellalixAni10EN" plays, and a
		// normal day plays "VellalixAniEN".
		if(CommonTextManager.CurrentUseLanguage == LanguageKey.US
		&& MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode == false)
        {
			dayTurnVellalixAnimName += "EN";
		}
		DayTurnVellalix.GetComponent<Animator>().Play(dayTurnVellalixAnimName);

		// At zero turns, WaitingShowEnd starts unless the ending is already waiting.
		if (DRAGameMaster.Instance.RemainTurn == 0)
		{
			if (!onEndWaiting) StartCoroutine(WaitingShowEnd());
		}
		else
        {
			// With bindButton false, no turn start runs; only the inclination effects are cleared,
			// and only when the skill is inactive.
			if(bindButton)
			{
				if(doAutoSelectDefault) ResetButton();
				if(!onStartChecking) StartCoroutine(DoTurnStart());
			}
			else
			{
				if(!MonoSingleton<DRAUserData>.Instance.IkuseiData.InclinationSkill.isActiveInclination)
				{
					resetInclinationEffect();
				}
			}
		}
	}

	/// <summary>
	/// Fades out the buff icon and sets DebugDicepower back to 1 for Sports characters. It also
	/// clears the CharaPower effect when the skill was active last turn.
	/// </summary>
	void resetInclinationEffect()
    {
		characterInfo.SetBuff(null);

		if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.InclinationType == DraIkuseiEnums.InclinationType.Sports)
		{
			DRAGameMaster.Instance.DebugDicepower = 1;
		}

		if(MonoSingleton<DRAUserData>.Instance.IkuseiData.InclinationSkill.lastActiveInclination)
		{
			DRAGameMaster.Instance.Player.ClearTargetEffect("CharaPower");
		}
	}

    /// <summary>
    /// Turn start: it blocks input, waits 0.25 seconds and refreshes the UI, then waits out the day
    /// animation and until the page top has no children and no sleep is running. It then applies
    /// the active inclination skill and waits for popups and masu events before returning the menu.
    /// </summary>
    IEnumerator DoTurnStart()
	{
		onStartChecking = true;
		SGPC.LockGamePadInput();
		DRAGameMaster.Instance.LockCameraMove();
		yield return new WaitForSeconds(0.25f);
		UpdateAllUi();
		yield return changeHikawariWaitTime;
		yield return new WaitUntil(() => Browser.Instance.PageTop.transform.childCount == 0 && !onSleepAction);
		DRAGameMaster.Instance.UnlockCameraMove();
		if (MonoSingleton<DRAUserData>.Instance.IkuseiData.InclinationSkill.isActiveInclination)
		{ 
			operationsCanvasGroup.interactable = false;
			// The buff sprite is picked by (int)InclinationType, the same index used for
			// typeBackgrounds and typeColor.
			characterInfo.SetBuff(characterInfo.typeBuffs[(int)MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.InclinationType]);
			switch (MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.InclinationType)
			{
				case DraIkuseiEnums.InclinationType.Sports:
					if (MonoSingleton<DRAUserData>.Instance.IkuseiData.InclinationSkill.isActiveInclination
					    && MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.InclinationType ==
					    DraIkuseiEnums.InclinationType.Sports)
					{
						if (!DRAGameMaster.Instance.Player.CheckHasEffect("CharaPower"))
						{
							DRAGameMaster.Instance.Player.AddEffect(MonoSingleton<EffectSpawnManager>.Instance.SpawnInNormalEffect("CharaPower", Vector3.zero, DRAGameMaster.Instance.Player.CharacterEffectContainer,true));
						}
					}
					yield return MonoSingleton<DRAUserData>.Instance.IkuseiData.InclinationSkill.SportsInclinationSkillEvent();
					// Sports sets DebugDicepower to 2 after its skill event;
					// resetInclinationEffect returns it to 1.
					DRAGameMaster.Instance.DebugDicepower = 2;
					break;
				case DraIkuseiEnums.InclinationType.Intelligence:
					yield return MonoSingleton<DRAUserData>.Instance.IkuseiData.InclinationSkill.IntelligenceInclinationSkillEvent();
					break;
				case DraIkuseiEnums.InclinationType.Variety:
					yield return MonoSingleton<DRAUserData>.Instance.IkuseiData.InclinationSkill.VarietyInclinationSkillEvent();
					break;
			}
			yield return new WaitForSeconds(0.5f);
        }
		else
		{
			resetInclinationEffect();
		}

		yield return new WaitUntil(() => !DRAGameMaster.Instance.AnyPopView());
		// If a sleep started in the meantime, the turn start stops here and ShowSleepResult
		// handles the menu.
		if(onSleepAction) yield break;
		yield return new WaitUntil(() => !DRAGameMaster.Instance.Player.onMasuEvent);

		if (!operationsCanvasGroup.interactable)
		{
			showCanvasGroup(operationsCanvasGroup);
		}

		// During a trap sleep, the button reset and fade-in are left to ShowSleepResult.
		if (!onTrapSleep)
		{
			ResetButton(0.15f);
			AllFadeIn();
			ShowGuide();
			yield return new WaitForSeconds(0.15f);
		}

		onStartChecking = false;
	}

	/// <summary>
	/// Puts the controller selection on DiceButton, unlocks the controller after 0.15 seconds and
	/// binds the default selection after rebindButtonTime.
	/// </summary>
	public void ResetButton(float rebindButtonTime = 1f)
	{
		SGPC.lastSelect = DiceButton;
		SGPC.UnlockGamePadInput(0.15f);
		SGPC.BindDefaultButtonAndAutoSelect(SPSC.FirstSelect,rebindButtonTime);
	}
	

    /// <summary>
    /// Ending sequence: it blocks menu re-enabling and polls every 0.3 seconds until the page top
    /// is empty and no sleep is running, then locks the controller. Unless quickEnd is set, it also
    /// waits 1.5 seconds, then for popups to close, then 0.5 seconds more before choosing the
    /// ending story.
    /// </summary>
    IEnumerator WaitingShowEnd(bool quickEnd = false)
    {
        onEndWaiting = true;

        while (Browser.Instance.PageTop.transform.childCount > 0 || onSleepAction)
		{
			yield return new WaitForSeconds(0.3f);
		}
		
        SGPC.LockGamePadInputAndClearSelect(true);

        if (!quickEnd)
        {
            yield return new WaitForSeconds(1.5f);

            yield return new WaitWhile(() => DRAGameMaster.Instance.AnyPopView());
		
            yield return new WaitForSeconds(0.5f);
        }

		if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
		{
			useBugWorldQuickEnd = true;
			// With the victory flag set, the final battle event and two TutorialBattle runs with
			// its id play in turn. Battle 8 then reports a win or loss through the callback, and a
			// loss requests that the event end.
			if (MonoSingleton<EventManager>.Instance.VsMonokumaVictory)
			{
				bool win = false;

				// final battle
				var ev = MonoSingleton<EventManager>.Instance.GetStoryEvent(StoryEvent.Titles.FinalBattle);
				yield return MonoSingleton<EventManager>.Instance.PlayEvent(ev, false, false);
				yield return MonoSingleton<DRAUserData>.Instance.TutorialBattle(ev.Id);
				DraEventDramaView.Resume();
				yield return DraEventDramaView.LeaveEvent();

				// robot summon event
				yield return MonoSingleton<DRAUserData>.Instance.TutorialBattle(ev.Id);
				DraEventDramaView.Resume();
				yield return DraEventDramaView.LeaveEvent();

				// boss battle
				yield return MonoSingleton<DRAUserData>.Instance.TutorialBattle(8,
					(res) =>
					{
						win = res;
					});
				if (DraEventDramaView.IsPaused) DraEventDramaView.Resume();
				
				if (!win)
				{
					DraEventDramaView.EndEventRequest();
				}
				yield return DraEventDramaView.LeaveEvent();

				// The closing cutscene plays with the main camera off, the page root hidden and
				// audio muted. Epilogue follows a win and GameOver2 a loss, and only a win saves
				// the finished state.
				DRAGameMaster.SetMainCameraEnable(false);
				Browser.Instance.HidePageRoot();
				StoryEvent.Titles nextCutscene = win ? StoryEvent.Titles.Epilogue : StoryEvent.Titles.GameOver2;
				ev = MonoSingleton<EventManager>.Instance.GetStoryEvent(nextCutscene);
				AudioSystem.SetMute(true);
				
				yield return MonoSingleton<EventManager>.Instance.PlayEvent(ev, false, true);
				DRAGameMaster.SetMainCameraEnable(true);
				Browser.Instance.ShowPageRoot();
				Browser.Instance.Fader.SetFader(Color.black, 1f);
				AudioSystem.PauseBgm();

				if (win)
				{
					DoSaveEndBugWorldSaveData();
				}
			}
			else
			{
				AudioSystem.SetMute(true);
				var ev = MonoSingleton<EventManager>.Instance.GetStoryEvent(StoryEvent.Titles.GameOver);
				yield return MonoSingleton<EventManager>.Instance.PlayEvent(ev, false, true);
				Browser.Instance.Fader.SetFader(Color.black, 1f);
			}

		}
		else
		{
			// Outside final BUG world mode, the FragmentOfHope story event plays.
			var ev = MonoSingleton<EventManager>.Instance.GetStoryEvent(StoryEvent.Titles.FragmentOfHope);
			yield return MonoSingleton<EventManager>.Instance.PlayEvent(ev);
		}

		// Started by name on DRAGameMaster, so the end wait runs on that object rather than on
		// this page.
		DRAGameMaster.Instance.StartCoroutine(nameof(DRAGameMaster.DoWaitForEndEvent));
    }


    /// <summary>
    /// Marks the BUG world as finished, sets its audio mute state to 0 and saves it, then turns off
    /// normal saving and stops the CRT effect started in OnActivatePage.
    /// </summary>
    void DoSaveEndBugWorldSaveData()
    {
	    MonoSingleton<DRAUserData>.Instance.bugWorldData.ChangeState(DRAUserData.BugWorldState.Finished);
	    MonoSingleton<DRAUserData>.Instance.bugWorldData.ChangeBugWorldAudioMuteState(0);	
	    MonoSingleton<DRAUserData>.Instance.bugWorldData.DoSaveData();
	    DRAGameMaster.Instance.isAllowNormalSaveData = false;
	    BugWorldEffectManager.Instance.StopEffect("CRT");
    }

    /// <summary>
    /// Give-up ending: it sets the give-up flag and plays the final battle event, then the Epilogue
    /// with the page hidden and audio muted. Afterwards it saves the finished state and hands off
    /// to DoWaitForEndEvent, as WaitingShowEnd does.
    /// </summary>
    IEnumerator DoGiveUpAndShowBugEndStory()
    {
	    onEndWaiting = true;
		MonoSingleton<EventManager>.Instance.GiveUpBattleFlag = true;
	    var ev = MonoSingleton<EventManager>.Instance.GetStoryEvent(StoryEvent.Titles.FinalBattle);
	    yield return MonoSingleton<EventManager>.Instance.PlayEvent(ev,true, true);

	    DRAGameMaster.SetMainCameraEnable(false);
		Browser.Instance.HidePageRoot();
	    AudioSystem.SetMute(true);
		
	    ev = MonoSingleton<EventManager>.Instance.GetStoryEvent(StoryEvent.Titles.Epilogue);
	    yield return MonoSingleton<EventManager>.Instance.PlayEvent(ev, false, true);
	    DRAGameMaster.SetMainCameraEnable(true);
	    Browser.Instance.ShowPageRoot();
	    
	    DoSaveEndBugWorldSaveData();
		Browser.Instance.Fader.SetFader(Color.black, 1f);
		useBugWorldQuickEnd = true;
	    DRAGameMaster.Instance.StartCoroutine(nameof(DRAGameMaster.DoWaitForEndEvent));
    }



	/// <summary>
	/// Final BUG world mode shows a clock through UpdateBugWorldRemainTime; otherwise the counter
	/// shows the plain turn count.
	/// </summary>
	public void UpdateTurnText()
	{
		if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
		{
			UpdateBugWorldRemainTime();
			return;
		}
        RemainTurn.SetText(DRAGameMaster.Instance.RemainTurn.ToString() + remainPrefix_);
	}

	/// <summary>
	/// Fires a trigger on the counter animator selected for the current language and mode.
	/// </summary>
	public void StartCounterAnimate(string trigger)
	{
		cuttrentTurnCounterAnimator_.SetTrigger(trigger);
	}

    #endregion

//カメラ作動用処理
    #region Camera_Function
    
    public void CameraBackToCharacter(bool doSGPCAction = true)
    {
	    // BlockMasuCheck stays true until the camera has settled: after the 1 second fade and 0.5
	    // second delay on the far path, or after 0.1 seconds on the near path.
	    DRAGameMaster.Instance.BlockMasuCheck = true;
		// Far path, for more than 5 units: cut to black, reset the camera and lock it in the
		// explore-map state, then fade in and unlock. The controller unlock after 0.3 seconds is
		// scheduled immediately, not after the fade.
		if (Vector3.Distance(DRAGameMaster.Instance.CameraFollowAndAimTarget.position, DRAGameMaster.Instance.Player.GetPosition()) > 5)
		{
			SPSC.ResetSelectSeToNoneAndAutoRebind();
			if(doSGPCAction) SGPC.LockGamePadInputAndClearSelect(false);
			GC.Collect();
			Browser.FadeOut(0).Then(() =>
			{
				DRAGameMaster.Instance.DoResetCameraPosition();
				DRAGameMaster.Instance.LockCameraMove();
				DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeToExploreMapState();
				Browser.FadeIn(1f).Delay(0.5f).Then(()=>
				{
					DRAGameMaster.Instance.BlockMasuCheck = false;
					DRAGameMaster.Instance.UnlockCameraMove();
				});
			});
			if(doSGPCAction) SGPC.UnlockGamePadInput(0.3f);
		}
		else
		{	
			DRAGameMaster.Instance.DoResetCameraPosition();
			Browser.FadeIn(0f).Delay(0.1f).Then(()=>
			{
				DRAGameMaster.Instance.BlockMasuCheck = false;
			});
		}

		if(OffScreenArrowMarker.Instance) OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
	}


    #endregion

//個性処理
    #region  Ikusei_Function

    IEnumerator BackToTitle()
	{
		// Clears controller events and saves before fading. It then releases pools, shows
		// LoadingModal, loads EmptyScene in single mode and releases the main game bundles before
		// going to DraMenu with a cleared history.
		DRAGameMaster.Instance.SGPC.ClearAllEvent();
		OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false, true);
		MonoSingleton<DRAUserData>.Instance.IkuseiData.DoSave(true);
		yield return Browser.FadeOut(0.5f).AsCoroutine();
		
		DRAGameMaster.Instance.ReleaseAllPool();
		Browser.ShowModal("LoadingModal");
		yield return Browser.FadeIn(0.5f).AsCoroutine();
		AudioSystem.ReleaseTargetPreLoadBGMOrSe("DRA_SE_024");
		yield return MonoSingleton<SceneLoadManager>.Instance.LoadTargetScene("EmptyScene", UnityEngine.SceneManagement.LoadSceneMode.Single);
		yield return MonoSingleton<SceneLoadManager>.Instance.ReleaseMainGameAbFile();
		// 주류 또는 관광 보스배틀 시작하기 전, "return"으로 돌아가서 Transition 및 게임선택화면 나타나지 않는 문제
		if (SimpleGuideController.Instance != null)
		{
			// Relocks the DraMenu guide that PageFirstIn unlocked.
			SimpleGuideController.Instance.LockTargetPageOrModal("DraMenu");
		}
		Browser.GoTo("DraMenu", new PageOption() { ClearHistory = true });
	}

	public void SetMissionMessage()
	{
		// An empty mission name hides the container; DiceMode checks that container to decide
		// whether to wait for a Mission animation.
		var missionMessage = MonoSingleton<DRAUserData>.Instance.IkuseiData.GetIkuseiMissionName();
        
		if( missionMessage == "" )
		{
			MissionMsgContainer.SetActive(false);
		}
		else
		{
			if (MissionMsgContainer.activeSelf == false)
				MissionMsgContainer.SetActive(true);
		}
        MissionMsgText.text = missionMessage;
	}

	/// <summary>
	/// With forceEnable, the button ignores parent canvas groups, so it stays usable while the menu
	/// group is disabled, and 50 instead of 0 is passed to SetAnchoredPositionX on its parent.
	/// </summary>
	public void ForceSetCurrentLocationButton(bool forceEnable)
	{
        CurrentLocationButton.ignoreParentGroups = forceEnable;

        float xPos = forceEnable?50:0;

        ((RectTransform)CurrentLocationButton.transform.parent).SetAnchoredPositionX(xPos);
	}


	public void ShowShopShorCut(string island)
	{
		
		// Does nothing if the guide is already shown, or if a ray from the main camera along its
		// forward direction hits nothing on the ShopMasuTrigger layer within 300 units.
		if (ShopShortCutGuide.activeSelf) return;

		if (!Physics.Raycast(
			    new Ray(DRAGameMaster.Instance.mainCamera.transform.position,
				    DRAGameMaster.Instance.mainCamera.transform.forward * 100), out var rayHit, maxDistance: 300,
			    layerMask: LayerMask.GetMask("ShopMasuTrigger"))) return;
		
		islandShopId = island;
		Debug.Log("ショップ確認UI表示");
		ShopShortCutGuide.SetActive(true);
		// Ignoring parent groups keeps the guide visible and clickable even while the menu group
		// is locked.
		ShopShortCutGuide.GetComponent<CanvasGroup>().ignoreParentGroups = true;
		// The left button opens the shop in view-only mode. It is bound on the dice modal's own
		// SGPC when that modal is open, and on the page's SGPC otherwise.
		if (Browser.ExistModal("ThrowDiceModal"))
		{
			var _tdm = FindObjectOfType<ThrowDiceModal>();
			_tdm.SGPC.Left_ButtonDownAction = () =>
			{
				if (OffScreenArrowMarker.Instance)
					OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);

				_tdm.SGPC.LockGamePadInput();

				Browser.ShowModal($"IkuseEquipmentShopModal?island={islandShopId}&OnlyView=true").Then((res) => { _tdm.SGPC.UnlockGamePadInput(0.15f); });
			};
		}
		else
		{
			SGPC.Left_ButtonDownAction = () =>
			{
				if (OffScreenArrowMarker.Instance)
				{
					// With isOnDokodemoCard, the forced marker is stopped before the shop opens.
					// When the shop closes, the marker is forced again and the centre mark and
					// dice guide return.
					if (DRAGameMaster.Instance.isOnDokodemoCard)
					{
						OffScreenArrowMarker.Instance.StopForceMarkVisable();
					}

					OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false);
				}

				SGPC.LockGamePadInputAndClearSelect(false);

				Browser.ShowModal($"IkuseEquipmentShopModal?island={islandShopId}&OnlyView=true").Then((res) =>
				{
					SGPC.UnlockGamePadInput(0.15f);
					if (DRAGameMaster.Instance.isOnDokodemoCard)
					{
						OffScreenArrowMarker.Instance.ForceMarkVisable();
						OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(true);
						SimpleGuideController.Instance.ShowGudieByPageOrModalChange("ThrowDiceModal");
					}
					else
					{
						ShowGuide();
					}
				});
			};
		}
	}

	/// <summary>
	/// Ignored during a masu event or sleep, and while a previous fl_ok animation is still running;
	/// IsShowDialog keeps a second shop modal from opening.
	/// </summary>
	public void OnCheckShopBtnClick(UIPlayable shopCheckBtnUiPlayable)
	{
		if(DRAGameMaster.Instance.Player.onMasuEvent || onSleepAction) return;
		if ( shopCheckBtnUiPlayable.currentState.name == "fl_ok"
		   && !shopCheckBtnUiPlayable.animator.IsEnd()) return;
		shopCheckBtnUiPlayable.Play("fl_ok", () =>
		{
			if(DRAGameMaster.Instance.IsShowDialog) return;
			DRAGameMaster.Instance.IsShowDialog = true;
			LockInputAndHideCanvasGroup(operationsCanvasGroup);
			Browser.ShowModal<bool>($"IkuseEquipmentShopModal?island={islandShopId}&OnlyView=true").Then((res) =>
			{
				showCanvasGroup(operationsCanvasGroup);
				SGPC.UnlockGamePadInput(0.15f);
				DRAGameMaster.Instance.IsShowDialog = false;
				shopCheckBtnUiPlayable.Play("fl_wait");
			});
		});
	}

	/// <summary>
	/// Replaces both Left actions with empty handlers, so the shortcut key stops opening the shop
	/// once the guide is hidden.
	/// </summary>
	public void CloseShopShortCut()
	{
		if(ShopShortCutGuide.activeInHierarchy == false) return;
		if (Browser.ExistModal("ThrowDiceModal"))
		{
			var _tdm = FindObjectOfType<ThrowDiceModal>();
			_tdm.SGPC.Left_ButtonDownAction = () => { };
		} 
		SGPC.Left_ButtonDownAction = () => { };
		
		Debug.Log("ショップ確認UI消す");
		ShopShortCutGuide.SetActive(false);
		ShopShortCutGuide.GetComponent<CanvasGroup>().ignoreParentGroups = false;
	}
	#endregion

 

	[Serializable]
	public struct hikawariSprite
	{
		public Sprite[] sprites;
	}

	/// <summary>
	/// Character panel, filled once by Init and refreshed by UpdateUi and SetBuff.
	/// </summary>
	[Serializable]
	public class InGameSimpleCharacterUi
	{
		public RawImage Icon;
		public Image TypeBackground;
		public Image TypeBuff;
		public TextMeshProUGUI Name;
		public TextMeshProUGUI Type;
		public TextMeshProUGUI Lv;
		public Image Exp;
		public TextMeshProUGUI Hp;
		public TextMeshProUGUI Atk;
		public TextMeshProUGUI Def;
		public string[] typeNames = {"", "sports" , "intelli"  , "variety" };

		public Sprite[] typeBackgrounds;
		public Sprite[] typeBuffs;
		public Color[] typeColor;

		
		struct AtkAndDefData
        {
			public DRAUserData.CharacterIkuseiData characterData;
			public float def;
			public float atk;
			public bool IsAtkTmpUp;
			public bool IsDefTmpUp;
        }

		/// <summary>
		/// Sets the static parts from the character data, indexing typeBackgrounds, typeColor and
		/// typeNames by (int)InclinationType, then draws the stats. An active Sports skill also
		/// sets DebugDicepower to 2 and spawns CharaPower if it is missing.
		/// </summary>
		public void Init()
        {
			var characterData = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo;
			// SpriteId is left-padded with zeros to three characters; for example, "7" becomes
			// "007".
			Icon.texture = DataConvertBase<CharacterDataManager>.Instance.GetDotTextureById(characterData.SpriteId
				.PadLeft(3, '0'));
			var type = (int)characterData.InclinationType;
			TypeBackground.sprite = typeBackgrounds[type];
			Name.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterNameShort,
				characterData.Name);
			Name.color = typeColor[type];
			Lv.color = typeColor[type];
			Type.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, typeNames[type]);

			UpdateUi();
			if (MonoSingleton<DRAUserData>.Instance.IkuseiData.InclinationSkill.isActiveInclination)
			{
				if (characterData.InclinationType == DraIkuseiEnums.InclinationType.Sports)
				{
					if (!DRAGameMaster.Instance.Player.CheckHasEffect("CharaPower"))
					{
						DRAGameMaster.Instance.DebugDicepower = 2;
						DRAGameMaster.Instance.Player.AddEffect(MonoSingleton<EffectSpawnManager>.Instance.SpawnInNormalEffect("CharaPower", Vector3.zero, DRAGameMaster.Instance.Player.CharacterEffectContainer,true));
					}
				}
				SetBuff(typeBuffs[type]);
			}
        }


		AtkAndDefData GetCurrentData()
        {
			AtkAndDefData data = new AtkAndDefData();
			var characterData = MonoSingleton<DRAUserData>.Instance.IkuseiData;
			// A negative CurrentHp is reset to MaxHp before the stats are read.
			if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CurrentHp < 0)
				MonoSingleton<DRAUserData>.Instance.IkuseiData.CurrentHp = MonoSingleton<DRAUserData>.Instance.IkuseiData.MaxHp;

			SetCurrentDataAtk(characterData,ref data);
			SetCurrentDataDef(characterData, ref data);

			data.characterData = characterData;
			return data;
		}

		/// <summary>
		/// Defence is 0 without armour. Otherwise the armour's property, capped at 99999, is
		/// multiplied by EquipmentPower with 100 and summed. A temporary DEF boost multiplies by
		/// 1.5 and truncates, so 75 becomes 112, and marks the value red.
		/// </summary>
		void SetCurrentDataDef(DRAUserData.CharacterIkuseiData characterData,ref AtkAndDefData data)
        {
			float currentDef = 0;
            try
            {
				//防御力
				var armorStatus = characterData.EquipmentInfo.Armor;
            
                if(armorStatus != null)
                {
                    var tempProperty = new CharacterPropertyBase.CharacterBaseProperty();
                    tempProperty.AddPropertyWithLimitValue(armorStatus.property.CaculateIkuseiStatus(),99999);
		            currentDef = tempProperty.DoMultiply(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterWakuwakuEffect.EquipmentPower,100).GetPropertySum();

				Debug.Log($"Update Character Info tmp def up : {characterData.CharacterCardStatusInfo?.UseTmpDEFPowerUp }");
				if (characterData.CharacterCardStatusInfo != null && characterData.CharacterCardStatusInfo.UseTmpDEFPowerUp)
				{
					currentDef = (int)(currentDef * 1.5f);
					data.IsDefTmpUp = true;
				}
					
                }
            }
            catch (Exception e)
            {
				// Errors are logged, and whatever value had been reached is still written.
				Debug.LogError($"set current data def error {e}");
            }

			data.def = currentDef;

		}
		/// <summary>
		/// Attack starts at the highest single non-equipment property; values of 40, 65 and 30 give
		/// 65. The weapon sum is then added. Both 1.5 boosts sit inside the weapon branch and
		/// stack, so 100 with both becomes 225.
		/// </summary>
		void SetCurrentDataAtk(DRAUserData.CharacterIkuseiData characterData,ref AtkAndDefData data)
        {
			float currentAtk = 0;
			try
            {
				var statusArray = characterData.GetFullPropertyWithoutEquipment(true).GetPropertys();
				foreach (KeyValuePair<string, int> fv in statusArray)
				{
				   if(fv.Value > currentAtk) currentAtk = fv.Value;
				}


				//武器
				var weponStatus = characterData.EquipmentInfo.Weapon;
                if(weponStatus != null)
                {
					var tempProperty = new CharacterPropertyBase.CharacterBaseProperty();
					tempProperty.AddPropertyWithLimitValue(weponStatus.property.CaculateIkuseiStatus(),
			            99999);
					currentAtk += tempProperty.DoMultiply(MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterWakuwakuEffect.EquipmentPower,100).GetPropertySum();

					if (characterData.CharacterCardStatusInfo != null && characterData.CharacterCardStatusInfo.UseTmpATKPowerUp)
					{
						currentAtk *= 1.5f;
						data.IsAtkTmpUp = true;
					}

					if (MonoSingleton<DRAUserData>.Instance.IkuseiData.InclinationSkill.isActiveInclination 
					    && MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterInfo.InclinationType ==DraIkuseiEnums.InclinationType.Sports)
					{
						currentAtk *= 1.5f;
						data.IsAtkTmpUp = true;
					}
				}
			}
            catch (Exception e)
            {
				Debug.LogError($"set current data atk error {e}");
            }
			
			data.atk = currentAtk;
		}

		
		
		/// <summary>
		/// HP above MaxHp is clamped, and attack and defence are truncated for display. The exp bar
		/// tweens over 0.5 seconds to exp divided by 100, so 45 gives 0.45.
		/// </summary>
		public void UpdateUi()
        {
			var newData = GetCurrentData();
			var character = newData.characterData;

			if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CurrentHp > MonoSingleton<DRAUserData>.Instance.IkuseiData.MaxHp)
				MonoSingleton<DRAUserData>.Instance.IkuseiData.CurrentHp = MonoSingleton<DRAUserData>.Instance.IkuseiData.MaxHp;

			Lv.text = $"LV:{character.Property.BaseProperty.GetLv()}";
			Hp.text =
				$"{MonoSingleton<DRAUserData>.Instance.IkuseiData.CurrentHp}/{MonoSingleton<DRAUserData>.Instance.IkuseiData.MaxHp}";
			Atk.text = $"{(int)newData.atk}";
			Def.text = $"{(int)newData.def}";

			CheckTextColor(newData.IsAtkTmpUp, Atk);
			CheckTextColor(newData.IsDefTmpUp, Def);

			float targetAmount = (float)character.Property.BaseProperty.GetExp() / 100f;

			var tweener = DOTween.To(() => Exp.fillAmount, x => Exp.fillAmount = x, targetAmount, 0.5f);
		}

		/// <summary>
		/// Boosted values are shown in red, and all others in a fixed dark grey.
		/// </summary>
		void CheckTextColor(bool isUp, TextMeshProUGUI text)
		{
			if (isUp)
			{
				text.color = Color.red;
				return;
			}
			//▼数値の色（ゲイン時は文字を赤色、赤色のゲインアイコンの色+透過度60%）
			text.color = new Color(r: 0.26666668f, g: 0.28235295f, b: 0.28627452f, a: 1);
		}

		/// <summary>
		/// A sprite sets the icon and fades its group from 0 to 1 over 1 second; null fades the
		/// group to 0 and keeps the old sprite. Without a CanvasGroup, only the sprite changes.
		/// </summary>
		public void SetBuff(Sprite sprite)
		{
			CanvasGroup cg = TypeBuff.GetComponent<CanvasGroup>();
			float targetAlpha = 0;
			if (sprite != null)
			{
				TypeBuff.sprite = sprite;
				if (cg)
				{
					cg.alpha = 0;
				}
				targetAlpha = 1;
			}

			if (cg)
			{
				var tweener = DOTween.To(() => cg.alpha, (x) => cg.alpha = x, targetAlpha, 1f);
			}
		}
	}

	/// <summary>
	/// Tracks whether the shop shortcut was open when a modal took over, so the modal's close
	/// callback can reopen it.
	/// </summary>
	private class CheckShopShortCutWizard
	{
		private bool needResetShopShortCut_ = false;
		private TalentPlanGame mineOwner_;

		public CheckShopShortCutWizard(TalentPlanGame owner)
		{
			mineOwner_ = owner;
		}

		/// <summary>
		/// Records true only when it actually closed a visible shortcut, so a later reset does
		/// nothing otherwise.
		/// </summary>
		public void CheckShopShortCutNeedClose()
		{
			if (mineOwner_.ShopShortCutGuide.activeInHierarchy)
			{
				mineOwner_.CloseShopShortCut();
				needResetShopShortCut_ = true;
			}
			else
			{
				needResetShopShortCut_ = false;
			}

		}

		/// <summary>
		/// Reopening calls ShowShopShorCut with the stored shop id, which repeats its raycast, so
		/// the guide reappears only if the camera still faces a shop trigger; the flag is cleared
		/// either way. With afterAllAnimation, a 0.5 second dummy tween delays the reopen.
		/// </summary>
		public void CheckShopShortCutNeedReset(bool afterAllAnimation = false)
		{
			if (needResetShopShortCut_)
			{
				Action showShortCut = () =>
				{
					mineOwner_.ShowShopShorCut(mineOwner_.islandShopId);
					needResetShopShortCut_ = false;
				};

				if (afterAllAnimation)
				{
					float tmp = 0f;
					DOTween.To(() => tmp, x => tmp = x, 1f, 0.5f)
					       .OnComplete(() => showShortCut());
				}
				else
				{
					showShortCut();
				}
			}
		}


	}
}
