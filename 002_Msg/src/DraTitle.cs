/*
 * Runs the title screen. OnActivatePage blacks out the screen, records the current BGM volume and
 * starts startLoading. That coroutine shows the loading modal, can load a scene named by the
 * "scene" parameter, closes the modal, starts the title BGM, schedules the title voice and fades
 * the black screen away. The voice lowers the BGM, and BgmCheck or StopTitleVoice raises it back.
 * GoToMainMenu opens DraMenu once the TrainMode tutorial has been played; otherwise it plays the
 * opening story and battle sequence and ends on SelectCharacter. isOnChange blocks GoToMainMenu
 * while a load or transition is in progress.
 */
using DG.Tweening;
using System;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DraTitle : Page
{
	public TextMeshProUGUI VersionNumber;

	public SimpleGamePadCatcher SGPC;

	public Image BlackScreen;

	/// <summary>
	/// Set by startLoading and GoToMainMenu; only startLoading clears it, so one GoToMainMenu call
	/// locks out repeats for the rest of this page.
	/// </summary>
	private bool isOnChange;

	public AudioClip JPTitleVoice;

	public AudioClip OtherTitleVoice;

	public float defaultBgmVolume;

	/// <summary>
	/// When true, BgmCheck and StopTitleVoice skip the volume restore, so only the first of them
	/// fades the BGM back up; nothing in this class sets it back to false.
	/// </summary>
	public bool resetBgm;

	/// <summary>
	/// Turned on 1 second after loading ends, and turned off by the first input in Update.
	/// </summary>
	public bool allowAnyInput;

	public Image StartBtnImg;

	public Sprite ConsoleStartBtnSprite;

	public Sprite TouchStartBtnSprite;

	public GameObject StartButton;

	private string nextScene = "";

	public RectTransform CharacterRectTransform;

	public void GoToMainMenu()
	{
		if (isOnChange || Browser.ExistModal("LoadingModal"))
		{
			return;
		}
		isOnChange = true;
		// Players who have already played the TrainMode tutorial skip the opening sequence and go
		// straight to the menu, which also clears page history.
		if (MonoSingleton<EventManager>.Instance.HasPlayedTutorialEvent(TutorialEvent.Titles.TrainMode))
		{
			PageOption option = new PageOption
			{
				Fade = true,
				FadeColor = Color.white,
				ClearHistory = true
			};
			Browser.GoTo("DraMenu", option);
		}
		else
		{
			// Fades to black over 0.5 s while the coroutine starts at the same time, so the first
			// story event begins under the fade.
			DOTween.To(() => BlackScreen.color, delegate(Color x)
			{
				BlackScreen.color = x;
			}, Color.black, 0.5f);
			StartCoroutine(playBeginningStoryEvent());
		}
	}

	private IEnumerator playBeginningStoryEvent()
	{
		// This flag skips the whole sequence, tutorials included.
		if (EventManager.IsSkipFirstFourStoryEvent)
		{
			goToSelectCharacter();
			yield break;
		}
		if (!MonoSingleton<EventManager>.Instance.HasPlayedTutorialEvent(TutorialEvent.Titles.TrainMode))
		{
			StopTitleVoice();
			// Only this first event is skipped when already seen; the events that follow play each
			// time the sequence runs.
			if (!MonoSingleton<EventManager>.Instance.HasPlayedStoryEvent(StoryEvent.Titles.BeginningOfTrainingCamp))
			{
				yield return playStoryEvent(StoryEvent.Titles.BeginningOfTrainingCamp);
			}
			yield return playStoryEvent(StoryEvent.Titles.WelcomeToJabberwockIsland);
			yield return playTutorialEvent(TutorialEvent.Titles.EventBattle);
			// The fade and the wait for the fader to finish keep the battle from starting over a
			// half-faded screen.
			yield return Browser.FadeOut(0.5f);
            yield return new WaitUntil(() => { return !MonoSingleton<Browser>.Instance.Fader.IsFading; });
			yield return WelcomToJabberwockIslandBattle();
			// After the battle, the BGM is paused and the drama view is resumed and left before
			// the next story events play.
			AudioSystem.PauseBgm();
			DraEventDramaView.Resume();
			yield return DraEventDramaView.LeaveEvent();
			yield return playStoryEvent(StoryEvent.Titles.MonokumasSteak);
			yield return playStoryEvent(StoryEvent.Titles.ChangeIntoSwimsuits);
			yield return playTutorialEvent(TutorialEvent.Titles.TrainMode);
		}
		goToSelectCharacter();
	}

	public override void OnActivatePage(PageOption opt)
	{
		SettingVersionNumber();
		SettingStartBtnImg();
		// Read before StopBGMAndAroundBGM, so the volume that the ducking later restores is the
		// one in effect when the page opened.
		defaultBgmVolume = MonoSingleton<AudioSystem>.Instance.Bgm.volume;
		AudioSystem.StopBGMAndAroundBGM();
		BlackScreen.color = Color.black;
		// An empty or missing parameter means no scene is loaded and the title shows at once.
		nextScene = opt.GetStringParam("scene", "");
		StartCoroutine(startLoading());
		initializeGachaData();
		if (GameSetting.Is43Ratio)
		{
			Debug.Log("4:3");
        }
	}

	private void SettingVersionNumber()
	{
		VersionNumber.text = "ver " + Application.version;
	}

	private void SettingStartBtnImg()
	{
		StartBtnImg.sprite = (GameSetting.IsTouchMode ? TouchStartBtnSprite : ConsoleStartBtnSprite);
    }

	/// <summary>
	/// The guide lock to DraMenu is applied only when EventManager reports a fragment story message
	/// to show.
	/// </summary>
	public override void OnFinishPage()
	{
		StopTitleVoice();
		if (MonoSingleton<EventManager>.Instance.IsShowFragmentStoryEventMessage())
		{
			SimpleGuideController.Instance.LockTargetPageOrModal("DraMenu");
		}
	}

	private void playTitleVoice()
	{
		// Ducks the BGM to one fifth of the recorded volume over 1.5 s, for example from 0.8 down
		// to 0.16.
		DOTween.To(() => MonoSingleton<AudioSystem>.Instance.Bgm.volume, delegate(float x)
		{
			MonoSingleton<AudioSystem>.Instance.Bgm.volume = x;
		}, defaultBgmVolume * 0.2f, 1.5f);
		AudioClip audioClip = null;
		switch (GameSetting.Region)
		{
		case Master.Region.JP18:
			audioClip = JPTitleVoice;
			break;
		case Master.Region.JP12:
		case Master.Region.Global:
		case Master.Region.Asia:
			if (CommonTextManager.CurrentUseLanguage == LanguageKey.JP)
			{
				audioClip = JPTitleVoice;
			}
			else
			{
				audioClip = OtherTitleVoice;
			}
			break;
		}
		// The voice volume is put in place of the SE volume only for the PlaySe call and restored
		// right after it, so the title voice plays through the SE channel at voice volume.
		float mainSEVolume = MonoSingleton<AudioSystem>.Instance.mainSEVolume;
		MonoSingleton<AudioSystem>.Instance.mainSEVolume = MonoSingleton<AudioSystem>.Instance.VoiceVolume;
		AudioSystem.PlaySe(audioClip);
		MonoSingleton<AudioSystem>.Instance.mainSEVolume = mainSEVolume;
		if (audioClip != null)
		{
			// The restore starts a little before the clip ends; a 4 s clip calls BgmCheck at 3.8
			// s.
			Invoke("BgmCheck", audioClip.length * 0.95f);
		}
	}

	/// <summary>
	/// Fades the BGM back to defaultBgmVolume over 1.5 s, unless StopTitleVoice has already done
	/// so.
	/// </summary>
	private void BgmCheck()
	{
		if (!resetBgm)
		{
			resetBgm = true;
			DOTween.Kill(MonoSingleton<AudioSystem>.Instance.Bgm.volume);
			DOTween.To(() => MonoSingleton<AudioSystem>.Instance.Bgm.volume, delegate(float x)
			{
				MonoSingleton<AudioSystem>.Instance.Bgm.volume = x;
			}, defaultBgmVolume, 1.5f);
		}
	}

	/// <summary>
	/// Cancels a pending voice, restores the BGM once, and stops the clip by the name of the
	/// region's voice, chosen with the same rules as in playTitleVoice.
	/// </summary>
	private void StopTitleVoice()
	{
		CheckInvokeMonomiVoice();
		if (!resetBgm)
		{
			resetBgm = true;
			DOTween.Kill(MonoSingleton<AudioSystem>.Instance.Bgm.volume);
			DOTween.To(() => MonoSingleton<AudioSystem>.Instance.Bgm.volume, delegate(float x)
			{
				MonoSingleton<AudioSystem>.Instance.Bgm.volume = x;
			}, defaultBgmVolume, 1.5f);
		}
		AudioClip audioClip = null;
		switch (GameSetting.Region)
		{
		case Master.Region.JP18:
			audioClip = JPTitleVoice;
			break;
		case Master.Region.JP12:
		case Master.Region.Global:
		case Master.Region.Asia:
			if (CommonTextManager.CurrentUseLanguage == LanguageKey.JP)
			{
				audioClip = JPTitleVoice;
			}
			else
			{
				audioClip = OtherTitleVoice;
			}
			break;
		}
		AudioSystem.StopSe(audioClip.name);
	}

	private void CheckInvokeMonomiVoice()
	{
		if (IsInvoking("playTitleVoice"))
		{
			CancelInvoke("playTitleVoice");
		}
	}

	/// <summary>
	/// The steps run in order: the modal appears, the optional scene loads, the modal closes, and
	/// only then do the audio and fade-in start.
	/// </summary>
	private IEnumerator startLoading()
	{
		isOnChange = true;
		UiLoading.SetEnable(false);
		// Shows the modal only when none exists yet, and waits until the Browser reports it before
		// going on.
		if (!LoadingModal.Instance)
		{
			Browser.ShowModal("LoadingModal", null);
			yield return new WaitUntil(() => Browser.ExistModal("LoadingModal"));
		}
		MonoSingleton<AudioSystem>.Instance.aroundBgm.clip = null;
		string target = nextScene;
		if (target.Length > 0)
		{
			yield return MonoSingleton<SceneLoadManager>.Instance.LoadTargetScene(target, LoadSceneMode.Single);
			if (GameSetting.DrNativeEnabled)
			{
				yield return DraEventDramaView.WaitForReady();
			}
			
			// GoTo does not end this coroutine, so it closes the loading modal and stops here.
			if (target == "DraMainGame") {
				isOnChange = false;
				PageOption option = new PageOption
				{
					Fade = true,
					ClearHistory = true
				};
				Browser.GoTo("TalentPlanGame", option);
				if (LoadingModal.Instance != null)
				{
					LoadingModal.Instance.DoClose();
				}
				yield break;
            }
        }
		else
		{
			if (GameSetting.DrNativeEnabled)
			{
				yield return DraEventDramaView.WaitForReady();
			}
			// This runs only when no scene was given.
			SGPC.isSelectDefault = false;
		}
		if (LoadingModal.Instance != null)
		{
			LoadingModal.Instance.DoClose();
		}
		// Waits until the modal is gone, so the BGM and title voice start only after it has
		// closed.
		yield return new WaitUntil(() => !Browser.ExistModal("LoadingModal"));
		// In final bug-world mode the BGM and SE states are set to 1 and 0 before the title BGM is
		// switched on.
		if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
		{
			MonoSingleton<DRAUserData>.Instance.bugWorldData.SetBGMState(1);
			MonoSingleton<DRAUserData>.Instance.bugWorldData.SetSEState(0);
		}
		AudioSystem.SetMute(false);
		AudioSystem.SwitchBgm("DRA_BGM_001", true);
		// Cancels any title voice still pending, so only one is scheduled, 2 s from now.
		CheckInvokeMonomiVoice();
		Invoke("playTitleVoice", 2f);
		DOTween.To(() => BlackScreen.color, delegate(Color x)
		{
			BlackScreen.color = x;
		}, Color.clear, 0.5f);
		checkBugWorld();
		isOnChange = false;
		yield return new WaitForSeconds(1f);
		allowAnyInput = true;
	}

	/// <summary>
	/// The first press or hold after the delay plays the start button's "fl_ok" animation and a
	/// sound once; Update does not change pages itself.
	/// </summary>
	public void Update()
	{
		if (allowAnyInput && Hid.Enabled && (Hid.AnyDown || Hid.AnyHold))
		{
			allowAnyInput = false;
			StartBtnImg.GetComponent<UIPlayable>().Play("fl_ok");
			AudioSystem.PlaySe("V3_SE_001", false);
		}
	}
	private void initializeGachaData()
	{
		GachaCardAndPresentManager.Instance.InitWrCardIndexDic();
		GachaCardAndPresentManager.Instance.InitPrIndexDic();
	}


	/// <summary>
	/// Turns the CRT effect on in final bug-world mode and off otherwise.
	/// </summary>
	private void checkBugWorld()
	{
		if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
		{
			BugWorldEffectManager.Instance.PlayEffect("CRT");
			return;
		}
		BugWorldEffectManager.Instance.StopEffect("CRT");
	}

	internal static void goToSelectCharacter()
	{
		Browser.GoTo("SelectCharacter", new ModalOption
		{
			ClearHistory = true
		});
	}

	/// <summary>
	/// Looks up the event by its title and yields until EventManager.PlayEvent finishes.
	/// </summary>
	internal static IEnumerator playStoryEvent(StoryEvent.Titles title)
	{
		StoryEvent storyEvent = MonoSingleton<EventManager>.Instance.GetStoryEvent(title);
		yield return MonoSingleton<EventManager>.Instance.PlayEvent(storyEvent, true, false);
	}

	internal static IEnumerator playTutorialEvent(TutorialEvent.Titles title)
	{
		TutorialEvent tutorialEvent = MonoSingleton<EventManager>.Instance.GetTutorialEvent(title);
		yield return MonoSingleton<EventManager>.Instance.PlayEvent(tutorialEvent, true, false);
	}

	/// <summary>
	/// The two auto settings are 0 for the tutorial battle and set to 1 after it.
	/// </summary>
	internal static IEnumerator WelcomToJabberwockIslandBattle()
	{
		MonoSingleton<DRAOptionDataManager>.Instance.SetInt("AutoSystemSetting", 0, false);
		MonoSingleton<DRAOptionDataManager>.Instance.SetInt("LastIkuseiBattleAutoSystemSetting", 0, false);
		StoryEvent storyEvent = MonoSingleton<EventManager>.Instance.GetStoryEvent(StoryEvent.Titles.WelcomeToJabberwockIsland);
		// The result callback is empty, so the battle's outcome does not change the steps that
		// follow.
		IEnumerator battle = MonoSingleton<DRAUserData>.Instance.TutorialBattle(storyEvent.Id, delegate(bool res)
		{
		}, true);
		yield return MonoSingleton<DRAUserData>.Instance.StartCoroutine(battle);
		MonoSingleton<DRAOptionDataManager>.Instance.SetInt("AutoSystemSetting", 1, false);
		MonoSingleton<DRAOptionDataManager>.Instance.SetInt("LastIkuseiBattleAutoSystemSetting", 1, false);
	}
}
