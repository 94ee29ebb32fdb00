/*
 * Runs the options modal. It reads the current audio, text-speed, language, auto-battle,
 * move-speed, Monokuma voice, resolution and frame-rate settings into private pending fields.
 * Buttons, gamepad axes and long presses edit those fields while the lights and labels are
 * redrawn. Volume edits go to AudioSystem right away for preview, but most values reach
 * AudioSystem, GameSetting and DRAOptionDataManager only when ApplySettingProcess runs. Volumes
 * are levels 0 to 8, converted to and from real volumes around a per-channel middle value reached
 * at level 4. OnActivateWidget must run first, and a text-language change is committed only after
 * the player confirms a restart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using RSG;
using RSG.Promises;
using DG.Tweening;
using TMPro;
public class DraOption : Modal
{
    /// <summary>
    /// Set to the activated panel in each OnActivateWidget; being static, it refers to the last
    /// panel activated.
    /// </summary>
    public static DraOption Instance;

    /// <summary>
    /// Pending Monokuma voice choice, set by V12MonokumaVoice and V3MonokumaVoice and copied to
    /// AudioSystem.MonokumaVoiceType in ApplySettingProcess.
    /// </summary>
    private AudioSystem.MonokumaVoiceTypes MonokumaVoiceType;

    #region params
    [Header("調整パラメータ")]
    [SerializeField] private Image[] BGMLvLight;
    [SerializeField] private Image[] SELvLight;
    [SerializeField] private Image[] VoiceLvLight;
    [SerializeField] private Image[] TextSpeedLvLight;

    /// <summary>
    /// Pending levels. Volume levels run 0 to 8 with level 4 at the channel's middle volume;
    /// TextSpeedLv is clamped to 1 to 8 in AdjustLvPanel.
    /// </summary>
    private int BGMLv;
    private int SELv;
    private int VoiceLv;
    private int TextSpeedLv;
    /// <summary>
    /// Pending resolution, a screen height compared against resolutionBtns values and CamScaler
    /// heights; it is pushed to GameSetting only in touch mode.
    /// </summary>
    private int nowResolutionValue;

    /// <summary>
    /// Pending target frame rate, seeded from Application.targetFrameRate in SetPanelParameter.
    /// </summary>
    private int nowFrameRateValue;

    public TextMeshProUGUI LanguageText;
    public TextMeshProUGUI MonokumaLanguageText;

    public TextMeshProUGUI AutoBattleText;

    /// <summary>
    /// Indexed by (int)AutoBattleType: Off shows auto_003, BossOnly auto_002 and On auto_001.
    /// </summary>
    private string[] AutoBattleTextKey = new string[]
    {
        "auto_003",
        "auto_002",
        "auto_001"
    };

    private LanguageKey TextLanguage;
    private AudioSystem.VoiceLangs VoiceLanguage;
    private AutoBattleTypeEnum AutoBattleType;
    /// <summary>
    /// Count is the number of real modes and drives the wrap-around in NextAutoBattle; it is not a
    /// selectable mode.
    /// </summary>
    private enum AutoBattleTypeEnum
    {
        Off = 0,
        BossOnly = 1,
        On = 2,
        Count = 3
    }

    [SerializeField] private Image ikuseiMoveSpeedNormal;
    [SerializeField] private Image ikuseiMoveSpeedHigh;
    private IkuseiMoveSpeedTypeEnum IkuseiMoveSpeedType;
    /// <summary>
    /// Count is a bound, not a selectable speed.
    /// </summary>
    private enum IkuseiMoveSpeedTypeEnum
    {
        Normal = 0,
        High = 1,
        Count = 2
    }


    [SerializeField] private Image monokumaVoiceBtnV12;
    [SerializeField] private Image monokumaVoiceBtnV3;
    /// <summary>
    /// Shown over the Monokuma voice buttons while the voice language is English, at the same time
    /// as both buttons are made non-interactive.
    /// </summary>
    [SerializeField] private Button DisallowChangeVoiceBtn;

    [Header("下のボタン")]
    [SerializeField] private Button ReSetBtn;
    [SerializeField] private Button ApplyingBtn;

    [Header("選択ボタン")]
    [SerializeField] private Button[] SelectableBtnList;
    /// <summary>
    /// Touch mode splits options over two pages; OnTabClick activates one list and deactivates the
    /// other.
    /// </summary>
    [SerializeField] private List<GameObject> Page1Operations;
    [SerializeField] private List<GameObject> Page2Operations;
    /// <summary>
    /// The last entry stands for the highest resolution. SetMaxResolution overwrites its value with
    /// the device height, and the render and click methods keep one entry's button visible as the
    /// current choice.
    /// </summary>
    [SerializeField] private ResolutionBtn[] resolutionBtns;
    /// <summary>
    /// One button is visible at a time, the one whose frameRateValue matches nowFrameRateValue.
    /// </summary>
    [SerializeField] private FrameRateBtn[] frameRateBtns;
    [System.Serializable] public struct ResolutionBtn
    {
        public Button btn;
        public int resolutionValue;
        public string text;

    }

    [System.Serializable] public struct FrameRateBtn
    {
        public Button btn;
        public int frameRateValue;
        public string text;
    }
    [Header("オプションPanel")]
    public Image OperationContainerImage;
    [SerializeField] private OperationContainerSprites OperationContainerSprite;
    [SerializeField] private GameObject Tab1;
    [SerializeField] private GameObject Tab2;
    public GridLayoutGroup OperationContainerGroup;//按鈕比較多的那組,要修改大小間距
    /// <summary>
    /// Background sprites and widths: NoneTab for non-touch mode, WithTab1 and WithTab2 for the two
    /// touch pages.
    /// </summary>
    [System.Serializable] public struct OperationContainerSprites
    {
        public Sprite NoneTab;
        public Sprite WithTab1;
        public Sprite WithTab2;
        public float NoneTabWidth;
        public float WithTabWidth;
    }


    #endregion

    [Header("その他")]
    public SimpleGamePadCatcher SGPC;
    public SimplePlatformSubUiController SPSC;
    public CanvasGroup CanvasGroup;

    /// <summary>
    /// Added to this GameObject the first time a voice preview plays and reused for later previews.
    /// </summary>
    private AudioSource voiceTmpSource;
    public Color32 LightUpColor = new Color32(48, 195, 214, 255);
    public Color32 LightCloseColor = new Color32(103, 103, 103, 255);
    /// <summary>
    /// Row that has gamepad focus, set through FocusOnSetting; GamePadAdjustPanel maps 1 to 9 to
    /// settings and ignores 0 and 10.
    /// </summary>
    private int FocusIndex;
    /// <summary>
    /// Read from the "SimpleMode" modal parameter; in simple mode the rows from index 6 on are
    /// disabled.
    /// </summary>
    private bool isSimpleMode_;
    /// <summary>
    /// True when the last, highest-resolution entry is chosen; saved as "HighestResolution" 1 or 0.
    /// </summary>
    private bool isHighestResolution_;

    #region 長いボタンを押す
    /// <summary>
    /// Keyed timer shared by the increase and decrease coroutines under the key "waitTime".
    /// </summary>
    private Timer<string> longPress = new Timer<string>();
    [Header("音量ボタン長い押す")]
    [SerializeField] private AnimationCurve longPressTimeCurve;
    /// <summary>
    /// Set by the long-press start methods and cleared by the end methods; the running repeat loop
    /// polls it each frame to stop.
    /// </summary>
    private bool isLongPressing = false;
    #endregion
    /// <summary>
    /// Real volumes for the pending levels, e.g. BGM level 2 gives 0.25 - 0.0625 * 2 = 0.125. The
    /// middle values 0.25, 0.1875 and 0.375 must match those passed to GetParameterLv and
    /// calculateRealVolume elsewhere.
    /// </summary>
    private float realBgmVolume => calculateRealVolume(BGMLv, 0.25f);

    private float realSeVolume => calculateRealVolume(SELv, 0.1875f);
    private float realVoiceVolume => calculateRealVolume(VoiceLv, 0.375f);

    #region 初期設定

    /// <summary>
    /// Order matters: in touch mode the resolution list is trimmed before SetPanelParameter and
    /// RenderSettingPanel use it, values are loaded before rendering, and isSimpleMode_ is read
    /// just before SettingPanelMode needs it. Touch mode then opens page 1, which applies the
    /// simple-mode layout again.
    /// </summary>
    public override void OnActivateWidget(ModalOption Option)
    {
        if (GameSetting.IsTouchMode)
        {
            SetMaxResolution();
        }
        AudioSystem.SwitchBgm("DSO_BGM_003", true);
        ModalResult = true;
        Instance = this;
        FocusIndex = 0;

        SetPanelParameter();
        RenderSettingPanel();
        SettingSGPCAction();
        SettingVoicePanel();
        isSimpleMode_ = Option.GetBoolParam("SimpleMode", false);
        SettingPanelMode();

        SettingOperationContainer();
        if (GameSetting.IsTouchMode)
        {

            OnTabClick(1);
        }
    }

    /// <summary>
    /// Touch mode gets taller grid cells and the first-tab background at the tabbed width; other
    /// modes get shorter cells and the tab-less background and width.
    /// </summary>
    private void SettingOperationContainer()
    {
        if (GameSetting.IsTouchMode)
        {
            var cellSize = OperationContainerGroup.cellSize;
            cellSize.y = 125.3333f;
            OperationContainerGroup.cellSize = cellSize;
            OperationContainerImage.sprite = OperationContainerSprite.WithTab1;
            OperationContainerImage.rectTransform.SetSizeX(OperationContainerSprite.WithTabWidth);
        }
        else
        {
            var cellSize = OperationContainerGroup.cellSize;
            cellSize.y = 83.55556f;
            OperationContainerGroup.cellSize = cellSize;
            OperationContainerImage.sprite = OperationContainerSprite.NoneTab;
            OperationContainerImage.rectTransform.SetSizeX(OperationContainerSprite.NoneTabWidth);
        }
    }

    /// <summary>
    /// Example: values {720, 1080, 1440, x} with device height 1200 set the last entry to 1200,
    /// keep 720 and 1080, drop 1440, and leave {720, 1080, 1200}. The last entry is kept in every
    /// case.
    /// </summary>
    private void SetMaxResolution()
    {
        resolutionBtns[resolutionBtns.Length - 1].resolutionValue = CamScaler.DefaultScreenInfo.OriginalHeight;

        var setValues = new List<ResolutionBtn>();
        for (var i = 0; i < resolutionBtns.Length - 1; i++)
        {
            if (resolutionBtns[i].resolutionValue <= CamScaler.DefaultScreenInfo.OriginalHeight)
            {
                setValues.Add(resolutionBtns[i]);
            }
        }
        setValues.Add(resolutionBtns.Last());
        resolutionBtns = setValues.ToArray();

        DebugMenu.PutTMPLog($"max resolution {resolutionBtns[resolutionBtns.Length - 1].resolutionValue}");
    }

    /// <summary>
    /// A horizontal stick beyond ±0.5 adjusts the focused row by one step; cancel applies the
    /// settings and closes through GoToDraMenu.
    /// </summary>
    private void SettingSGPCAction()
    {
        SGPC.Axis_ButtonAction = axis =>
        {
            if (axis.x > 0.5f)
            {
                GamePadAdjustPanel(1);
            }
            else if (axis.x < -0.5f)
            {
                GamePadAdjustPanel(-1);
            }
        };

        SGPC.Cancel_ButtonDownAction = () =>
        {
            GoToDraMenu();
        };
    }
    /// <summary>
    /// Routes a ±1 step to the focused row. Rows 1 to 4 fall through to AdjustLvPanel with a target
    /// name, rows 5 to 9 call their own handlers and return, and any other index leaves Target
    /// empty so AdjustLvPanel returns at its default case.
    /// </summary>
    private void GamePadAdjustPanel(int offset)
    {
        if(FocusIndex == 0)
        {
            return;
        }

        if(FocusIndex == 10)
        {
            return;
        }

        string Target = "";
        switch (FocusIndex)
        {
            case 1:
                Target = "BGM";
                break;
            case 2:
                Target = "SE";
                break;
            case 3:
                Target = "Voice";
                break;
            case 4:
                Target = "TextSpeed";
                break;
            case 5:
                NextAutoBattle(offset);
                return;
            case 6:
                if (offset > 0)
                {
                    SetIkuseiMoveSpeedHigh();
                }
                else
                {
                    SetIkuseiMoveSpeedNormal();
                }
                return;
            case 7:
                NextTextLanguage(offset);
                return;
            case 8:
                NextVoiceLanguage(offset);
                return;
            case 9:
                // The Monokuma voice can be switched only while the pending voice language is
                // Japanese; otherwise just the V3_SE_000 sound plays.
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
                    AudioSystem.PlaySe("V3_SE_000", false);
                }
                return;
        }

        AdjustLvPanel(Target, offset);
    }

    /// <summary>
    /// Loads the pending values from live systems and saved data. Volume levels come from
    /// converting the current real volumes back, e.g. BGM 0.125 with middle 0.25 gives 0.125 /
    /// 0.0625 = level 2. With nothing stored, auto battle defaults to BossOnly, move speed to
    /// Normal, highest resolution to off and resolution to 0.
    /// </summary>
    private void SetPanelParameter()
    {

        BGMLv = GetParameterLv(MonoSingleton<AudioSystem>.Instance.mainBGMVolume, 0.25f);
        SELv = GetParameterLv(MonoSingleton<AudioSystem>.Instance.mainSEVolume, 0.1875f);
        VoiceLv = GetParameterLv(MonoSingleton<AudioSystem>.Instance.VoiceVolume, 0.375f);
        TextSpeedLv = DraEventDramaView.TextSpeed;

        TextLanguage = CommonTextManager.CurrentUseLanguage;
        VoiceLanguage = AudioSystem.VoiceLang;
        AutoBattleType = (AutoBattleTypeEnum)MonoSingleton<DRAOptionDataManager>.Instance.GetInt("AutoSystemSetting", (int)AutoBattleTypeEnum.BossOnly);
        IkuseiMoveSpeedType = (IkuseiMoveSpeedTypeEnum)MonoSingleton<DRAOptionDataManager>.Instance.GetInt("IkuseiMoveSpeed", (int)IkuseiMoveSpeedTypeEnum.Normal);
        isHighestResolution_ = MonoSingleton<DRAOptionDataManager>.Instance.GetInt("HighestResolution", 0) == 1;

        // With highest resolution chosen, the current screen height is used instead of the stored
        // "Resolution".
        if (isHighestResolution_)
        {
            nowResolutionValue = platformResolution;
        }
        else
        {
            nowResolutionValue = MonoSingleton<DRAOptionDataManager>.Instance.GetInt("Resolution", 0);
        }

        DebugMenu.PutTMPLog($"now resolution value {nowResolutionValue}");

        nowFrameRateValue = Application.targetFrameRate;
        // Seeds the pending Monokuma choice and its lights without a sound; every type other than
        // Ohyama is treated as the V3 choice.
        if (AudioSystem.MonokumaVoiceType == AudioSystem.MonokumaVoiceTypes.Ohyama)
        {
            V12MonokumaVoice(false);
        }
        else
        {
            V3MonokumaVoice(false);
        }

    }
    /// <summary>
    /// Height of the current screen: on Windows from CamScaler.CurrentScreenInfo, elsewhere from
    /// Screen.currentResolution. InitProcess polls it until a resolution change has taken effect.
    /// </summary>
    private int platformResolution
    {
        get
        {
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
            {
                return CamScaler.CurrentScreenInfo.OriginalHeight;
            }
            return Screen.currentResolution.height;
        }
    }

    /// <summary>
    /// Redraws every control from the pending fields; the one exception is RenderResolutionBtn,
    /// which checks the stored HighestResolution flag.
    /// </summary>
    private void RenderSettingPanel()
    {
        RenderLights(BGMLvLight, BGMLv);
        RenderLights(SELvLight, SELv);
        RenderLights(VoiceLvLight, VoiceLv);
        RenderLights(TextSpeedLvLight, TextSpeedLv);
        LanguageText.text = GetLanguageText(TextLanguage);
        MonokumaLanguageText.text = GetLanguageText(VoiceLanguage);
        AutoBattleText.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, AutoBattleTextKey[(int)AutoBattleType]);
        RenderMonokumaVoicePanel();
        RenderIkuseiMoveSpeedPanel();

        RenderResolutionBtn();
        RenderFrameBtn();
    }

    /// <summary>
    /// Example: Lv 0 dims every image, and a Lv at or above the array length lights every image.
    /// </summary>
    private void RenderLights(Image[] lights, int Lv)
    {
        for (var i = 0; i < lights.Length; i++)
        {
            if (i < Lv)
            {
                TurnOnLight(lights[i]);
            }
            else
            {
                TurnOffLight(lights[i]);
            }
        }
    }

    /// <summary>
    /// Under English voice both Monokuma buttons are dimmed and locked and the blocker is shown;
    /// otherwise the pending type is lit and both buttons are unlocked.
    /// </summary>
    private void RenderMonokumaVoicePanel()
    {
        if(VoiceLanguage == AudioSystem.VoiceLangs.En)
        {
            TurnOffLight(monokumaVoiceBtnV12);
            TurnOffLight(monokumaVoiceBtnV3);
            DisallowChangeVoiceBtn.gameObject.SetActive(true);
            monokumaVoiceBtnV12.GetComponent<Button>().interactable = false;
            monokumaVoiceBtnV3.GetComponent<Button>().interactable = false;
        }
        else
        {
            if (MonokumaVoiceType == AudioSystem.MonokumaVoiceTypes.Ohyama)
            {
                SwitchLight(monokumaVoiceBtnV12, monokumaVoiceBtnV3);
            }
            else
            {
                SwitchLight(monokumaVoiceBtnV3, monokumaVoiceBtnV12);
            }
            DisallowChangeVoiceBtn.gameObject.SetActive(false);
            monokumaVoiceBtnV12.GetComponent<Button>().interactable = true;
            monokumaVoiceBtnV3.GetComponent<Button>().interactable = true;

        }
    }

    /// <summary>
    /// Lights the pending move-speed button and dims the other.
    /// </summary>
    private void RenderIkuseiMoveSpeedPanel()
    {
        if (IkuseiMoveSpeedType == IkuseiMoveSpeedTypeEnum.Normal)
        {
            SwitchLight(ikuseiMoveSpeedNormal, ikuseiMoveSpeedHigh);
        }
        else
        {
            SwitchLight(ikuseiMoveSpeedHigh, ikuseiMoveSpeedNormal);
        }
    }

    /// <summary>
    /// Simple mode only. Button 5's down link jumps to Apply, and Apply and Reset link up to button
    /// 5, so gamepad navigation skips rows 6 and up. Those rows are then made non-interactive,
    /// blocked from raycasts through their CanvasGroup and given the fl_disable animation.
    /// </summary>
    private void SettingPanelMode()
    {
        if (!isSimpleMode_)
            return;
        var autoNav = SelectableBtnList[5].navigation;
        autoNav.selectOnDown = ApplyingBtn;
        SelectableBtnList[5].navigation = autoNav;

        var applyNav = ApplyingBtn.navigation;
        var resetNav = ReSetBtn.navigation;
        applyNav.selectOnUp = SelectableBtnList[5];
        resetNav.selectOnUp = SelectableBtnList[5];
        ApplyingBtn.navigation = applyNav;
        ReSetBtn.navigation = resetNav;

        for (var i = 6; i < SelectableBtnList.Length; i++)
        {
            SelectableBtnList[i].interactable = false;
            var group = SelectableBtnList[i].GetComponent<CanvasGroup>();
            group.blocksRaycasts = group.interactable = false;
            var player = SelectableBtnList[i].GetComponent<UIPlayable>();
            if (!player.enabled)
                player.enabled = true;
            SelectableBtnList[i].GetComponent<UIPlayable>().Play("fl_disable");
        }
    }

    /// <summary>
    /// Touch mode only. The selected page's objects are shown and the other page's hidden, while
    /// the tab for the selected page is hidden, so only the tab leading to the other page shows.
    /// The background sprite follows the page and the simple-mode layout is applied again.
    /// </summary>
    public void OnTabClick(int page)
    {
        if (GameSetting.IsTouchMode)
        {
            Page1Operations.ForEach(i => i.SetActive(page == 1));
            Page2Operations.ForEach(i => i.SetActive(page == 2));
            Tab1.SetActive(page != 1);
            Tab2.SetActive(page != 2);
            var OperationImage = page == 1 ? OperationContainerSprite.WithTab1 : OperationContainerSprite.WithTab2;
            OperationContainerImage.sprite = OperationImage;
            SettingPanelMode();
        }
    }

    /// <summary>
    /// Without US among the usable languages, button 7 is hidden and buttons 6 and 8 link to each
    /// other, so gamepad navigation passes over it. With US present nothing changes.
    /// </summary>
    private void SettingVoicePanel()
    {
        if (CommonTextManager.Instance.UseAbleLanguageList.Contains(LanguageKey.US))
            return;
        var voiceBtnLv = 6;
        var returnBtnLv = 8;
        var voiceNav = SelectableBtnList[voiceBtnLv].navigation;
        voiceNav.selectOnDown = SelectableBtnList[returnBtnLv];
        SelectableBtnList[voiceBtnLv].navigation = voiceNav;

        var returnNav = SelectableBtnList[returnBtnLv].navigation;
        returnNav.selectOnUp = SelectableBtnList[voiceBtnLv];
        SelectableBtnList[returnBtnLv].navigation = returnNav;

        SelectableBtnList[returnBtnLv - 1].gameObject.SetActive(false);
    }

    /// <summary>
    /// 開一個，關一個
    /// </summary>
    /// <param name="turnOnTarget"></param>
    /// <param name="turnOffTarget"></param>
    private void SwitchLight(Image turnOnTarget, Image turnOffTarget)
    {
        TurnOnLight(turnOnTarget);
        TurnOffLight(turnOffTarget);
    }

    /// <summary>
    /// An Animator on the image is disabled before the colour is set; the Monokuma and move-speed
    /// setters enable it again afterwards to play fl_ok.
    /// </summary>
    private void TurnOnLight(Image img)
    {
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

    /// <summary>
    /// Inverse of calculateRealVolume. Below the middle, each level is a quarter of middleValue;
    /// from the middle up, each level is a quarter of the rest up to 1. Example with SE middle
    /// 0.1875: value 0.59375 gives 4 + 0.40625 / 0.203125 = 4 + 2 = level 6. Fractional parts
    /// truncate toward zero.
    /// </summary>
    private int GetParameterLv(float value, float middleValue)
    {
        int lv = 0;
        if (value < middleValue)
        {
            lv = (int)(value / (middleValue / 4));
        }
        else
        {
            lv = 4 + (int)((value - middleValue) / ((1 - middleValue) / 4));
        }

        return (int)(lv + 0.5f);

    }

    #endregion

    /// <summary>
    /// Input is locked and the selection cleared before ApplySetting(true), which fades out and
    /// closes unless a language restart takes over.
    /// </summary>
    public void GoToDraMenu()
    {
        AudioSystem.PlaySe("DRA_SE_003", false);
        SGPC.LockGamePadInputAndClearSelect(true);
        ApplySetting(true);
    }

    #region 輔助設施
    //因為確認彈窗的選項會需要用到 ModalCoroutine ，所以需要啟用 Coroutine
    public void Initiallizing()
    {
        StartCoroutine(InitProcess());
    }

    /// <summary>
    /// Reset to defaults. Input and the panel stay locked while the yes/no modal shows. On yes all
    /// stored options are reset, and touch mode forces the device height as highest resolution and
    /// 60 fps, then waits for the screen to report that height. Pending values are reloaded and
    /// applied without closing. Input is unlocked at the end whatever the answer.
    /// </summary>
    private IEnumerator InitProcess()
    {
        SGPC.LockGamePadInput();
        CanvasGroup.interactable = false;
        //設定跳出確認視窗
        var initModalOption = new ModalOption();
        initModalOption.Param = new YesNoDialogueOption() {
            Message = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, "msg_system_default")
        };
        var doInit = false;
        yield return Browser.ShowModal<bool>("YesNoDialogueModal", initModalOption).Then(res => doInit = res).AsCoroutine();

        if (doInit)
        {
            MonoSingleton<DRAOptionDataManager>.Instance.ResetAllData();

            if (GameSetting.IsTouchMode)
            {
                GameSetting.SettingResolution(CamScaler.DefaultScreenInfo.OriginalHeight);
                isHighestResolution_ = true;
                MonoSingleton<DRAOptionDataManager>.Instance.SetInt("HighestResolution", isHighestResolution_ ? 1 : 0, true);

                GameSetting.SettingFrameRate(60);

                Debug.Log($"wait platformResolution {platformResolution} equal now Resolution Value {CamScaler.DefaultScreenInfo.OriginalHeight}");
                yield return new WaitUntil(() => platformResolution == CamScaler.DefaultScreenInfo.OriginalHeight);
                Debug.Log($"platformResolution {platformResolution} equal now Resolution Value {CamScaler.DefaultScreenInfo.OriginalHeight}");
            }

            // Full mode also resets the voice language, forces the V3 Monokuma voice and picks the
            // initial text language; if that differs from the one in use, ApplySettingProcess asks
            // for a restart. SetPanelParameter runs after ResetDefaultVoiceLang so VoiceLanguage
            // picks up the reset value.
            if (!isSimpleMode_)
            {
                AudioSystem.ResetDefaultVoiceLang();
                SetPanelParameter();
                V3MonokumaVoice(false);
                TextLanguage = CommonTextManager.Instance.GetInitializeLanguage();
                LanguageText.text = GetLanguageText(TextLanguage);
            }
            else
            {
                SetPanelParameter();
            }

            // Waited for, so the unlock below happens only after applying ends, including any
            // restart prompt.
            yield return ApplySettingProcess(false);
        }
        SGPC.UnlockGamePadInput(0.15f);
        CanvasGroup.interactable = true;
        SimpleGuideController.Instance.ShowGudieByPageOrModalChange("DraOption");
    }
    #endregion

    #region 關閉儲存設定

    /// <summary>
    /// close set to true fades out and closes the modal after applying; false keeps it open and
    /// re-enables input.
    /// </summary>
    public void ApplySetting(bool close)
    {
        StartCoroutine(ApplySettingProcess(close));
    }

    /// <summary>
    /// Order matters: pending values are pushed into AudioSystem, DraEventDramaView and GameSetting
    /// before SaveSettingData, because SaveSettingData reads volumes, text speed, voice language
    /// and Monokuma type back from those systems. The panel stays non-interactive until a branch
    /// below re-enables or closes it.
    /// </summary>
    private IEnumerator ApplySettingProcess(bool close)
    {
        // data setting
        MonoSingleton<AudioSystem>.Instance.mainSEVolume = realSeVolume;
        MonoSingleton<AudioSystem>.Instance.VoiceVolume = realVoiceVolume;
        MonoSingleton<AudioSystem>.Instance.mainBGMVolume = realBgmVolume;
        MonoSingleton<AudioSystem>.Instance.mainAroundBGMVolume = realBgmVolume;
        AudioSystem.ChangeBgmVolume(realBgmVolume);
        AudioSystem.ChangeAroundBgmVolume(realBgmVolume);
        DraEventDramaView.TextSpeed = TextSpeedLv;
        AudioSystem.VoiceLang = VoiceLanguage;
        PlayerSlot.Flush();
        AudioSystem.MonokumaVoiceType = MonokumaVoiceType;
        if (GameSetting.IsTouchMode)
        {
            // Resolution and frame rate are applied only in touch mode, though they are saved in
            // every mode.
            GameSetting.SettingResolution(nowResolutionValue);
            GameSetting.SettingFrameRate(nowFrameRateValue);
        }

        SaveSettingData();

        // render
        RenderSettingPanel();

        CanvasGroup.interactable = false;
        CanvasGroup.blocksRaycasts = false;

        if (GameSetting.IsTouchMode)
        {
            Debug.Log($"wait platformResolution {platformResolution} equal now Resolution Value {nowResolutionValue}");
            Debug.Log($"platformResolution {platformResolution} equal now Resolution Value {nowResolutionValue}");
        }
        // check restart
        if (CommonTextManager.CurrentUseLanguage != TextLanguage)
        {
            var restartText = CommonTextManager.Instance.OutGameAllDic["option_reboot"][TextLanguage];
            var restartSpText = CommonTextManager.Instance.OutGameAllDic["option_reboot_sp"][TextLanguage];
            var msgg = GameSetting.IsTouchMode ? restartSpText : restartText;
            var restartModalOption = new ModalOption();
            restartModalOption.Param = new YesNoDialogueOption() {
                UseSpecificLanguage = TextLanguage,
                Message = msgg };
            SGPC.LockGamePadInputAndClearSelect(false);
            var doApply = false;
            yield return Browser.ShowModal<bool>("YesNoDialogueModal", restartModalOption).Then(res => doApply = res);
            yield return new WaitUntil(() => !Browser.ExistModal("YesNoDialogueModal"));
            if (doApply)
            {
                // The new language is committed and saved before the restart. restartGame quits in
                // touch mode; otherwise it shows DraRestartModal, and the wait below holds while it stays.
                CommonTextManager.CurrentUseLanguage = TextLanguage;
                CommonTextManager.Instance.CheckCurrentUsedLanguage();
                CommonTextManager.Instance.ResetSearchLog();
                SaveSettingData();
                SimpleSaveTextFile.StoreSaveData();
                restartGame();
                // stop here
                yield return new WaitUntil(() => !Browser.ExistModal("DraRestartModal"));
            }
            else
            {
                // re select
                TextLanguage = CommonTextManager.CurrentUseLanguage;
                // Declining keeps the language in use: the pending TextLanguage was reset just
                // above and the label follows it, while the other settings were already saved.
                LanguageText.text = GetLanguageText(TextLanguage);
                if (close)
                {
                    Browser.FadeOut(1f, null).Then(() =>
                    {
                        Close(null);

                    });
                }
                else
                {
                    SGPC.UnlockGamePadInput(0.15f);
                    CanvasGroup.interactable = true;
                    CanvasGroup.blocksRaycasts = true;
                }
            }
        }
        else
        {
            // Without a language change, save data is stored before the panel closes or is
            // re-enabled.
            SimpleSaveTextFile.StoreSaveData();
            if (close)
            {
                Browser.FadeOut(1f, null).Then(() =>
                {
                    Close(null);
                });
            }
            else
            {
                SGPC.UnlockGamePadInput(0.15f);
                CanvasGroup.interactable = true;
                CanvasGroup.blocksRaycasts = true;
            }
        }
    }

    /// <summary>
    /// Converts a level to a real volume, linear on each side of level 4. Example with BGM middle
    /// 0.25: level 0 gives 0, level 2 gives 0.25 - 0.0625 * 2 = 0.125, level 6 gives 0.25 + 0.1875
    /// * 2 = 0.625, and level 8 gives 1.0.
    /// </summary>
    private float calculateRealVolume(int Lv, float middleVolume)
    {
        var adjustLv = Lv - 4;
        if (adjustLv < 0)
        {
            return middleVolume + (middleVolume / 4) * adjustLv;
        }
        else
        {
            return middleVolume + ((1 - middleVolume) / 4) * adjustLv;
        }
    }

    /// <summary>
    /// Touch mode quits outright; the caller has saved the data and the committed language before
    /// this.
    /// </summary>
    private void restartGame()
    {
        if (GameSetting.IsTouchMode)
        {
            Application.Quit();
        }
        else
        {
            // The restart notice stays until the player starts the game again.
            Browser.ShowModal("DraRestartModal");
        }
    }

    /// <summary>
    /// Persists the options through DRAOptionDataManager. Volumes, text speed, voice language and
    /// Monokuma type come from the live systems, so ApplySettingProcess must push them first; auto
    /// battle, move speed, frame rate, resolution and the highest-resolution flag come from the
    /// pending fields. The text language saved is CommonTextManager's current one, not the pending
    /// TextLanguage.
    /// </summary>
    private void SaveSettingData()
    {
        MonoSingleton<DRAOptionDataManager>.Instance.SetFloat("mainBGMVolume", MonoSingleton<AudioSystem>.Instance.mainBGMVolume, false);
        MonoSingleton<DRAOptionDataManager>.Instance.SetFloat("mainSEVolume", MonoSingleton<AudioSystem>.Instance.mainSEVolume, false);
        MonoSingleton<DRAOptionDataManager>.Instance.SetFloat("VoiceVolume", MonoSingleton<AudioSystem>.Instance.VoiceVolume, false);
        MonoSingleton<DRAOptionDataManager>.Instance.SetInt("TextSpeed", DraEventDramaView.TextSpeed, false);
        MonoSingleton<DRAOptionDataManager>.Instance.SetInt("AutoSystemSetting", (int)AutoBattleType, false);
        // LastIkuseiBattleAutoSystemSetting is a 0 or 1 flag: 1 for On or BossOnly, 0 for Off.
        switch (AutoBattleType)
        {
            case AutoBattleTypeEnum.On:
            case AutoBattleTypeEnum.BossOnly:
                MonoSingleton<DRAOptionDataManager>.Instance.SetInt("LastIkuseiBattleAutoSystemSetting", 1, false);
                break;
            case AutoBattleTypeEnum.Off:
                MonoSingleton<DRAOptionDataManager>.Instance.SetInt("LastIkuseiBattleAutoSystemSetting", 0, false);
                break;

        }
        MonoSingleton<DRAOptionDataManager>.Instance.SetInt("IkuseiMoveSpeed", (int)IkuseiMoveSpeedType, false);


        CommonTextManager.Instance.SaveLanguageSetting(CommonTextManager.CurrentUseLanguage);
        MonoSingleton<DRAOptionDataManager>.Instance.SetInt("VoiceLang", (int)AudioSystem.VoiceLang, false);
        MonoSingleton<DRAOptionDataManager>.Instance.SetInt("FPS", nowFrameRateValue, false);
        MonoSingleton<DRAOptionDataManager>.Instance.SetInt("Resolution", nowResolutionValue, false);
        MonoSingleton<DRAOptionDataManager>.Instance.SetInt("HighestResolution", isHighestResolution_ ? 1 : 0, false);//这个不能删要保留在最后面
        MonoSingleton<DRAOptionDataManager>.Instance.SetInt("MonokumaVoiceType", (int)AudioSystem.MonokumaVoiceType, true);
    }
    #endregion

    #region 左右鍵調整設定
    /// <summary>
    /// Ignored in touch mode; elsewhere moves the named row one step.
    /// </summary>
    public void PanelAdd(string target)
    {
        if (GameSetting.IsTouchMode) { return; }
        AdjustLvPanel(target, 1);

    }

    public void PanelDecrease(string target)
    {
        if (GameSetting.IsTouchMode) { return; }
        AdjustLvPanel(target, -1);
    }

    /// <summary>
    /// OperationTargte 開啟按鈕 targetLevel 要增加的值
    /// </summary>
    /// <param name="btn"></param>
    public void OnPanelOperationBtnClick(DraOptionPanelButton btn)
    {
        // btn.targetLevel is an absolute level; the step is its difference from the current level,
        // so current 3 and target 6 give +3. Unknown targets do nothing.
        int oriLv = 0;
        switch (btn.OperationTargte)
        {
            case "BGM":
                oriLv = BGMLv;
                break;
            case "SE":
                oriLv = SELv;
                break;
            case "Voice":
                oriLv = VoiceLv;
                break;
            case "TextSpeed":
                oriLv = TextSpeedLv;
                break;
            default:
                return;
        }
        var IncreaseValue = btn.targetLevel - oriLv;
        AdjustLvPanel(btn.OperationTargte, IncreaseValue);
    }

    /// <summary>
    /// Picks the target's level field and lights through ref locals, so the clamp writes straight
    /// into BGMLv, SELv, VoiceLv or TextSpeedLv. Levels clamp to 0 to 8, TextSpeed to 1 to 8, and
    /// unknown targets return untouched.
    /// </summary>
    public void AdjustLvPanel(string target, int increaseingValue)
    {
        ref int oriLv = ref BGMLv;
        ref Image[] Lights = ref BGMLvLight;
        int minLv = 0;
        switch (target)
        {
            case "BGM":
                oriLv = ref BGMLv;
                Lights = ref BGMLvLight;
                break;
            case "SE":
                oriLv = ref SELv;
                Lights = ref SELvLight;
                break;
            case "Voice":
                oriLv = ref VoiceLv;
                Lights = ref VoiceLvLight;
                break;
            case "TextSpeed":
                oriLv = ref TextSpeedLv;
                Lights = ref TextSpeedLvLight;
                minLv = 1;
                break;
            default:
                return;
        }
        var oldLv = oriLv;
        oriLv = Mathf.Clamp(oriLv + increaseingValue, minLv, 8);
        RenderLights(Lights, oriLv);
        // The sample voice plays only when the level actually moved; at a limit a short sound
        // plays instead.
        var playVoice = oldLv != oriLv;
        // The live voice volume is set to the new level for the sample, then reset to the level of
        // the volume that was live before once the sample starts; VoiceLv keeps the new level
        // until applied. Example: live 0.375 (level 4) and a step to 5 play the sample at 0.375 +
        // 0.15625 = 0.53125, then the volume returns to 0.375.
        if (target == "Voice")
        {
            var voiceName = "vic_monomi_99_071";
            var bundleName = $"jp/sound/voice/{voiceName}";
            var originalVoiceVolume =
            GetParameterLv(MonoSingleton<AudioSystem>.Instance.VoiceVolume, 0.375f);
            MonoSingleton<AudioSystem>.Instance.VoiceVolume =
            calculateRealVolume(oriLv, 0.375f);
            if (playVoice)
            {
                ResourceCache.LoadBundle(bundleName)
                .Done(
                    ab =>
                    {
                        if (voiceTmpSource == null)
                        {
                            voiceTmpSource = gameObject.AddComponent<AudioSource>();
                        }
                        voiceTmpSource.clip = ab.LoadAsset<AudioClip>(voiceName);
                        // Sample volume is AudioSystem's default V3 voice volume times the live
                        // voice volume times the clip's multiplier from VoiceManager.
                        voiceTmpSource.volume = MonoSingleton<AudioSystem>.Instance.defaultV3_VoiceVolume * MonoSingleton<AudioSystem>.Instance.VoiceVolume;
                        voiceTmpSource.volume *= VoiceManager.GetVoiceMultiplier(voiceName);

                        if (voiceTmpSource.isPlaying)
                        {
                            voiceTmpSource.Stop();
                        }

                        voiceTmpSource.Play();
                        MonoSingleton<AudioSystem>.Instance.VoiceVolume = calculateRealVolume(
                            originalVoiceVolume,
                            0.375f
                        );
                    }
                );
            }
            else
            {
                AudioSystem.PlaySe("V3_SE_000", false);
                MonoSingleton<AudioSystem>.Instance.VoiceVolume = calculateRealVolume(
                    oriLv,
                    0.375f
                );
            }
        }
        else if (target == "SE")
        {
            // The SE volume goes live before DRA_SE_004 plays, so the cue is heard at the new
            // level.
            MonoSingleton<AudioSystem>.Instance.mainSEVolume = calculateRealVolume(oriLv, 0.1875f);
            AudioSystem.PlaySe("DRA_SE_004", false);
        }
        else if (target == "BGM")
        {
            // realBgmVolume already reflects BGMLv updated through the ref local, so the music
            // changes at once.
            AudioSystem.ChangeBgmVolume(realBgmVolume);
            AudioSystem.ChangeAroundBgmVolume(realBgmVolume);
            MonoSingleton<AudioSystem>.Instance.mainBGMVolume = realBgmVolume;
            MonoSingleton<AudioSystem>.Instance.mainAroundBGMVolume = realBgmVolume;
            AudioSystem.PlaySe("DRA_SE_004", false);
        }
        else
        {
            AudioSystem.PlaySe("DRA_SE_004", false);
        }
    }

    /// <summary>
    /// Cycles the pending text language; it takes effect only after the restart confirmation in
    /// ApplySettingProcess.
    /// </summary>
    public void NextTextLanguage(int offset)
    {
        AudioSystem.PlaySe("DRA_SE_004", false);
        ChangeLanguage(ref TextLanguage, offset);
        LanguageText.text = GetLanguageText(TextLanguage);

    }

    /// <summary>
    /// Cycles the pending voice language; English locks the Monokuma voice buttons, and any other
    /// value restores them through RenderMonokumaVoicePanel.
    /// </summary>
    public void NextVoiceLanguage(int offset)
    {
        AudioSystem.PlaySe("DRA_SE_004", false);
        ChangeLanguage(ref VoiceLanguage, offset);
        MonokumaLanguageText.text = GetLanguageText(VoiceLanguage);
        if(VoiceLanguage == AudioSystem.VoiceLangs.En)
        {
            TurnOffLight(monokumaVoiceBtnV12);
            TurnOffLight(monokumaVoiceBtnV3);
            DisallowChangeVoiceBtn.gameObject.SetActive(true);
            monokumaVoiceBtnV12.GetComponent<Button>().interactable = false;
            monokumaVoiceBtnV3.GetComponent<Button>().interactable = false;
        }
        else
        {
            RenderMonokumaVoicePanel();
            DisallowChangeVoiceBtn.gameObject.SetActive(false);
            monokumaVoiceBtnV12.GetComponent<Button>().interactable = true;
            monokumaVoiceBtnV3.GetComponent<Button>().interactable = true;

        }
    }

    /// <summary>
    /// Wraps around Count: On + 1 gives 3, which becomes Off, and Off - 1 gives -1, which becomes
    /// On (Count - 1 = 2).
    /// </summary>
    public void NextAutoBattle(int offset)
    {
        var result = (int)AutoBattleType + offset;
        if(result >= (int)AutoBattleTypeEnum.Count)
        {
            result = (int)AutoBattleTypeEnum.Off;
        }
        else if (result < (int)AutoBattleTypeEnum.Off)
        {
            result = (int)AutoBattleTypeEnum.Count - 1;
        }

        AutoBattleType = (AutoBattleTypeEnum)result;

        AutoBattleText.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.OutGameAll, AutoBattleTextKey[result]);

        AudioSystem.PlaySe("DRA_SE_004", false);
    }

    /// <summary>
    /// Steps through CommonTextManager's usable language list with wrap-around: +1 past the last
    /// entry gives index 0, and below 0 gives the last entry. A language missing from the list has
    /// index -1, so +1 lands on the first entry.
    /// </summary>
    private void ChangeLanguage(ref LanguageKey language, int offset)
    {
        LanguageKey result;
        do
        {
            var index = CommonTextManager.Instance.UseAbleLanguageList.IndexOf(language);
            var maxIndex = CommonTextManager.Instance.UseAbleLanguageList.Count;

            index += offset;
            if (index == maxIndex)
            {
                index = 0;
            }
            else if (index < 0)
            {
                index = maxIndex - 1;
            }
            result = CommonTextManager.Instance.UseAbleLanguageList[index];
        }
        while (!CommonTextManager.Instance.UseAbleLanguageList.Contains(result));
        language = result;
    }

    /// <summary>
    /// Walks VoiceLangs values as integers from 0 to the usable text-language count minus 1,
    /// wrapping at both ends, and keeps stepping until it reaches Jp or En.
    /// </summary>
    private void ChangeLanguage(ref AudioSystem.VoiceLangs language, int offset)
    {
        AudioSystem.VoiceLangs result;
        var index = (int)language;
        var maxIndex = CommonTextManager.Instance.UseAbleLanguageList.Count;
        do
        {
            index += offset;
            if (index >= maxIndex)
            {
                index = 0;
            }
            else if (index < 0)
            {
                index = maxIndex - 1;
            }

            result = (AudioSystem.VoiceLangs)index;
        } while (result != AudioSystem.VoiceLangs.Jp && result != AudioSystem.VoiceLangs.En);
        language = result;
    }

    /// <summary>
    /// Display name of a text language; any language not listed shows as Japanese.
    /// </summary>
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
                return "日本語";
        }
    }

    /// <summary>
    /// Any voice language other than Jp and En shows as Japanese.
    /// </summary>
    private string GetLanguageText(AudioSystem.VoiceLangs language)
    {
        switch (language)
        {
            case AudioSystem.VoiceLangs.Jp:
                return "日本語";
            case AudioSystem.VoiceLangs.En:
                return "English";
            default:
                return "日本語";
        }
    }

    /// <summary>
    /// Sets the pending type to Ohyama and lights the V12 button. SwitchLight has just disabled
    /// that button's Animator, so it is enabled again to play fl_ok. SetPanelParameter calls this
    /// with playSe false to seed the panel silently.
    /// </summary>
    public void V12MonokumaVoice(bool playSe = true)
    {
        if(playSe)
            AudioSystem.PlaySe("DRA_SE_004", false);
        MonokumaVoiceType = AudioSystem.MonokumaVoiceTypes.Ohyama;
        SwitchLight(monokumaVoiceBtnV12, monokumaVoiceBtnV3);
        var monokumaPlayable = monokumaVoiceBtnV12.GetComponent<UIPlayable>();
        monokumaPlayable.animator.enabled = true;
        monokumaPlayable.Play("fl_ok");

    }

    /// <summary>
    /// Sets the pending type to Tarako and lights the V3 button, with the same Animator handling as
    /// V12MonokumaVoice; InitProcess calls it silently after a reset.
    /// </summary>
    public void V3MonokumaVoice(bool playSe = true)
    {
        if (playSe)
            AudioSystem.PlaySe("DRA_SE_004", false);
        MonokumaVoiceType = AudioSystem.MonokumaVoiceTypes.Tarako;
        SwitchLight(monokumaVoiceBtnV3, monokumaVoiceBtnV12);
        var monokumaPlayable = monokumaVoiceBtnV3.GetComponent<UIPlayable>();
        monokumaPlayable.animator.enabled = true;
        monokumaPlayable.Play("fl_ok");

    }

    /// <summary>
    /// Both move-speed setters play the sound and fl_ok even when the choice does not change; the
    /// value is saved on apply.
    /// </summary>
    public void SetIkuseiMoveSpeedHigh()
    {
        AudioSystem.PlaySe("DRA_SE_004", false);
        IkuseiMoveSpeedType = IkuseiMoveSpeedTypeEnum.High;

        SwitchLight(ikuseiMoveSpeedHigh, ikuseiMoveSpeedNormal);
        var nextPlayable = ikuseiMoveSpeedHigh.GetComponent<UIPlayable>();
        nextPlayable.animator.enabled = true;
        nextPlayable.Play("fl_ok");
    }

    public void SetIkuseiMoveSpeedNormal()
    {
        AudioSystem.PlaySe("DRA_SE_004", false);
        IkuseiMoveSpeedType = IkuseiMoveSpeedTypeEnum.Normal;

        SwitchLight(ikuseiMoveSpeedNormal, ikuseiMoveSpeedHigh);
        var nextPlayable = ikuseiMoveSpeedNormal.GetComponent<UIPlayable>();
        nextPlayable.animator.enabled = true;
        nextPlayable.Play("fl_ok");
    }

    /// <summary>
    /// Cycles the visible resolution button backwards and relies on one button being active: with
    /// three entries and entry 0 showing, entry 2 becomes visible. The new value and the
    /// highest-resolution flag follow from whichever entry is now visible.
    /// </summary>
    public void OnChangeResolutionBtnClick()
    {
        AudioSystem.PlaySe("DRA_SE_004", false);
        var currentIndex = resolutionBtns.ToList().IndexOf(resolutionBtns.ToList().Find(i => i.btn.gameObject.activeSelf));

        var nextIndex = currentIndex - 1;

        if (nextIndex < 0)
        {
            nextIndex = resolutionBtns.Count() - 1;
        }

        for (var i = 0; i < resolutionBtns.Length; i++)
        {
            if (i != nextIndex)
            {
                resolutionBtns[i].btn.gameObject.SetActive(false);
            }
            else
            {
                resolutionBtns[i].btn.gameObject.SetActive(true);
            }
        }

        nowResolutionValue = resolutionBtns[nextIndex].resolutionValue;
        var newIsHeighesetResolution = resolutionBtns.Last().btn.gameObject.activeSelf;
        isHighestResolution_ = newIsHeighesetResolution;
    }

    /// <summary>
    /// Checks the stored "HighestResolution" flag, not isHighestResolution_. Otherwise it shows the
    /// entry matching nowResolutionValue among all but the last, and falls back to the last entry
    /// when none matches.
    /// </summary>
    private void RenderResolutionBtn()
    {
        if (MonoSingleton<DRAOptionDataManager>.Instance.GetInt("HighestResolution",0) == 1)
        {
            resolutionBtns.Last().btn.gameObject.SetActive(true);

            for (var i = 0; i < resolutionBtns.Length - 1; ++i)
            {
                resolutionBtns[i].btn.gameObject.SetActive(false);
            }
        }
        else
        {
            var hasFounded = false;
            resolutionBtns.Last().btn.gameObject.SetActive(false);
            for (var i = 0; i < resolutionBtns.Length - 1; i++)
            {
                if (nowResolutionValue == resolutionBtns[i].resolutionValue)
                {
                    resolutionBtns[i].btn.gameObject.SetActive(true);
                    hasFounded = true;
                }
                else
                {
                    resolutionBtns[i].btn.gameObject.SetActive(false);
                }
            }

            if (!hasFounded)
            {
                resolutionBtns.Last().btn.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Same backward cycle as the resolution buttons: with two entries and entry 0 showing, entry 1
    /// becomes visible and sets the pending frame rate.
    /// </summary>
    public void OnChangeFrameRateBtnClick()
    {
        AudioSystem.PlaySe("DRA_SE_004", false);
        var currentIndex = frameRateBtns.ToList().IndexOf(frameRateBtns.ToList().Find(i => i.btn.gameObject.activeSelf));

        var nextIndex = currentIndex - 1;

        if (nextIndex < 0)
        {
            nextIndex = frameRateBtns.Count() - 1;
        }

        for (var i = 0; i < frameRateBtns.Length; i++)
        {
            if (i != nextIndex)
            {
                frameRateBtns[i].btn.gameObject.SetActive(false);
            }
            else
            {
                frameRateBtns[i].btn.gameObject.SetActive(true);
            }
        }

        nowFrameRateValue = frameRateBtns[nextIndex].frameRateValue;
    }

    /// <summary>
    /// Shows the button matching nowFrameRateValue; if no entry matches, every button is hidden.
    /// </summary>
    private void RenderFrameBtn()
    {
        for (var i = 0; i < frameRateBtns.Length; i++)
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

    /// <summary>
    /// Called as rows gain focus; GamePadAdjustPanel reads the index on each stick step.
    /// </summary>
    public void FocusOnSetting(int index)
    {
        FocusIndex = index;
    }

    /// <summary>
    /// Starts the coroutine by name; the End methods only clear isLongPressing, which the
    /// coroutine's WaitUntil checks each frame.
    /// </summary>
    public void IncreaseLongPressStart(string target)
    {
        isLongPressing = true;
        StartCoroutine("IncreaseValue", target);
    }

    public void IncreaseLongPressEnd()
    {
        isLongPressing = false;
    }

    public void DecreaseLongPressStart(string target)
    {
        isLongPressing = true;
        StartCoroutine("DecreaseValue", target);
    }

    public void DecreaseLongPressEnd()
    {
        isLongPressing = false;
    }

    /// <summary>
    /// Repeats +1 steps while the press is held, capped at the steps left to level 8, so level 5
    /// allows 3. Each step waits until longPress reports "waitTime" ended, then sets the timer
    /// again with the curve value at the step count, so the curve sets each delay. A release before
    /// any repeat still gives a single step.
    /// </summary>
    private IEnumerator IncreaseValue(string target)
    {
        var execCount = 0;
        var IncreaseAmount = 8;

        switch (target)
        {
            case "BGM":
                IncreaseAmount -= BGMLv;
                break;
            case "SE":
                IncreaseAmount -= SELv;
                break;
            case "Voice":
                IncreaseAmount -= VoiceLv;
                break;
            case "TextSpeed":
                IncreaseAmount -= TextSpeedLv;
                break;
        }

        longPress.SetTimer("waitTime", Time.time, longPressTimeCurve.Evaluate(execCount));

        yield return new WaitUntil(() =>
        {
            if (longPress.IsEndTime("waitTime") && execCount < IncreaseAmount)
            {
                longPress.SetTimer("waitTime", Time.time, longPressTimeCurve.Evaluate(execCount));
                AdjustLvPanel(target, 1);
                execCount++;
            }
            return !isLongPressing;
        });

        if (execCount == 0)
        {
            AdjustLvPanel(target, 1);
        }

        yield return null;
    }

    /// <summary>
    /// Same as IncreaseValue but downward, capped at the steps to the floor: level 0 for volumes
    /// and 1 for TextSpeed, so TextSpeed 4 allows 3.
    /// </summary>
    private IEnumerator DecreaseValue(string target)
    {
        var execCount = 0;
        var decreaseAmount = 0;

        switch (target)
        {
            case "BGM":
                decreaseAmount = BGMLv;
                break;
            case "SE":
                decreaseAmount = SELv;
                break;
            case "Voice":
                decreaseAmount = VoiceLv;
                break;
            case "TextSpeed":
                decreaseAmount = TextSpeedLv == 1 ? 0 : TextSpeedLv - 1;
                break;
        }

        longPress.SetTimer("waitTime", Time.time, longPressTimeCurve.Evaluate(execCount));

        yield return new WaitUntil(() =>
        {
            if (longPress.IsEndTime("waitTime") && execCount < decreaseAmount)
            {
                longPress.SetTimer("waitTime", Time.time, longPressTimeCurve.Evaluate(execCount));
                AdjustLvPanel(target, -1);
                execCount++;
            }
            return !isLongPressing;
        });

        if (execCount == 0)
        {
            AdjustLvPanel(target, -1);
        }

        yield return null;
    }
    #endregion
}
