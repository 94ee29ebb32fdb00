/*
 * Drives a main menu page: on activation it refreshes three coin labels, binds gamepad shortcuts,
 * applies or clears the final bug-world lockdown, reloads battle data and makes sure "EmptyScene"
 * is the active scene. It also recomputes progress counters from save files and manager counts,
 * only ever raising the stored values, and then shows an exclamation mark when new rewards exist.
 * Navigation methods share the onChanging flag and the canvas group's interactable state to block
 * re-entry while a transition runs. Several of them play a tutorial event first if it hasn't been
 * played. Coroutines order fades, modal openings and closings by polling with WaitUntil before
 * giving input back.
 */
using DG.Tweening;
using RSG;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DraMenu : Page
{
    /// <summary>
    /// Assigned on every activation, so it points at the most recently activated menu page; nothing
    /// here clears it.
    /// </summary>
    public static DraMenu Instance;
    public CanvasGroup canvasGroup;
    public TextMeshProUGUI MonokumaShirubaCoin;
    public TextMeshProUGUI MonokumaKiniroCoin;
    public TextMeshProUGUI MonomiCoin;

    public Button defaultSelectButton;
    public Button IkuseiButton;
    public Button HelpButton;
    public Button OptionButton;
    public Button BackButton;
    public GameObject[] ErrorBoxs;
    public Button[] ErrorButtons;

    public SimpleGamePadCatcher SGPC;
    /// <summary>
    /// Re-entry guard set by GoToTalentPlanMenu, GoToBattle and GoToShop; it is cleared only when
    /// the talent plan modal returns false or when ShowBattle finishes.
    /// </summary>
    public bool onChanging;

    public Image ExclamationMarkImg;
    public Image VellalixImg;

    /// <summary>
    /// Makes PlaySelectSe skip one sound after entry and after the talent plan modal closes with
    /// false, so the automatic default selection stays silent.
    /// </summary>
    private bool isFirstIn = true;
    /// <summary>
    /// Tokens of EndIkuseiChara.dat split on '|', matched against names built as lowercased rarity,
    /// underscore, character ID; it must be filled by CheckVellalixMission before the level and end
    /// checks read it.
    /// </summary>
    private List<string> endIkuseiCharaData;

    public override IEnumerator OnLoadPage(PageOption opt)
    {
        yield return null;
    }

    /// <summary>
    /// The loading fade runs as a coroutine, so the synchronous work below (music, progress checks,
    /// coin labels, bindings) finishes before that fade does.
    /// </summary>
    public override void OnActivatePage(PageOption opt)
    {
        Instance = this;
        StartCoroutine(activePageActions());

        AudioSystem.SwitchBgm("V3_BGM_066", true);
        AudioSystem.SetMute(false);

        CheckVellalixMission();

        MonokumaShirubaCoin.text = DRACoinManager.Instance.GetDataByEnum(CoinType.Monokuma).ToString();
        MonokumaKiniroCoin.text = DRACoinManager.Instance.GetDataByEnum(CoinType.GoldMonokuma).ToString();
        MonomiCoin.text = DRACoinManager.Instance.GetDataByEnum(CoinType.Monomi).ToString();

        SGPC.BindDefaultButtonAndAutoSelect(defaultSelectButton, 0.15f, true);
        // Gamepad shortcuts: Up opens options, Cancel returns to the title, Option/Start opens
        // help.
        SGPC.Up_ButtonDownAction = new Action(() => { GoToOption(); });
        SGPC.Cancel_ButtonDownAction = new Action(() => { BackToTitle(); });
        SGPC.Option_Start_ButtonDownUpAction = new Action(() => { GoToHelp(); });

        CheckBugWorldStateAndSetupUi();

        MonoSingleton<DRAUserData>.Instance.BattleData.LoadAllData();
        DraEventDramaView.SetMainCharacterRequest(-1);
        // Loads EmptyScene only when another scene is active, so reactivating the page doesn't
        // reload it.
        ChangeToEmptyScene();
    }

    /// <summary>
    /// In final bug-world mode it plays the CRT effect, saves the BGM and SE states, pauses music,
    /// rewires navigation among the Ikusei, Help, Option and Back buttons, shows every error box
    /// and disables every error button. Otherwise it only stops the effect; navigation and error
    /// boxes aren't reset in that branch.
    /// </summary>
    public void CheckBugWorldStateAndSetupUi()
    {
        if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
        {
            BugWorldEffectManager.Instance.PlayEffect("CRT");

            MonoSingleton<DRAUserData>.Instance.bugWorldData.SetBGMState(1);
            MonoSingleton<DRAUserData>.Instance.bugWorldData.SetSEState(0);
            MonoSingleton<DRAUserData>.Instance.bugWorldData.DoSaveData();

            AudioSystem.PauseBGMAndAroundBGM();

            // Navigation is a struct, so each one is copied, edited and assigned back; setting a
            // field on the property directly would not compile.
            var navIkusei = IkuseiButton.navigation;
            navIkusei.selectOnRight = HelpButton;
            navIkusei.selectOnLeft = BackButton;
            navIkusei.selectOnUp = null;
            navIkusei.selectOnDown = BackButton;
            IkuseiButton.navigation = navIkusei;

            var navHelp = HelpButton.navigation;
            navHelp.selectOnUp = null;
            navHelp.selectOnLeft = IkuseiButton;
            HelpButton.navigation = navHelp;

            var navOption = OptionButton.navigation;
            navOption.selectOnLeft = IkuseiButton;
            navOption.selectOnDown = null;
            OptionButton.navigation = navOption;

            var navBack = BackButton.navigation;
            navBack.selectOnLeft = HelpButton;
            navBack.selectOnRight = IkuseiButton;
            navBack.selectOnDown = IkuseiButton;
            navBack.selectOnUp = IkuseiButton;
            BackButton.navigation = navBack;

            foreach (var errorBox in ErrorBoxs)
            {
                errorBox.SetActive(true);
            }

            foreach (var errorButton in ErrorButtons)
            {
                errorButton.interactable = false;
            }
        }
        else
        {
            BugWorldEffectManager.Instance.StopEffect("CRT");
        }
    }

    /// <summary>
    /// Only when a loading modal is present: fade out, close it, wait until it is gone, fade in.
    /// After that the guide is unlocked for this page, a pending fragment story message plays with
    /// gamepad input locked, and the page guide is shown.
    /// </summary>
    private IEnumerator activePageActions()
    {
        if (LoadingModal.Instance)
        {
            yield return Browser.FadeOut(0.5f).AsCoroutine();
            LoadingModal.Instance.DoClose();

            // Polled each frame, so the fade-in never starts while the loading modal still exists.
            yield return new WaitUntil(() => { return !Browser.ExistModal("LoadingModal"); });

            yield return Browser.FadeIn(0.5f);
        }

        SimpleGuideController.Instance.UnlockTargetPageOrModal("DraMenu");

        if (MonoSingleton<EventManager>.Instance.IsShowFragmentStoryEventMessage(true))
        {
            SGPC.LockGamePadInput();
            yield return MonoSingleton<EventManager>.Instance.ShowFragmentStoryEventMessage();
            SGPC.UnlockGamePadInput(0.15f);
        }

        SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraMenu");
    }

    /// <summary>
    /// Each check passes a current count to CheckNowVellalix; afterwards the progress file is
    /// updated, the mark is shown only if a new reward exists, and save data is stored. The file
    /// has to be read first because two checks depend on endIkuseiCharaData.
    /// </summary>
    private void CheckVellalixMission()
    {
        string[] values = SimpleSaveTextFile.ReadTextFromMemory("EndIkuseiChara.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte).Split('|');
        endIkuseiCharaData = values.ToList();
        CheckCharacterCardCount();
        CheckWakuWakuCardCount();
        CheckCharacterCardLevelCount();
        CheckEndIkuseiCharacter();
        CheckCharacterEvent();
        CheckTrainingCampEvent();
        CheckBattleMission();
        DraVellalixDataManager.Instance.UpdateVellalixProgressFile();

        ExclamationMarkImg.enabled = VellalixManager.Instance.HavingNewReward();

        SimpleSaveTextFile.StoreSaveData();
    }

    /// <summary>
    /// Does nothing while the mark is hidden. Otherwise it stops the mark's own animation and keeps
    /// copying height and scale from VellalixImg until SetExclamationMarkJumpingSelf cancels the
    /// repeat.
    /// </summary>
    public void SetExclamationMarkFollowRabbit()
    {
        if (!ExclamationMarkImg.enabled) return;

        var animation = ExclamationMarkImg.gameObject.GetComponent<Animation>();
        animation.Stop();
        animation.enabled = false;

        // The repeat interval is the frame time sampled once at this call and does not follow
        // later frame-rate changes.
        InvokeRepeating(nameof(SetExclamationMark), 0f, Time.deltaTime);
    }

    private void SetExclamationMark()
    {
        // Derived from the image's height, e.g. an anchored y of 10 gives (10 + 30) * 1.5 = 60.
        float yPosition = (VellalixImg.rectTransform.anchoredPosition.y + 30) * 1.5f;
        Vector3 scale = VellalixImg.rectTransform.localScale;

        ExclamationMarkImg.rectTransform.SetAnchoredPositionY(yPosition);
        ExclamationMarkImg.rectTransform.localScale = scale;
    }

    /// <summary>
    /// Undoes SetExclamationMarkFollowRabbit by cancelling the repeating copy and restarting the
    /// mark's own animation.
    /// </summary>
    public void SetExclamationMarkJumpingSelf()
    {
        if (!ExclamationMarkImg.enabled) return;

        this.CancelInvoke(nameof(SetExclamationMark));

        var animation = ExclamationMarkImg.gameObject.GetComponent<Animation>();
        animation.enabled = true;
        animation.Play();
    }

    private void CheckCharacterCardCount()
    {
        int ownedTotalCount = GachaCardAndPresentManager.Instance.GetOwnedCardTotalCount();
        CheckNowVellalix(0001, ownedTotalCount);
    }

    /// <summary>
    /// Progress only rises: if it is stored at 3 and the count is 5, 2 is added; if it is stored at
    /// 5 and the count is 3, nothing changes.
    /// </summary>
    private void CheckNowVellalix(int vellalixTypeID, int nowCount)
    {
        int vellalixProgress = VellalixManager.Instance.GetVellalixProgress(vellalixTypeID);
        if (vellalixProgress < nowCount) VellalixManager.Instance.AddVellalixProgress(vellalixTypeID, nowCount - vellalixProgress, false);
    }

    /// <summary>
    /// For every character and each rarity 0 to 3, a name listed in endIkuseiCharaData has its save
    /// file loaded and is counted when its level is 99 or more.
    /// </summary>
    private void CheckCharacterCardLevelCount()
    {
        int noCardLevelCount = 0;

        var allCharacter = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary();
        for (int i = 0; i < allCharacter.Count; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                var RarityID = (DraIkuseiEnums.CardRarity)j;
                var property = new CharacterPropertyBase.CharacterSimplePropertyPack();
                // The name has the form lowercased rarity enum name, underscore, character ID; the
                // same form is used as the save file name.
                string saveDataName = $"{RarityID.ToString().ToLower()}_{allCharacter[i].m_ID}";

                if (endIkuseiCharaData.Contains(saveDataName))
                {
                    // Reads outgame/character/<name>.dat and deserializes it; a null result is
                    // skipped and not counted.
                    SaveCombie saveData = JsonUtility.FromJson<SaveCombie>(SimpleSaveTextFile.ReadTextFromMemory(System.IO.Path.Combine("outgame", "character", $"{saveDataName}.dat"), SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte));

                    if (saveData != null)
                    {
                        var getData = saveData.MakeData();
                        property.LoadData(getData["Property"]);

                        if (property.BaseProperty.GetLv() >= 99)
                        {
                            noCardLevelCount++;
                        }
                    }
                }
            }
        }

        CheckNowVellalix(0004, noCardLevelCount);
    }

    /// <summary>
    /// Uses the same names as the level check but counts every listed one whatever its level, so
    /// this count is never below the level count.
    /// </summary>
    private void CheckEndIkuseiCharacter()
    {
        int count = 0;
        List<CharacterGrothTable.CharacterList> allCharaList = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary();
        foreach (var character in allCharaList)
        {
            for (int i = 0; i < 4; i++)
            {
                DraIkuseiEnums.CardRarity RarityID = (DraIkuseiEnums.CardRarity)i;
                string filename = $"{RarityID.ToString().ToLower()}_{character.m_ID}";
                if (endIkuseiCharaData.Contains(filename))
                {
                    count++;
                }
            }
        }

        CheckNowVellalix(0102, count);
    }

    private void CheckWakuWakuCardCount()
    {
        int ownedWakuWakuTotalCount = GachaCardAndPresentManager.Instance.GetOwnedWakuCardTotalCount();
        CheckNowVellalix(0101, ownedWakuWakuTotalCount);
    }

    /// <summary>
    /// Each character's progress ID is its ID plus calcArg, e.g. character ID 3 uses progress ID
    /// 30, fed with that character's played event count.
    /// </summary>
    private void CheckCharacterEvent()
    {
        int calcArg = 27;

        List<CharacterGrothTable.CharacterList> allCharaList = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary();
        foreach (var character in allCharaList)
        {
            int vellalixID = character.m_ID + calcArg;
            CheckNowVellalix(vellalixID, MonoSingleton<EventManager>.Instance.GetCharacterPlayedEventCount(character.SpriteId));
        }
    }

    private void CheckTrainingCampEvent()
    {
        int count = MonoSingleton<EventManager>.Instance.GetPlayedTrainingcampEventCount();
        CheckNowVellalix(0006, count);
    }

    private void CheckBattleMission()
    {
        int nowCount = MonoSingleton<DRAUserData>.Instance.BattleData.GetBattleMissionTotalClearCount();
        CheckNowVellalix(0002, nowCount);
    }

    /// <summary>
    /// Locks input and opens the modal. A false result restores interactivity, input, the guide and
    /// the mark; a true result restores nothing here, so onChanging stays set.
    /// </summary>
    public void GoToTalentPlanMenu()
    {
        if (onChanging) return;

        SGPC.LockGamePadInput();
        canvasGroup.interactable = false;
        onChanging = true;

        ExclamationMarkImg.GetComponent<Animation>().Stop();
        // The mark is dimmed while the modal is open and put back to full alpha on a false result.
        ExclamationMarkImg.SetAlpha(0.627451f);
        Browser.ShowModal<bool>("TalentPlanMenuModal").Then(res =>
        {
            if (!res)
            {
                isFirstIn = true;
                canvasGroup.interactable = true;
                onChanging = false;

                SGPC.UnlockGamePadInput(0.15f);

                if (SimpleGuideController.Instance)
                {
                    SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraMenu");
                }

                ExclamationMarkImg.GetComponent<Animation>().Play();
                ExclamationMarkImg.SetAlpha(1);
            }
        });
    }

    /// <summary>
    /// Blocked in final bug-world mode. Input is locked and its selection cleared before the
    /// onChanging check.
    /// </summary>
    public void GoToBattle()
    {
        if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
        {
            return;
        }

        SGPC.LockGamePadInputAndClearSelect(false);

        if (onChanging) return;
        onChanging = true;

        StartCoroutine(ShowBattle());
    }

    /// <summary>
    /// If the battle tutorial hasn't been played, the menu is hidden and the guide locked while it
    /// plays. Then the battle background and battle menu are opened, and the coroutine waits until
    /// the battle menu has appeared and the background modal has closed before restoring the menu.
    /// </summary>
    private IEnumerator ShowBattle()
    {
        if (!MonoSingleton<EventManager>.Instance.HasPlayedTutorialEvent(TutorialEvent.Titles.BattleMode))
        {
            canvasGroup.alpha = 0f;
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;

            SimpleGuideController.Instance.HideGuide();
            SimpleGuideController.Instance.LockTargetPageOrModal("DraMenu");

            yield return playTutorialEvent(TutorialEvent.Titles.BattleMode);
        }

        // The background modal opens only after the fade-out completes, and the next WaitUntil
        // holds until it exists.
        yield return Browser.FadeOut(1f).Then(() =>
        {
            SimpleGuideController.Instance.UnlockTargetPageOrModal("DraMenu");
            Browser.ShowModal("DraBattleBackgroundModal");
        });
        yield return new WaitUntil(() => { return Browser.ExistModal("DraBattleBackgroundModal"); });

        Browser.FadeIn(1f);

        SGPC.BindDefaultButtonAndAutoSelect(defaultSelectButton, 0.5f, true);

        Browser.ShowModal("DraBattleMenu");

        yield return new WaitUntil(() => { return Browser.ExistModal("DraBattleMenu"); });
        // The background modal's closing is what this coroutine treats as the end of the battle
        // flow.
        yield return new WaitUntil(() => { return !Browser.ExistModal("DraBattleBackgroundModal"); });

        SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraMenu");

        canvasGroup.alpha = 1f;
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;

        Browser.FadeIn(1f);

        AudioSystem.SwitchBgm("V3_BGM_066", true);

        SGPC.UnlockGamePadInput(0.15f);

        onChanging = false;

        // Progress checks run again because battle clears feed CheckBattleMission.
        CheckVellalixMission();
    }

    /// <summary>
    /// Blocked in final bug-world mode; otherwise it goes to DraVendingPage, with the shop tutorial
    /// first if it hasn't been played.
    /// </summary>
    public void GoToShop()
    {
        if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
        {
            return;
        }

        SGPC.LockGamePadInputAndClearSelect(true);

        if (onChanging) return;
        onChanging = true;

        checkTutorialEventBeforeGoPage(TutorialEvent.Titles.Shop, "DraVendingPage");
    }

    /// <summary>
    /// With the tutorial already played it navigates at once with a fade and cleared history;
    /// otherwise the coroutine below handles both steps.
    /// </summary>
    private void checkTutorialEventBeforeGoPage(TutorialEvent.Titles eventTitle, string goPageName)
    {
        if (!MonoSingleton<EventManager>.Instance.HasPlayedTutorialEvent(eventTitle))
        {
            StartCoroutine(playTutorialEventThenGoPage(eventTitle, goPageName));
            return;
        }

        Browser.GoTo(goPageName, new PageOption { Fade = true, ClearHistory = true });

    }

    private IEnumerator playTutorialEventThenGoPage(TutorialEvent.Titles eventTitle, string goPageName)
    {
        // A two-second fade of the menu to transparent that is not awaited, so the tutorial starts
        // while it is still running.
        DOTween.To(()=> canvasGroup.alpha,x=> canvasGroup.alpha=x,0,2).SetEase(Ease.InOutBack);

        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
        SimpleGuideController.Instance.HideGuide();

        yield return playTutorialEvent(eventTitle);

        // The fader is moved under the Browser and set to black for the curtain fade, then moved
        // back under CurtainView before navigation. Navigation then runs without its own fade, the
        // guide's next show and hide are skipped once, and the screen fades in.
        Browser.SetFaderParent(MonoSingleton<Browser>.Instance.gameObject.transform);
        MonoSingleton<Browser>.Instance.Fader.SetFader(Color.black, 1);

        yield return MonoSingleton<AppBrowser>.Instance.CurtainFade(false);

        Browser.SetFaderParent(MonoSingleton<CurtainView>.Instance.gameObject.transform);

        Browser.GoTo(goPageName, new PageOption { ClearHistory = true, Fade = false }).Done(() =>
        {
            SimpleGuideController.Instance.SkipShowGuideOnce();
            SimpleGuideController.Instance.SkipHideGuideOnce();

            Browser.FadeIn(1);

        });
    }

    private IEnumerator playTutorialEvent(TutorialEvent.Titles eventTitle)
    {
        TutorialEvent tutorialEvent = MonoSingleton<EventManager>.Instance.GetTutorialEvent(eventTitle);

        // The event is awaited before the BGM is paused; callers such as ShowBattle switch the
        // music back afterwards.
        yield return MonoSingleton<EventManager>.Instance.PlayEvent(tutorialEvent, true, false);

        AudioSystem.PauseBgm();
    }

    public void GoToOption()
    {
        StartCoroutine(ShowOptionProcess());
    }

    /// <summary>
    /// Locks input and plays the confirm sound. After the fade-out it opens DraOption and waits for
    /// the curtain to be fully opaque before starting the option animations. It then waits for the
    /// modal's result and its removal and for the curtain to clear, before restoring music, input,
    /// guide and interactivity.
    /// </summary>
    private IEnumerator ShowOptionProcess()
    {
        SGPC.LockGamePadInputAndClearSelect(false);

        AudioSystem.PlaySe("V3_SE_001", false);

        SGPC.ClearLastSelect();

        canvasGroup.blocksRaycasts = canvasGroup.interactable = false;

        bool waitOption = true;

        Browser.FadeOut(1f).Then(() =>
        {
            Browser.ShowModal<bool>("DraOption", null).Then(res =>
            {
                waitOption = false;
            });

        });

        yield return new WaitUntil(() => { return MonoSingleton<AppBrowser>.Instance.RectCurtain.alpha == 1f; });

        // Needs a DraOption object in the scene at this point; it is looked up twice.
        FindObjectOfType<DraOption>().SPSC.AllTopLevelPlay("fl_stop");
        FindObjectOfType<DraOption>().SPSC.AllTopLevelPlay("fl_in");

        Browser.FadeIn(1f);

        // Both conditions must hold: the modal's promise has resolved and the modal no longer
        // exists.
        yield return new WaitUntil(() => { return !waitOption && !Browser.ExistModal("DraOption"); });

        yield return new WaitUntil(() => { return MonoSingleton<AppBrowser>.Instance.RectCurtain.alpha == 0; });

        Browser.FadeIn(1f);

        AudioSystem.SwitchBgm("V3_BGM_066", true);

        SGPC.UnlockGamePadInput(0f);

        SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraMenu");

        // In touch mode no button is auto-selected after returning.
        if (!GameSetting.IsTouchMode)
        {
            SGPC.BindDefaultButtonAndAutoSelect(defaultSelectButton, 0, false);
        }

        canvasGroup.blocksRaycasts = canvasGroup.interactable = true;
    }

    /// <summary>
    /// Blocked in final bug-world mode; otherwise it locks input and navigates with a fade,
    /// clearing history.
    /// </summary>
    public void GoToEventGallery()
    {
        if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
        {
            return;
        }

        SGPC.LockGamePadInput();

        Browser.GoTo("DraEventGalleryMenu", new PageOption { Fade = true, ClearHistory = true });
    }

    /// <summary>
    /// Same guard and navigation as GoToEventGallery, aimed at DraVellalixFollower.
    /// </summary>
    public void GoToVellalixFollower()
    {
        if (MonoSingleton<DRAUserData>.Instance.bugWorldData.FinalBUGWorldMode)
        {
            return;
        }

        SGPC.LockGamePadInput();

        Browser.GoTo("DraVellalixFollower", new PageOption { Fade = true, ClearHistory = true });
    }

    /// <summary>
    /// Input stays locked here. After the fade-out the default button is rebound and the help modal
    /// opens with LastSelect=-1, skipping the curtain fade.
    /// </summary>
    public void GoToHelp()
    {
        SGPC.LockGamePadInputAndClearSelect(false);

        AudioSystem.PlaySe("V3_SE_001", false);

        Browser.FadeOut(1f).Then(() =>
        {
            SGPC.ClearLastSelect();
            SGPC.BindDefaultButtonAndAutoSelect(defaultSelectButton, 0.5f, true);

            Browser.ShowModal("HelpCredit?LastSelect=-1").Done();

            MonoSingleton<AppBrowser>.Instance.SkipCurtainFade();
        });
    }

    /// <summary>
    /// Not blocked by bug-world mode; it hides the guide, plays the cancel sound and goes to
    /// DraTitle.
    /// </summary>
    public void BackToTitle()
    {
        SGPC.LockGamePadInputAndClearSelect();

        SimpleGuideController.Instance.HideGuide();
        AudioSystem.Common_CancelSe();
        Browser.GoTo("DraTitle", new PageOption { Fade = true, ClearHistory = true });
    }

    /// <summary>
    /// The first call after isFirstIn is set only clears the flag; later calls play the cursor
    /// sound unless touch mode is on.
    /// </summary>
    public void PlaySelectSe()
    {
        if (!isFirstIn)
        {
            if (!GameSetting.IsTouchMode)
            {
                AudioSystem.DefaultCursorSelectSe();
            }
        }
        else
        {
            isFirstIn = false;
        }
    }

    public void ChangeToEmptyScene()
    {
        if (SceneManager.GetActiveScene().name != "EmptyScene")
        {
            SceneManager.LoadScene("EmptyScene");
        }
    }
}
