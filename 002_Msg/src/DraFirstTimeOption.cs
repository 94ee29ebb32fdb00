/*
 * Runs the first-time option page. On activation it trims the resolution choices for touch mode,
 * reads the live language, voice, resolution and frame-rate settings into pending fields, draws
 * the panel and wires the gamepad and selection callbacks. Player input, from buttons or from the
 * gamepad stick routed by FocusIndex, only changes those pending fields and the on-screen lights
 * and labels. ApplySetting copies them into AudioSystem and GameSetting; with goTitlePage it also
 * commits the text language, saves everything through SaveSettingData and moves to the title page.
 * Initiallizing resets defaults, reloads the pending fields and applies them without leaving the
 * page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class DraFirstTimeOption : Page
{
    #region 定義

    /// <summary>
    /// Pending Monokuma voice choice, set by V12MonokumaVoice or V3MonokumaVoice and copied to
    /// AudioSystem.MonokumaVoiceType only in ApplySetting.
    /// </summary>
    AudioSystem.MonokumaVoiceTypes MonokumaVoiceType;

    [Header("調整パラメータ")]
    public TextMeshProUGUI LanguageText;

    [Header("調整パラメータ")]
    public TextMeshProUGUI MonokumaLanguageText;

    /// <summary>
    /// Pending display language; it reaches CommonTextManager only when ApplySetting runs with
    /// goTitlePage set.
    /// </summary>
    LanguageKey TextLanguage;

    /// <summary>
    /// Pending voice language, kept to Jp or En by ChangeLanguage; En disables the Monokuma voice
    /// choice.
    /// </summary>
    AudioSystem.VoiceLangs VoiceLanguage;

    /// <summary>
    /// These images are also the Monokuma voice buttons: the code looks up a Button and a
    /// UIPlayable on the same object with GetComponent.
    /// </summary>
    [SerializeField] Image monokumaVoiceBtnV12;

    [SerializeField] Image monokumaVoiceBtnV3;

    [Header("下のボタン")]
    [SerializeField] Button ReSetBtn;

    [SerializeField] Button ApplyingBtn;

    [Header("選択ボタン")]
    [SerializeField] Button[] SelectableBtnList;

    /// <summary>
    /// Shown over the Monokuma voice buttons whenever the voice language is En.
    /// </summary>
    [SerializeField] Button DisallowChangeVoiceBtn;

    [Header("その他")]
    public SimpleGamePadCatcher SGPC;

    /// <summary>
    /// The last entry stands for the highest resolution and is handled apart from the others by
    /// SetMaxResolution and RenderResolutionBtn; one entry is shown at a time.
    /// </summary>
    [SerializeField] DraOption.ResolutionBtn[] resolutionBtns;
    [SerializeField] DraOption.FrameRateBtn[] frameRateBtns;

    public Color32 LightUpColor = new Color32(48, 195, 214, 255);
    public Color32 LightCloseColor = new Color32(103, 103, 103, 255);
    public RectTransform MainPanelRectTransform;

    /// <summary>
    /// Pending resolution height and frame rate; they are pushed to GameSetting only in touch mode
    /// but saved in every mode.
    /// </summary>
    int nowResolutionValue;
    int nowFrameRateValue;

    /// <summary>
    /// 0 means no adjustable row has focus, so stick input is ignored.
    /// </summary>
    int FocusIndex = 0;

    LanguageKey defaultLanguageIndex;

    /// <summary>
    /// True while the last resolution button is the one shown. OnActivatePage sets it, so on entry
    /// the last button is displayed whatever nowResolutionValue holds.
    /// </summary>
    bool IsHighestResolution;

    #endregion

    #region 設定

    public override void OnActivatePage(PageOption opt)
    {
        AppBrowser.Instance.SkipCurtainFade();
        // Runs before any rendering, because in touch mode it replaces resolutionBtns with a
        // shorter array that later index lookups use.
        SetMaxResolution();

        defaultLanguageIndex = CommonTextManager.CurrentUseLanguage;
        IsHighestResolution = true;

        FocusIndex = 0;
        SettingOperation();
        SetSelectableBtns();

        // SetPanelParameter fills the pending fields that RenderSettingPanel then draws, so these
        // two keep this order.
        SetPanelParameter();
        RenderSettingPanel();
        SettingSGPCAction();
        SettingVoicePanel();
    }

    void SettingSGPCAction()
    {
        SGPC.Axis_ButtonAction = delegate (Vector2 axis)
        {
            // The ±0.5 threshold acts as a dead zone: smaller horizontal tilt does nothing, and
            // vertical input is not handled here.
            if (axis.x > 0.5f)
            {
                GamePadAdjustPanel(1);
            }
            else if (axis.x < -0.5f)
            {
                GamePadAdjustPanel(-1);
            }
        };

        SGPC.Cancel_ButtonDownAction = delegate ()
        {
            // In touch mode cancel does nothing.
            if (!GameSetting.IsTouchMode)
                ShowSettingMessage();
        };
    }

    /// <summary>
    /// フォーカスをあわせた時のセグウェイ関数。
    /// </summary>
    void GamePadAdjustPanel(int offset)
    {
        // FocusIndex 0 (no focus) and 10 are ignored; a Select trigger on SelectableBtnList
        // element 9 would report 10. Values other than 1 to 3 fall through the switch with no
        // effect.
        if (FocusIndex == 0)
            return;

        if (FocusIndex == 10)
            return;

        switch (FocusIndex)
        {
            case 1:
                NextTextLanguage(offset);
                break;
            case 2:
                NextVoiceLanguage(offset);
                break;
            case 3:

                // The Monokuma voice can only change while the voice language is Jp: right (+1)
                // picks V3, left (-1) picks V12. With any other voice language only a sound effect
                // plays.
                if (VoiceLanguage == AudioSystem.VoiceLangs.Jp)
                {
                    if (offset > 0)
                    {
                        V3MonokumaVoice();
                    }
                    else
                    {
                        V12MonokumaVoice();
                    }
                }
                else
                {
                    AudioSystem.PlaySe("V3_SE_000");
                }
                break;
        }
    }

    #region Button Action

    void SettingOperation()
    {
        if (GameSetting.IsTouchMode)
        {
            float panelHeight = MainPanelRectTransform.sizeDelta.y;

            // Touch mode makes the panel 5/3 as tall as its current size, e.g. a height of 300
            // becomes 500.
            float adjustPanelHeight = panelHeight * 5f / 3f;
            MainPanelRectTransform.SetSizeY(adjustPanelHeight);
        }
    }

    void SetSelectableBtns()
    {
        for (int i = 0; i < SelectableBtnList.Length; ++i)
        {
            // selectIndex is declared inside the loop so each listener captures its own value.
            // Null entries are skipped but still use up an index, and buttons without an
            // EventTrigger never update FocusIndex.
            int selectIndex;
            if (SelectableBtnList[i] != null)
            {
                selectIndex = i + 1;

                // 記録用のイベントデータを持つイベントトリガーをボタンから取得する。
                var entryPointObject = SelectableBtnList[i].GetComponent<EventTrigger>();
                if (entryPointObject != null)
                {
                    // 選択されると起動するイベントを記録する。
                    var entry1 = new EventTrigger.Entry();
                    entry1.eventID = EventTriggerType.Select;
                    entry1.callback.AddListener((e) => FocusOnSetting(selectIndex));
                    entryPointObject.triggers.Add(entry1);
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// 初期化または今いまの設定をロードしてパネルのパラメータをセットする。
    /// </summary>
    private void SetPanelParameter()
    {
        // Reads the live settings into the pending fields; Initiallizing calls it again after
        // resetting defaults so the panel picks those up.
        TextLanguage = CommonTextManager.CurrentUseLanguage;
        VoiceLanguage = AudioSystem.VoiceLang;

        nowResolutionValue = platformResolution;
        DebugMenu.PutTMPLog(string.Format("now resolution value {0}", nowResolutionValue));
        nowFrameRateValue = Application.targetFrameRate;

        // Passing false skips the sound effect, but the chosen button still lights up and plays
        // its fl_ok animation.
        if (AudioSystem.MonokumaVoiceType == AudioSystem.MonokumaVoiceTypes.Ohyama)
        {
            V12MonokumaVoice(false);
        }
        else
        {
            V3MonokumaVoice(false);
        }
    }

    int platformResolution
    {
        get
        {
            // On the Windows player or editor the height comes from CamScaler's original screen
            // info; elsewhere from the display's current resolution height.
            if (Application.platform == RuntimePlatform.WindowsPlayer ||
                Application.platform == RuntimePlatform.WindowsEditor)
            {
                return CamScaler.CurrentScreenInfo.OriginalHeight;
            }
            else
            {
                return Screen.currentResolution.height;

            }
        }
    }

    private void RenderSettingPanel()
    {
        LanguageText.text = GetLanguageText(TextLanguage);
        MonokumaLanguageText.text = GetLanguageText(VoiceLanguage);

        RenderMonokumaVoicePanel();

        RenderResolutionBtn();
        RenderFrameBtn();
    }

    /// <summary>
    /// 日本語オンリーの場合、言語設定を無効化
    /// </summary>
    void SettingVoicePanel()
    {
        var languageIndex = 0;
        var MonokumaLanguageIndex = 2;

        var currentLangsList = CommonTextManager.Instance.UseAbleLanguageList;

        // With US usable every row stays. Otherwise the voice-language row (element 1) is hidden
        // and navigation links row 0 and row 2 directly in both directions; Navigation is a
        // struct, so it is copied, edited and assigned back.
        if (currentLangsList.Contains(LanguageKey.US))
        {
            return;
        }
        
        //ボイス言語の選択を飛ばし、表示言語とモノクマの声色を直接つなげる。
        var languageButton = SelectableBtnList[languageIndex];
        var monokumaButton = SelectableBtnList[MonokumaLanguageIndex];

        var languageBtnNavigation = languageButton.navigation;
        languageBtnNavigation.selectOnDown = monokumaButton;
        languageButton.navigation = languageBtnNavigation;

        var monokumaBtnNavgation = monokumaButton.navigation;
        monokumaBtnNavgation.selectOnUp = languageButton;
        monokumaButton.navigation = monokumaBtnNavgation;

        SelectableBtnList[MonokumaLanguageIndex - 1].gameObject.SetActive(false);
    }

    private void RenderMonokumaVoicePanel()
    {
        // With En voice both lights go grey, the blocker button appears and both voice buttons
        // stop being interactable; with any other voice language the pending choice is lit and the
        // buttons are enabled.
        if (VoiceLanguage == AudioSystem.VoiceLangs.En)
        {
            TurnOffLight(monokumaVoiceBtnV12);
            TurnOffLight(monokumaVoiceBtnV3);

            DisallowChangeVoiceBtn.gameObject.SetActive(true);
            monokumaVoiceBtnV12.GetComponent<Button>().interactable = false;
            monokumaVoiceBtnV3.GetComponent<Button>().interactable = false;
            return;
        }
        else
        {
            if (MonokumaVoiceType == AudioSystem.MonokumaVoiceTypes.Ohyama)
                SwitchLight(monokumaVoiceBtnV12, monokumaVoiceBtnV3);
            else
                SwitchLight(monokumaVoiceBtnV3, monokumaVoiceBtnV12);

            DisallowChangeVoiceBtn.gameObject.SetActive(false);
            monokumaVoiceBtnV12.GetComponent<Button>().interactable = true;
            monokumaVoiceBtnV3.GetComponent<Button>().interactable = true;
        }
    }

    #region Light Setting

    /// <summary>
    /// Switch the light between two Ibuki eyes(<paramref name="turnOnTarget"/>  is to turn on, <paramref name="turnOffTarget"/> is to turn off).
    /// </summary>
    private void SwitchLight(Image turnOnTarget, Image turnOffTarget)
    {
        TurnOnLight(turnOnTarget);
        TurnOffLight(turnOffTarget);
    }

    private void TurnOnLight(Image img)
    {
        // The Animator is switched off before the colour is set; V12MonokumaVoice and
        // V3MonokumaVoice enable the UIPlayable's animator again to play fl_ok.
        if (img.gameObject.GetComponent<Animator>())
        {
            img.gameObject.GetComponent<Animator>().enabled = false;
            img.SetColor(LightUpColor);
        }
        else
        {
            img.SetColor(LightUpColor);
        }
    }
    private void TurnOffLight(Image img)
    {
        if (img.gameObject.GetComponent<Animator>())
        {
            img.gameObject.GetComponent<Animator>().enabled = false;
            img.SetColor(LightCloseColor);
        }
        else
        {
            img.SetColor(LightCloseColor);

        }
    }
    #endregion

    #region Functions


    /// <summary>
    /// 0〜7で指定したパラメータレベルを返す。
    /// </summary>
    private int GetParameterLv(float min, float max, float value)
    {
        // Adding 0.5 before the int cast rounds the scaled value: value 0.5 with min 0 and max 1
        // gives 0.5 × 1 × 8 + 0.5 = 4.5, cast to 4, and value 1 gives 8.5, cast to 8. min only
        // enters through the width max − min.
        return (int)((value * (max - min) * 8) + 0.5f);
    }
    #endregion

    /// <summary>
    /// Showing the initial option modal after enter from AppBroswer.
    /// </summary>
    public void ShowSettingMessage(bool playSe = true)
    {
        // Gamepad input stays locked while the dialog is open and is unlocked 0.15 s after it
        // resolves, whatever the result. The dialog offers only Yes, and its text is the
        // "first_start" entry of the OutGameAll group.
        if (playSe)
            AudioSystem.PlaySe("V3_SE_004");
        SGPC.LockGamePadInput();

        var dlgOpt = new YesNoDialogueOption();
        dlgOpt.yesNoWindowType = YesNoWindowType.Square;
        dlgOpt.UesSizeMockup = YesNoSzieType.X1000_Y360;
        dlgOpt.OnlyYes = true;
        dlgOpt.UseFullScreenButton = true;
        dlgOpt.Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, "first_start");

        Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption { Param = dlgOpt })
        .Then(res =>
        {
            SGPC.UnlockGamePadInput(0.15f);
        });
    }

    public void OnButtonSelect(UIPlayable targetUiPlayable)
    {
        // In touch mode no focus animation plays.
        if (!GameSetting.IsTouchMode)
        {
            targetUiPlayable.Play("fl_wait_on");
        }
    }

    public void OnButtonDeselect(UIPlayable targetUiPlayable)
    {
        if (!GameSetting.IsTouchMode)
        {
            targetUiPlayable.Play("fl_wait");
        }
    }

    #endregion

    #region Button Actions



    /// <summary>
    /// "初期化"ボタンが押された処理。
    /// </summary>
    public void Initiallizing()
    {
        var up = ReSetBtn.GetComponent<UIPlayable>();
        up.Play("fl_ok");

        // After fl_ok ends, the reset button returns to fl_wait in touch mode or fl_wait_on
        // otherwise; every press adds another such listener.
        up.currentState.onAnimationEnd.AddListener(delegate
        {
            if (GameSetting.IsTouchMode)
            {
                up.Play("fl_wait");
            }
            else
            {
                up.Play("fl_wait_on");
            }
        });

        AudioSystem.ResetVolumeToDefault();
        AudioSystem.ResetDefaultVoiceLang();
        DraEventDramaView.ResetTextSpeed();

        // In touch mode the default resolution and 60 fps are applied to GameSetting at once;
        // SetPanelParameter then reloads the pending fields from the live values.
        if(GameSetting.IsTouchMode)
        {
            GameSetting.SettingResolution(CamScaler.DefaultScreenInfo.OriginalHeight);
            GameSetting.SettingFrameRate(60);
        }

        SetPanelParameter();


        // SetPanelParameter loaded the current display language; this replaces it with the
        // platform's system language, which stays pending until ApplySetting runs with
        // goTitlePage.
        TextLanguage = GameSetting.PlatformSystemLanguageKey;
        LanguageText.text = GetLanguageText(TextLanguage);

        RenderSettingPanel();

        // false applies voice, Monokuma voice and, in touch mode, resolution and frame rate, but
        // neither commits the text language nor saves nor leaves the page.
        ApplySetting(false);
    }

    /// <summary>
    /// 現在表示されている設定をシステムに反映して、ファイルに保存する。
    /// </summary>
    public void ApplySetting(bool goTitlePage)
    {
        // AudioSystem is updated first because SaveSettingData reads VoiceLang and
        // MonokumaVoiceType from AudioSystem rather than from the pending fields.
        AudioSystem.VoiceLang = VoiceLanguage;

        PlayerSlot.Flush();

        AudioSystem.MonokumaVoiceType = MonokumaVoiceType;
        // Outside touch mode resolution and frame rate are not applied here, though
        // SaveSettingData still stores them.
        if (GameSetting.IsTouchMode)
        {
            GameSetting.SettingResolution(nowResolutionValue);
            GameSetting.SettingFrameRate(nowFrameRateValue);
        }

        RenderSettingPanel();

        if (goTitlePage)
        {

            // CheckCurrentUsedLanguage runs only when the language actually changed.
            if (CommonTextManager.CurrentUseLanguage != TextLanguage)
            {
                CommonTextManager.CurrentUseLanguage = TextLanguage;
                CommonTextManager.Instance.CheckCurrentUsedLanguage();
                
            }

            SaveSettingData();
          

            CommonTextManager.Instance.ResetSearchLog();
            if (GameSetting.DrNativeEnabled)
            {
                GameManager.Instance.Init();
            }
            // The fader is set to full black by hand because the page change is requested with
            // Fade off.
            Browser.Instance.Fader.SetFader(Color.black, 1f);
            Browser.GoTo("TitlePage?omake=success", new PageOption{ Fade = false, Param = "TitlePage?omake=success" });
        }
    }

    void restartGame()
    {
        // Refreshes every language-swapping component in the scene, then makes ApplyingBtn the
        // default gamepad selection after 0.1 s.
        FindObjectsOfType<SimpleImageLanguageSwaper>().ToList().ForEach(i => i.DoUpdate());
        FindObjectsOfType<SimpleLanguageSwaper>().ToList().ForEach(i => i.DoUpdate());

        SGPC.BindDefaultButtonAndAutoSelect(ApplyingBtn, 0.1f, false);
    }
    /// <summary>
    /// 設定値をファイルに保存する。
    /// </summary>
    void SaveSettingData()
    {
        // Stores "1" as FirstOptionSettings.dat under the persistent data path, then each option
        // value under its own key; HighestResolution is saved as 1 or 0.
        SimpleSaveTextFile.StockTextInMemory("FirstOptionSettings.dat", "1", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);

        CommonTextManager.Instance.SaveInitializeLanguageSetting(CommonTextManager.CurrentUseLanguage);

        DRAOptionDataManager.Instance.SetInt("VoiceLang", (int)AudioSystem.VoiceLang);
        DRAOptionDataManager.Instance.SetInt("MonokumaVoiceType", (int)AudioSystem.MonokumaVoiceType, true);

        // Outside touch mode nowResolutionValue still holds the height read at activation unless a
        // resolution button was clicked.
        DRAOptionDataManager.Instance.SetInt("Resolution", nowResolutionValue);
        DRAOptionDataManager.Instance.SetInt("HighestResolution", IsHighestResolution ? 1 : 0);
        DRAOptionDataManager.Instance.SetInt("FPS", nowFrameRateValue);
        DRAOptionDataManager.Instance.SetInt("MonokumaVoiceType", (int)AudioSystem.MonokumaVoiceType, true);


        // 保存処理
        SimpleSaveTextFile.StoreSaveData();


    }
    #endregion

    #region Render Setting Panel

    /// <summary>
    /// "表示言語"を次の言語にする。
    /// </summary>
    public void NextTextLanguage(int offset)
    {
        AudioSystem.PlaySe("DRA_SE_004");

        // Only the pending language and its label change here; CommonTextManager keeps the old
        // language until ApplySetting with goTitlePage.
        ChangeLanguage(ref TextLanguage, offset);
        LanguageText.text = GetLanguageText(TextLanguage);

       FindObjectsOfType<SimpleLanguageSwaper>().ToList().ForEach(i => i.DoUpdate());

    }
    /// <summary>
    /// "ボイス言語"を次の言語にする。
    /// </summary>
    public void NextVoiceLanguage(int offset)
    {
        AudioSystem.PlaySe("DRA_SE_004");

        ChangeLanguage(ref VoiceLanguage, offset);
        MonokumaLanguageText.text = GetLanguageText(VoiceLanguage);

        if (VoiceLanguage == AudioSystem.VoiceLangs.En)
        {
            TurnOffLight(monokumaVoiceBtnV12);
            TurnOffLight(monokumaVoiceBtnV3);

            DisallowChangeVoiceBtn.gameObject.SetActive(true);

            monokumaVoiceBtnV12.GetComponent<Button>().interactable = false;
            monokumaVoiceBtnV3.GetComponent<Button>().interactable = false;
        }
        else
        {
            // For a non-En voice RenderMonokumaVoicePanel relights the pending Monokuma choice.
            RenderMonokumaVoicePanel();

            DisallowChangeVoiceBtn.gameObject.SetActive(false);

            monokumaVoiceBtnV12.GetComponent<Button>().interactable = true;
            monokumaVoiceBtnV3.GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// offsetの方向に、使用可能な次の言語を取得する。
    /// </summary>
    private void ChangeLanguage(ref LanguageKey language, int offset)
    {

        LanguageKey nextLanguage;
        // Steps through UseAbleLanguageList with wrap-around: with [JP, US, ZH], ZH and offset +1
        // gives 3, which wraps to 0, JP. A language missing from the list has index -1, so +1
        // lands on the first and -1 wraps to the last. The element comes from the same list, so
        // the Contains check passes and the loop body runs once; an empty list makes the indexer
        // throw.
        var index = CommonTextManager.Instance.UseAbleLanguageList.IndexOf(language);
        var Lenght = CommonTextManager.Instance.UseAbleLanguageList.Count;
        do
        {

            index = index + offset;
            if (index == Lenght)
            {
                index = 0;
            }
            else if(index < 0)
            {
                index = Lenght - 1;
            }
            nextLanguage = CommonTextManager.Instance.UseAbleLanguageList[index];

        }
        while (!CommonTextManager.Instance.UseAbleLanguageList.Contains(nextLanguage));

        language = nextLanguage;
    }
    private void ChangeLanguage(ref AudioSystem.VoiceLangs language, int offset)
    {
        AudioSystem.VoiceLangs nextLanguage;

        // Steps the enum's integer value, bounded by the count of usable text languages, and keeps
        // stepping past values that are neither Jp nor En; e.g. with 3 usable languages, value 2
        // plus 1 gives 3, which wraps to 0.
        var index = (int)language;

        //取れる言語の数だけ回るので、Langsの数ではなく使えるかどうかのリストの数を取る必要がある。

        var Lenght = CommonTextManager.Instance.UseAbleLanguageList.Count;
        do
        {

            index = index + offset;
            if (index >= Lenght)
            {
                index = 0;
            }
            else if (index < 0)
            {
                index = Lenght - 1;
            }
            nextLanguage = (AudioSystem.VoiceLangs)index;
        }
        while (
        nextLanguage != AudioSystem.VoiceLangs.Jp &&
        nextLanguage != AudioSystem.VoiceLangs.En);

        language = nextLanguage;
    }

    private string GetLanguageText(LanguageKey language)
    {
        switch (language)
        {
            case LanguageKey.JP:
                return "日本語";
            case LanguageKey.US:
                return "English";
            case LanguageKey.ZH:
                return "繁體中文";
            default:
                return "日本語"; // 万が一リストにない時に返す文字列。
        }
    }
    private string GetLanguageText(AudioSystem.VoiceLangs language)
    {
        switch (language)
        {
            case AudioSystem.VoiceLangs.Jp:
                return "日本語";
            case AudioSystem.VoiceLangs.En:
                return "English";
            default:
                return "日本語"; // 万が一リストにない時に返す文字列。
        }
    }


    /// <summary>
    /// V1・V2版のモノクマボイスを再生する。
    /// </summary>
    public void V12MonokumaVoice(bool playSe = true)
    {
        if (playSe)
            AudioSystem.PlaySe("DRA_SE_004");

        // Stores the pending choice only; AudioSystem changes in ApplySetting.
        MonokumaVoiceType = AudioSystem.MonokumaVoiceTypes.Ohyama;

        SwitchLight(monokumaVoiceBtnV12, monokumaVoiceBtnV3);

        // SwitchLight has just disabled any Animator on the image, so up.animator is enabled
        // before fl_ok is played.
        var up = monokumaVoiceBtnV12.GetComponent<UIPlayable>();
        //Ibuki eye button only plays fl_ok when the player change the type of voice to Ohyama or Tarako, or plays fl_wait_on by mouse cursor.
        up.animator.enabled = true;
        up.Play("fl_ok");
    }
    /// <summary>
    /// V3版のモノクマボイスを再生する。
    /// </summary>
    public void V3MonokumaVoice(bool playSe = true)
    {
        if (playSe)
            AudioSystem.PlaySe("DRA_SE_004");

        MonokumaVoiceType = AudioSystem.MonokumaVoiceTypes.Tarako;

        SwitchLight(monokumaVoiceBtnV3, monokumaVoiceBtnV12);

        var up = monokumaVoiceBtnV3.GetComponent<UIPlayable>();
        //Ibuki eye button only plays fl_ok when the player change the type of voice to Ohyama or Tarako, or plays fl_wait_on by mouse cursor.
        up.animator.enabled = true;

        up.Play("fl_ok");
    }

    /// <summary>
    /// Called by the Select triggers added in SetSelectableBtns with the element index + 1.
    /// </summary>
    public void FocusOnSetting(int index)
    {
        FocusIndex = index;
    }

    public void OnChangeResolutionBtnClick()
    {
        AudioSystem.PlaySe("DRA_SE_004");
        // Finds the first shown button and steps one back with wrap-around: with 4 buttons, shown
        // index 2 gives 1, and shown index 0 gives -1, which wraps to 3. Only that button stays
        // shown.
        int index = resolutionBtns.ToList().IndexOf(resolutionBtns.ToList().Find(i => i.btn.gameObject.activeSelf)) - 1;
        if (index < 0)
        {
            index = resolutionBtns.Count() - 1;
        }

        for (int i = 0; i < resolutionBtns.Length; i++)
        {
            if (i != index)
            {
                resolutionBtns[i].btn.gameObject.SetActive(false);
            }
            else
            {
                resolutionBtns[i].btn.gameObject.SetActive(true);
            }
        }

        nowResolutionValue = resolutionBtns[index].resolutionValue;
        // Showing the last, highest-resolution entry sets IsHighestResolution, which
        // RenderResolutionBtn and SaveSettingData read.
        IsHighestResolution = resolutionBtns.Last().btn.gameObject.activeSelf;
    }

    private void RenderResolutionBtn()
    {
        if(IsHighestResolution)
        {
            resolutionBtns.Last().btn.gameObject.SetActive(true);
            for (int i=0;i < resolutionBtns.Length - 1;i++)
                resolutionBtns[i].btn.gameObject.SetActive(false);
        }
        else
        {
            // Each non-last entry whose value equals nowResolutionValue is shown; if none matches,
            // the last entry is shown instead.
            bool appearSetBtn = false;
            resolutionBtns.Last().btn.gameObject.SetActive(false);
            for (int i = 0; i < resolutionBtns.Length - 1; i++)
            {
                if (nowResolutionValue == resolutionBtns[i].resolutionValue)
                {
                    resolutionBtns[i].btn.gameObject.SetActive(true);
                    appearSetBtn = true;
                }
                else
                {
                    resolutionBtns[i].btn.gameObject.SetActive(false);
                }
            }
            if(!appearSetBtn)
            {
                resolutionBtns.Last().btn.gameObject.SetActive(true);
            }
        }
    }
    public void OnChangeFrameRateBtnClick()
    {
        AudioSystem.PlaySe("DRA_SE_004");
        // Same backward wrap as OnChangeResolutionBtnClick, without a highest-value flag.
        int index = frameRateBtns.ToList().IndexOf(frameRateBtns.ToList().Find(i => i.btn.gameObject.activeSelf)) - 1;
        if (index < 0)
        {
            index = frameRateBtns.Count() - 1;
        }

        for (int i = 0; i < frameRateBtns.Length; i++)
        {
            if (i != index)
            {
                frameRateBtns[i].btn.gameObject.SetActive(false);
            }
            else
            {
                frameRateBtns[i].btn.gameObject.SetActive(true);
            }
        }

        nowFrameRateValue = frameRateBtns[index].frameRateValue;
    }
    private void RenderFrameBtn()
    {
        // There is no fallback here: if nowFrameRateValue matches no entry, every frame-rate
        // button is hidden.
        for (int i = 0; i < frameRateBtns.Length; i++)
        {
            if (nowFrameRateValue == frameRateBtns[i].frameRateValue)
            {
                frameRateBtns[i].btn.gameObject.SetActive(true);
            }
            else
            {
                frameRateBtns[i].btn.gameObject.SetActive(false);
            }
        }
    }

    private void SetMaxResolution()
    {
        // Only touch mode trims the list; elsewhere resolutionBtns keeps its serialized entries.
        if(!GameSetting.IsTouchMode)
        {
            return;
        }
        // The last entry takes the default screen height and other entries above it are dropped:
        // with 540, 720, 1080 and a default height of 900, the list becomes 540, 720 and the last
        // entry at 900.
        resolutionBtns[resolutionBtns.Length - 1].resolutionValue = CamScaler.DefaultScreenInfo.OriginalHeight;
        //to delete default btn
        List<DraOption.ResolutionBtn> tmp = new List<DraOption.ResolutionBtn>();
        for (int i = 0; i < resolutionBtns.Length - 1; i++)
        {
            if (resolutionBtns[i].resolutionValue <= CamScaler.DefaultScreenInfo.OriginalHeight)
            { 
                tmp.Add(resolutionBtns[i]);
            }
        }
        tmp.Add(resolutionBtns.Last());
        resolutionBtns = tmp.ToArray();
        DebugMenu.PutTMPLog(string.Format("max resolution {0}", resolutionBtns[resolutionBtns.Length - 1].resolutionValue));
    }
    #endregion




}
