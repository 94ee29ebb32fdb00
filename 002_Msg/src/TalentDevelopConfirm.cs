/*
 * Confirms the start of a training run, then closes the selection screens and plays the story
 * events suited to the current world mode. It then shows loading, loads the target scene and
 * applies the chosen present slots before navigating to the training page. OnActivateWidget
 * receives the slot list and chooses the prompt text. Ok or GoGame starts the LoadSceneAsync
 * coroutine, and isOnLoadingScene keeps it from starting twice.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

public class TalentDevelopConfirm : Modal
{
	public CanvasGroup canvasGroup;

	public CanvasGroup mainCanvasGroup;

	public TextMeshProUGUI Message;

	public SimpleGamePadCatcher SGPC;

	public SimplePlatformSubUiController SPSC;

	/// <summary>
	/// These slots are supplied through Option.Param; any slot whose PresentId is -1 is skipped
	/// when presents are consumed.
	/// </summary>
	private List<SelectBaseCard.PresentSlot> presentSlots;

	protected bool isOnLoadingScene;

	public override void OnActivateWidget(ModalOption Option)
	{
		presentSlots = (List<SelectBaseCard.PresentSlot>)Option.Param;
		ModalResult = false;
		SGPC.Cancel_ButtonDownAction = delegate
		{
			AudioSystem.PlaySe("V3_SE_004");
			Cancel();
		};
		// A non-empty saved-character file selects the start message; otherwise the
		// character-select prompt is shown.
		if (SimpleSaveTextFile.ReadTextFromMemory("CurrentIkuseiCharacter.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte).Length > 0)
		{
			Message.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "title_msg_start");
		}
		else
		{
			Message.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "select_chara");
		}
	}

	public void Cancel()
	{
		SGPC.LockGamePadInputAndClearSelect();
		Close();
	}

	public void Ok()
	{
		SGPC.LockGamePadInputAndClearSelect();
		// isOnLoadingScene stays true until the coroutine finishes, so repeated presses during
		// loading do nothing.
		if (!isOnLoadingScene)
		{
			canvasGroup.interactable = false;
			mainCanvasGroup.interactable = false;
			mainCanvasGroup.blocksRaycasts = false;
			mainCanvasGroup.alpha = 0f;
			ModalResult = true;
			// Existing training data is cleared before the scene load that builds the new run.
			MonoSingleton<DRAUserData>.Instance.ClearIkuseiData();
			GoGame("DraMainGame");
		}
	}

	public void GoGame(string target)
	{
		SGPC.LockGamePadInputAndClearSelect();
		if (!isOnLoadingScene)
		{
			// GoGame can also be called directly with another scene name, which takes the generic
			// LoadTargetScene branch below.
			StartCoroutine("LoadSceneAsync", target);
		}
	}

	public IEnumerator LoadSceneAsync(string target)
	{
		isOnLoadingScene = true;
		SPSC.AllTopLevelPlayOut();
		// Each selection screen is closed only if its singleton still exists; the bool cast uses
		// Unity's existence check, so destroyed objects count as absent.
		if ((bool)SelectBaseCard.Instance)
		{
			SelectBaseCard.Instance.SGPC.ClearSelectButton();
			SelectBaseCard.Instance.DoClose();
		}
		if ((bool)SelectBaseCharacter.Instance)
		{
			SelectBaseCharacter.Instance.SGPC.ClearSelectButton();
			SelectBaseCharacter.Instance.SPSC.AllTopLevelDoNormalOut(delegate
			{
				SelectBaseCharacter.Instance.DoClose();
			});
		}
		if ((bool)SelectCharacter.Instance)
		{
			SelectCharacter.Instance.SPSC.AllTopLevelDoNormalOut(delegate
			{
				UnityEngine.Object.Destroy(SelectCharacter.Instance.gameObject);
			});
		}
		// In final mode the two events play in order and any already played are skipped. Otherwise
		// the training-camp event always plays, without the curtain fade.
		if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
		{
			if (!MonoSingleton<EventManager>.Instance.HasPlayedStoryEvent(StoryEvent.Titles.ReWelcomeToJabberwockIsland))
			{
				StoryEvent target_ = MonoSingleton<EventManager>.Instance.GetStoryEvent(StoryEvent.Titles.ReWelcomeToJabberwockIsland);
				yield return MonoSingleton<EventManager>.Instance.PlayEvent(target_);
				target_ = MonoSingleton<EventManager>.Instance.GetStoryEvent(StoryEvent.Titles.LonelyBattle);
				yield return MonoSingleton<EventManager>.Instance.PlayEvent(target_);
			}
			else if (!MonoSingleton<EventManager>.Instance.HasPlayedStoryEvent(StoryEvent.Titles.LonelyBattle))
			{
				StoryEvent storyEvent = MonoSingleton<EventManager>.Instance.GetStoryEvent(StoryEvent.Titles.LonelyBattle);
				yield return MonoSingleton<EventManager>.Instance.PlayEvent(storyEvent);
			}
		}
		else
		{
			StoryEvent target_ = MonoSingleton<EventManager>.Instance.GetStoryEvent(StoryEvent.Titles.TrainingCampStarts);
			yield return MonoSingleton<EventManager>.Instance.PlayEvent(target_, skipCurtainFade: true);
		}
		SimpleGuideController.Instance.HideGuide();
		Browser.ShowModal("LoadingModal?clearBgm=true");
		SimpleGuideController.Instance.LockTargetPageOrModal("DraMenu");
		SimpleGuideController.Instance.LockTargetPageOrModal("TalentPlanGame");
		yield return new WaitForSeconds(0.5f);
		AudioSystem.PreLoadBGMOrSe("DRA_SE_024");
		if (target == "DraMainGame")
		{
			yield return MonoSingleton<SceneLoadManager>.Instance.LoadIkuseiMainGame();
			AudioSystem.DoPlaySeFromAbCache("DRA_SE_024", 0f);
			// This waits for the loaded scene's game master, because the map entry below depends
			// on it.
			yield return new WaitUntil(() => DRAGameMaster.Instance != null);
			SetPresentData();
			yield return DRAGameMaster.Instance.mapLoader.DRAInGameMainEnter();
			Browser.GoTo("TalentPlanGame", new PageOption
			{
				ClearHistory = true
			});
		}
		else
		{
			yield return MonoSingleton<SceneLoadManager>.Instance.LoadTargetScene(target);
		}
		// The flag resets only after loading completes, and then both selection modals are closed
		// by name.
		isOnLoadingScene = false;
		Browser.CloseModal("SelectBaseCharacter");
		Browser.CloseModal("TalentDevelopConfirm");
	}

	private void SetPresentData()
	{
		// Presents apply only when fewer than two slots are -1. For example, [5, -1, 8] applies
		// and [-1, -1, 8] does nothing. Each non -1 id is passed to SetOwnedPresentListById with
		// -1 and flushed, then the full id list, -1 entries included, becomes the run's present
		// list.
		if (presentSlots != null && presentSlots.FindAll((SelectBaseCard.PresentSlot x) => x.PresentId == -1).Count < 2)
		{
			foreach (SelectBaseCard.PresentSlot presentSlot in presentSlots)
			{
				if (presentSlot.PresentId != -1)
				{
					GachaCardAndPresentManager.Instance.SetOwnedPresentListById(presentSlot.PresentId, -1);
					GachaCardAndPresentManager.Instance.Flush();
				}
			}
			MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.SetUpPresentList(presentSlots.Select((SelectBaseCard.PresentSlot x) => x.PresentId).ToList());
		}
	}
}
