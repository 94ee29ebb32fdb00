/*
 * Training menu modal offering new game, continue, a replay of an unlocked fragment story, and
 * quit. On activation it reads the training save file to enable or disable Continue, shows the
 * replay button only when the event manager reports a fragment story, links gamepad navigation
 * between the usable buttons, and installs a cancel handler. isOnLoadingScene blocks further input
 * once a new game, continue or quit has begun. Continue runs DoChangeScene, which loads save data
 * and the training scene before navigating. The replay path plays the story, an optional battle
 * and follow-up dialogs before closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using RSG;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;


public class TalentPlanMenuModal : Modal
{
    public Button defaultButton;
    public Button ContinueTraining;
    public bool isOnLoadingScene;

    public Sprite[] buttonSprites;

    public Button replayStoryButton;
    public TextMeshProUGUI replayStoryButtonText;
    //追加
    public SimpleGamePadCatcher SGPC;
    public CanvasGroup canvasGroup;
    public SimplePlatformSubUiController SPSC;
    private StoryEvent.Titles fragmentStoryEvent = StoryEvent.Titles.None;
    public UIPlayable NewGameBtnUiPlayable, ContinueUiPlayable, RetryUiPlayable;

    public override void OnActivateWidget(ModalOption Option)
    {
        // This resets the flag, so only the Continue path leaves it set.
        MonoSingleton<DRAUserData>.Instance.useContinueStart = false;
        ModalResult = false;

        // The value is only logged; ExistSaveData reads the same file again to decide the state of
        // the Continue button.
        String ContinueMap = SimpleSaveTextFile.ReadTextFromMemory("CurrentIkuseiCharacter.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);

        Debug.Log("Last Ikusei Chara=>" + ContinueMap);

        this.isOnLoadingScene = false;
        // Button enablement and replay visibility must be set before CheckButtonState, which links
        // only interactable, active buttons.
        EnableButton(ContinueTraining, this.ExistSaveData());
        checkFragmentStory();
        CheckButtonState();
        SPSC.DefaultOnSelectSe = null;
        // Cancel is ignored once a transition has started. Otherwise it locks input, plays the
        // cancel sound and closes the modal the same way Quit does.
        SGPC.Cancel_ButtonDownAction = () =>
        {
            if (isOnLoadingScene) return;
            SGPC.LockGamePadInputAndClearSelect();
            AudioSystem.Common_CancelSe();
            Quit();
        };
    }

    public void NewGame()
    {
        if (isOnLoadingScene) return;
        SGPC.LockGamePadInputAndClearSelect();
        SGPC.ClearSelectButton();
        canvasGroup.interactable = false;

        if (SimpleGuideController.Instance)
        { 
            SimpleGuideController.Instance.HideGuide();
        }

        // This is set before the tap animation, so repeated presses, cancel and Quit are ignored
        // while it plays.
        isOnLoadingScene = true;
        ModalResult = true;

        // ゲーム始める：タップ時演出
        NewGameBtnUiPlayable.Play("fl_ok", () =>
        {
            Close();
            // Navigation happens only after the fl_ok animation finishes. History is cleared, so
            // going back does not return here.
            Browser.GoTo("SelectCharacter", new ModalOption { Fade = true, ClearHistory = true });
        });
    }

    public void Continue()
    {
        if (isOnLoadingScene) return;
        SGPC.LockGamePadInputAndClearSelect();

        if (SimpleGuideController.Instance)
        { 
            SimpleGuideController.Instance.HideGuide();
        }

        // Set to true only on this path; OnActivateWidget resets it to false.
        MonoSingleton<DRAUserData>.Instance.useContinueStart = true;

        canvasGroup.interactable = false;

        // isOnLoadingScene is set inside DoChangeScene, which starts when the tap animation
        // completes.
        ContinueUiPlayable.Play("fl_ok", () => { StartCoroutine(DoChangeScene()); });
    }

    void checkFragmentStory()
    {
        // State is reset first, so the button stays hidden and playStoryEvent closes immediately
        // when no fragment story is found.
        fragmentStoryEvent = StoryEvent.Titles.None;
        replayStoryButton.gameObject.SetActive(false);

        StoryEvent.Titles foundEvent;
        if (!MonoSingleton<EventManager>.Instance.TryGetFragmentStoryEvent(out foundEvent))
        {
            return;
        }
        fragmentStoryEvent = foundEvent;

        // The key number is the enum value minus 6, so an enum value of 7 gives episode001.
        var key = string.Format("episode00{0}", (int)fragmentStoryEvent - 6);
        replayStoryButtonText.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, key);

        replayStoryButton.gameObject.SetActive(true);
    }

    // メインメニューで開始
    public void StoryRetry()
    {
        SGPC.LockGamePadInputAndClearSelect(false);

        if (SimpleGuideController.Instance)
        { 
            SimpleGuideController.Instance.HideGuide();
        }

        canvasGroup.interactable = false;

        RetryUiPlayable.Play("fl_ok", () =>
        {
            canvasGroup.alpha = 0f; // Modal自体を見えなくする
            // The modal is hidden, not closed, while this component's coroutine plays the story;
            // playStoryEvent calls Close at its end.
            StartCoroutine(playStoryEvent());
        });
    }

    IEnumerator playStoryEvent()
    {
        // ModalResult stays false on this path, unlike NewGame.
        ModalResult = false;
        if (fragmentStoryEvent == StoryEvent.Titles.None)
        {
            Close();
            yield break;
        }

        // タップできないようにする
        canvasGroup.blocksRaycasts = false;

        var evt = MonoSingleton<EventManager>.Instance.GetStoryEvent(fragmentStoryEvent);
        yield return MonoSingleton<EventManager>.Instance.PlayEvent(evt, true, true);

        // For this event the camera and page root stay hidden until they are restored after the
        // win steps below, whether or not the battle was won.
        if (fragmentStoryEvent == StoryEvent.Titles.DontWantToGraduate)
        {
            // 外側のカメラを消す
            DRAGameMaster.SetMainCameraEnable(false);
            MonoSingleton<Browser>.Instance.HidePageRoot();
        }

        // This stays true for FragmentOfMonofunny, which has no battle, so the win steps always
        // run for it.
        bool battleWin = true;

        if (fragmentStoryEvent != StoryEvent.Titles.FragmentOfMonofunny)
        {
            // The battle uses the Id of the event now current in EventManager. The callback
            // records the result, resumes a paused drama view, ends the event on a loss and sets
            // the time scale back to 1.
            yield return MonoSingleton<DRAUserData>.Instance.TutorialBattle(((StoryEvent)MonoSingleton<EventManager>.Instance.CurrentEvent).Id, (bool res) =>
            {
                battleWin = res;
                if (DraEventDramaView.IsPaused) DraEventDramaView.Resume();
                if (!battleWin)
                {
                    DraEventDramaView.EndEventRequest();
                }
                Time.timeScale = 1;
            });
            yield return DraEventDramaView.LeaveEvent();
            AudioSystem.SwitchBgm("V3_BGM_066", true);
        }

        if (battleWin)
        {
            // This is recorded only after a win or after the event that has no battle.
            MonoSingleton<EventManager>.Instance.FragmentStoryEventLevel = fragmentStoryEvent;

            // 意識が芽生えるイベント
            Dictionary<StoryEvent.Titles, string> infoFieldMessage = new Dictionary<StoryEvent.Titles, string>
            {
                {StoryEvent.Titles.FragmentOfMonokid, "msg_ikusei_up01"},
                {StoryEvent.Titles.FragmentOfMonosuke, "msg_ikusei_up02"},
                {StoryEvent.Titles.FragmentOfMonodam, "msg_ikusei_up03"},
                {StoryEvent.Titles.FragmentOfMonofunny, "msg_ikusei_up04"},
                {StoryEvent.Titles.FragmentOfMonotarou, "msg_ikusei_up05"},
            };

            if (infoFieldMessage.ContainsKey(fragmentStoryEvent))
            {
                var yndo = new YesNoDialogueOption { yesNoWindowType = YesNoWindowType.Square,  
                    UesSizeMockup = YesNoSzieType.X1000_Y360, UseFullScreenButton = true};
                yndo.Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(
                    LanguageDataGroup.OutGameAll, infoFieldMessage[fragmentStoryEvent]);
                bool isEnd = false;
                Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption{ Param = yndo}).Then( res =>
                {
                    isEnd = true;
                });
                // Waits for both the dialog's result callback and the removal of the modal before
                // the next step starts.
                yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal") && isEnd);
            }

            // 最終ループのダイアログ
            if (fragmentStoryEvent == StoryEvent.Titles.DontWantToGraduate)
            {
                // The follow-up event plays with audio muted. Then the title page is opened and
                // the bug-world state is set.
                evt = MonoSingleton<EventManager>.Instance.GetStoryEvent(global::StoryEvent.Titles.AmbitionOfMonokuma);
                AudioSystem.SetMute(true);
                yield return MonoSingleton<EventManager>.Instance.PlayEvent(evt, true, true);
                SimpleGuideController.Instance.SkipShowGuideOnce();
                Browser.GoTo("DraTitle", new PageOption { ClearHistory = true });

                // 「世界って・・・」を再生させないようにする
                MonoSingleton<EventManager>.Instance.FragmentStoryEventLevel = global::StoryEvent.Titles.AmbitionOfMonokuma;
                BugWorldEffectManager.Instance.StopEffect("CRT");
                MonoSingleton<DRAUserData>.Instance.bugWorldData.ChangeState(DRAUserData.BugWorldState.OnBugWorld);
                if (DraMenu.Instance != null)
                    DraMenu.Instance.CheckBugWorldStateAndSetupUi(); //普通にBUGワールドではあるけどセーブしなおし
                // 育成中のワードデータを削除させる
                if (SimpleSaveTextFile.CheckStockTextExists("CurrentIkuseiCharacter.dat", SimpleDirRoot.PersistentDataPath))
                {
                    // The training save is deleted and the store persisted, so ExistSaveData finds
                    // no save and Continue is disabled next time.
                    SimpleSaveTextFile.DeleteStockText("CurrentIkuseiCharacter.dat", SimpleDirRoot.PersistentDataPath);
                    SimpleSaveTextFile.StoreSaveData();
                }
            }
        }
        if (fragmentStoryEvent == StoryEvent.Titles.DontWantToGraduate)
        {
            DRAGameMaster.SetMainCameraEnable(true);
            MonoSingleton<Browser>.Instance.ShowPageRoot();
        }

        // 表示できなかった時にダイアログ表示系のものがある場合表示
        if (MonoSingleton<EventManager>.Instance.IsShowFragmentStoryEventMessage())
        {
            yield return MonoSingleton<EventManager>.Instance.ShowFragmentStoryEventMessage();
        }
        // Clears the static gamepad lock before the modal closes.
        SimpleGamePadCatcher.LOCK_GAMEPAD_INPUT = false;
        Close();
    }

    public void Quit()
    {
        if (isOnLoadingScene) return;
        // Set before Close, so a second Quit or a cancel press is ignored.
        isOnLoadingScene = true;
        Close();
    }

    void EnableButton(Button button, bool enable)
    {
        button.enabled = enable;
        // false gives index 0 and true gives index 1 into buttonSprites, which therefore needs at
        // least two sprites.
        int spriteIndexOffset = Convert.ToInt32(enable);
        button.image.sprite = this.buttonSprites[spriteIndexOffset];
        if (spriteIndexOffset == 1)
        {
            // When enabled, ContinueTraining becomes the default selection, whichever button was
            // passed in.
            SGPC.BindDefaultButtonAndAutoSelect(ContinueTraining);
            return;
        } 
        // A disabled button also loses interactability and gets its disable animation queued
        // through the sub-UI controller, and defaultButton becomes the default selection.
        button.interactable = false;

        SPSC.SetAfterStartPlayEvent(new KeyValuePair<string, string>("Continue", "fl_disable"), SimplePlatformSubUiController.LevelType.Low);
        SGPC.BindDefaultButtonAndAutoSelect(defaultButton);

    }

    bool ExistSaveData()
    {
        // A file that exists but is empty counts as no save.
        return SimpleSaveTextFile.ReadTextFromMemory("CurrentIkuseiCharacter.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte).Length > 0;
    }

    IEnumerator DoChangeScene()
    {
        isOnLoadingScene = true;

        SimpleGuideController.Instance.HideGuide();
        SimpleGuideController.Instance.LockTargetPageOrModal("DraMenu");
        SimpleGuideController.Instance.LockTargetPageOrModal("TalentPlanGame");

        yield return Browser.FadeOut().AsCoroutine();

        // The loading modal is shown while the screen is faded out, and then the screen fades in
        // over it.
        Browser.ShowModal("LoadingModal?clearBgm=true");

        yield return Browser.FadeIn().AsCoroutine();

        // A fresh training data object is created and fully loaded before the training scene
        // loads.
        MonoSingleton<DRAUserData>.Instance.IkuseiData = new DRAUserData.CharacterIkuseiData();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.DoLoadAll();
        
        if (SelectBaseCharacter.Instance != null)
        {
            SelectBaseCharacter.Instance.SetUnvisiable();
        }

        yield return new WaitForSeconds(0.7f);
        // 先画面でダイアログが入る可能性があるHACK実装
        if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode == true)
        {
            MonoSingleton<DRAUserData>.Instance.bugWorldData.SetAudioMuteState(false);
        }
        AudioSystem.PreLoadBGMOrSe("DRA_SE_024");
        yield return MonoSingleton<SceneLoadManager>.Instance.LoadIkuseiMainGame();
        AudioSystem.DoPlaySeFromAbCache("DRA_SE_024"); //このままだとロードと再生の間に遅延が発生するので先にロードして遅延が発生しないように
        // Waits until the loaded scene provides DRAGameMaster, then waits for its map loader to
        // finish entering before navigating.
        yield return new WaitUntil(() => DRAGameMaster.Instance != null);
        yield return DRAGameMaster.Instance.mapLoader.DRAInGameMainEnter();

        // History is cleared, so back navigation does not return to the menu.
        Browser.GoTo("TalentPlanGame", new PageOption { ClearHistory = true });
        Close();
    }
    private void CheckButtonState()
    {
        Button[] buttonArray = new Button[]
        {
            this.defaultButton,
            this.ContinueTraining,
            this.replayStoryButton
        };

        Button TempButton = null;
        // Links each usable button to the previous usable one, skipping hidden or non-interactable
        // buttons. With Continue disabled and the replay button shown, defaultButton gets down set
        // to replay and replay gets up set to defaultButton. Skipped buttons keep their existing
        // navigation.
        for (int index = 0; index < buttonArray.Length; ++index)
        {
            if (TempButton != null && buttonArray[index].interactable == true && buttonArray[index].gameObject.activeSelf == true)
            {
                // Navigation is a struct, so it is copied, changed and assigned back.
                Navigation tempNaviga = TempButton.navigation;
                tempNaviga.selectOnDown = buttonArray[index];
                TempButton.navigation = tempNaviga;
                tempNaviga = buttonArray[index].navigation;
                tempNaviga.selectOnUp = TempButton;
                buttonArray[index].navigation = tempNaviga;
                TempButton = buttonArray[index];
            }
            else if (buttonArray[index].interactable == true && buttonArray[index].gameObject.activeSelf == true)
            {
                TempButton = buttonArray[index];
            }
        }
    }

    public void SetBtnSelectAnimation(Button btn)
    {
        // Animations play only for enabled buttons, and the button must have a UIPlayable
        // component.
        if (btn.enabled == true)
        {
            btn.GetComponent<UIPlayable>().Play("fl_wait_on");
        }
    }

    public void SetBtnDeSelectAnimation(Button btn)
    {
        if (btn.enabled == true)
        {
            btn.GetComponent<UIPlayable>().Play("fl_wait");
        }
    }
}
