/*
 * Process-wide static settings: service endpoints, language and region, build details, debug and
 * trial switches, and platform checks, plus helpers that apply frame rate and resolution. Most
 * fields are plain mutable statics that other code reads. The computed properties work out the
 * platform kind from CurrentPlatformCache or the debug override, and the system-language key from
 * Region and Application.systemLanguage. SettingDefaultResolution reads the saved option values
 * and passes a height to SettingResolution. SettingResolution does nothing outside touch mode and
 * applies the change after a one-second delay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameSetting
{
    public static string CfsUrl = "https://download.example/";
    public static string HostListUrl = "http://203.0.113.10:7000/host_list_drs3.txt";
    public static string CfsTag = "";
    public static bool EmulateResourceCacheDelay = false;
    public static float FadeSpeed = 1f;
    public static bool SkipLogo = true;
    /// <summary>
    /// Selects the hardcoded message branch in DownloadDialog; any language other than Ja, Us or
    /// ZhTw leaves those messages empty.
    /// </summary>
    public static Master.LangType TextLang = Master.LangType.Ja;
    public static Master.LangType Lang = Master.LangType.Ja;
    public static Master.LangType VoiceLang = Master.LangType.Ja;
    public static bool DebugMenuEnabled = true;
    public static bool DebugSpeedUpEnabled = false;
    public static string BuildVersion = "0.9.9";
    public static string BuildType = "Editor";
    public static int BuildNumber = 0;
    public static string CommitId = "";
    public static bool TouchEnabled = true;
    public static int DebugAutoLoadNo = 0;
    public static int DebugAutoSelectMenuNo = 0;
    public static bool HidePadUi = true;
    public static bool DebugStartEnabled = false;
    public static int DebugStartChapter = 0;
    public static int DebugStartScene = 0;
    public static int DebugStartSubscene = 0;
    public static bool TrialTimeOut = false;
    public static bool TrialDead = false;
    public static bool TrialClear = false;
    public static bool TrialClearOnce = false;
    /// <summary>
    /// リザルト表示時の無敵フラグ
    /// </summary>
    public static bool TrialImmortal = false;
    /// <summary>
    /// 探偵パートの難易度指定用フラグ
    /// -1 で DebugMenu経由かゲーム本編優先
    /// 0-4 で難易度設定(-1の場合は専用を探索)
    /// 5 でスキップ
    /// </summary>
    public static int TrialInferenceDifficulty = -1;
    /// <summary>
    /// 捜索パート(i.action)の難易度指定用フラグ
    /// -1 で DebugMenu経由かゲーム本編優先
    /// 0 で Normal
    /// 1 で Easy
    /// 2 で Hard
    /// </summary>
    public static int TrialIActionDifficulty = -1;
    public static bool UseNativeDataFromLocal = true;
    public static bool UseNativeDataFromLite = false;
    public static Msg.Progress.Types.ePROGRESS BootUrlProgress;
    public static bool SaveDataAllOpen;
    public static bool ILoggerEnabled;
    public static bool ITouchableEnabled;
    public static bool DrNativeEnabled = false;
    public static bool EnableDownload = false;
    public static bool UseOgataSong = false;
    //ROMタイプの切り替え表記 0 : 通常 1:DemoROM 2:トライアルROM
    public static int RomType = 0;
    
    /// <summary>
    /// ゲームリージョン
    /// </summary>
    public static Master.Region Region = Master.Region.Asia;

    // イベントの出現チェックを無視する
    // 実行時にDebugMenuでも設定可能
    // シナリオ進行的にバグが発生する可能性があるので、外には出さないでください
    public static bool DebugAlwaysHappenSrEvent = false;

    public static bool UseDebugPlatform = false;
    public static RuntimePlatform DebugPlatform = RuntimePlatform.Android;

    /// <summary>
    /// Maps Region and the system language to a key. Asia gives ZH for any Chinese variant and JP
    /// otherwise. NorthAmerica and Europe give JP for Japanese and US otherwise. Global checks
    /// Chinese first, then Japanese, and falls back to US. Any other region gives JP. For example,
    /// Global with English gives US.
    /// </summary>
    public static LanguageKey PlatformSystemLanguageKey
    {
        get
        {
            var _language = string.Empty;

            // These lines only write to the log; the SystemLanguageGetter values are not used in
            // the result.
            Debug.Log(string.Format("Check Platform System Language Key : {0}", Application.systemLanguage));
            Debug.Log("System Language Getter Get Language : "  + SystemLanguageGetter.GetSystemLanguage());
            Debug.Log("System Language Getter Get Culture Info : " + SystemLanguageGetter.GetCultureInfo());

            var isRegionAsia = (
                Application.systemLanguage == SystemLanguage.ChineseSimplified ||
                Application.systemLanguage == SystemLanguage.ChineseTraditional ||
                Application.systemLanguage == SystemLanguage.Chinese
            );

            switch (GameSetting.Region)
            {
                case Master.Region.Asia:
                    if (isRegionAsia || _language == "zh-Hant" || _language == "zh-Hans")
                    {
                        return LanguageKey.ZH;
                    }
                    else
                    {
                        return LanguageKey.JP;
                    }
                case Master.Region.NorthAmerica:
                case Master.Region.Europe:
                    if(Application.systemLanguage == SystemLanguage.Japanese || _language == "ja")
                    {
                        return LanguageKey.JP;
                    }
                    else
                    {
                        return LanguageKey.US;
                    }
                case Master.Region.Global:
                    if (isRegionAsia || _language == "zh-Hant" || _language == "zh-Hans")
                    {
                        return LanguageKey.ZH;
                    }
                    else if(Application.systemLanguage == SystemLanguage.Japanese || _language == "ja")
                    {
                        return LanguageKey.JP;
                    }
                    else
                    {
                        return LanguageKey.US;
                    }

                default:
                    return LanguageKey.JP;
            }
        }
    }

    /// <summary>
    /// Defaults to Android, so IsMobilePlatform is true and IsConsolePlatform is false until
    /// something assigns it.
    /// </summary>
    public static RuntimePlatform CurrentPlatformCache = RuntimePlatform.Android;
    public static bool IsConsolePlatform
    {
        // Anything other than Android or iPhone counts as a console, including desktop players and
        // the editor.
        get { return CurrentPlatformCache != RuntimePlatform.Android && CurrentPlatformCache != RuntimePlatform.IPhonePlayer; }
    }
    public static bool IsMobilePlatform
    {
        get { return CurrentPlatformCache == RuntimePlatform.Android || CurrentPlatformCache == RuntimePlatform.IPhonePlayer; }
    }
    public static bool IsTouchMode
    {
        get
        {
            // UseDebugPlatform overrides only the touch-mode decision; IsMobilePlatform and
            // IsConsolePlatform still read CurrentPlatformCache.
            if (GameSetting.UseDebugPlatform)
            {
                return DebugPlatform == RuntimePlatform.Android || DebugPlatform == RuntimePlatform.IPhonePlayer;
            }
            else
            {
                return IsMobilePlatform;
            }
        }
    }
    public static bool Is43Ratio
    {
        // Example: 1024x768 gives 1.333, which matches 4:3 and is true; 1920x1080 gives 1.778,
        // which is off by 0.44 and is false. The tolerance is 0.1.
        get => Mathf.Abs((float)(4.0 / 3.0) - ((float)Screen.width / Screen.height)) < 0.1f;
    }
    /// <summary>
    /// Evaluated once, at static initialization, from the actual runtime platform.
    /// </summary>
    public static bool IsUsingHover =
           Application.platform == RuntimePlatform.WindowsEditor
        || Application.platform == RuntimePlatform.WindowsPlayer;

    // 変更可能な解像度リスト
    public static List<int> SupportResolution = new List<int> { 360, 540, 720, 1080 };
    /// <summary>
    /// フレームレート設定
    /// </summary>
    public static void SettingFrameRate(int value)
    {
        //iOSとAndroid以外はフレーム固定
        if (!GameSetting.IsTouchMode)
        {
            return;
        }

        // The value goes to targetFrameRate as it is, with no clamping.
        var target = value;

        Application.targetFrameRate = target;
        Debug.Log(string.Format("{0}FPS に設定しました", target));
    }

    public static void SettingDefaultResolution()
    {
        Debug.Log("Setting Default Resolution");

        // If a saved Resolution exists, the native height is used when HighestResolution is 1, and
        // the saved height otherwise. If no Resolution is saved, the native height is forced and
        // HighestResolution is set to 1, unless that key is already stored.
        if (MonoSingleton<DRAOptionDataManager>.Instance.HasKey("Resolution"))
        {
            if(MonoSingleton<DRAOptionDataManager>.Instance.GetInt("HighestResolution", 0) == 1)
            {
                SettingResolution(CamScaler.DefaultScreenInfo.OriginalHeight);
            }
            else
            {
                SettingResolution(MonoSingleton<DRAOptionDataManager>.Instance.GetInt("Resolution", 0));
            }
            
        }
        else
        {
            //強制的に最上限に設定する
            SettingResolution(CamScaler.DefaultScreenInfo.OriginalHeight);

            if (!MonoSingleton<DRAOptionDataManager>.Instance.HasKey("HighestResolution"))
            {
                MonoSingleton<DRAOptionDataManager>.Instance.SetInt("HighestResolution", 1, true);
            }
        }
    }


    /// <summary>
    /// 解像度設定
    /// 高さと比率から横を計算して変更している
    /// </summary>
    public static void SettingResolution(int value)
    {
        //iOSとAndroid以外は解像度固定
        if (!GameSetting.IsTouchMode)
        {
            return;
        }

        DebugMenu.PutTMPLog(string.Format("解像度変更 ori:{0} target:{1}", CamScaler.CurrentScreenInfo.OriginalHeight, value));
        // The resolution change runs one second later, using the captured value.
        RSG.PromiseEx.Delay(1f).Done(() =>
        {
            var target = value;
            var ori = CamScaler.DefaultScreenInfo;
            var height = target;
            // A value of -1 asks for the device's original height.
            if (target == -1)
            {
                height = ori.OriginalHeight;
            }
            // 元の高さより大きい解像度はNG
            if (height > ori.OriginalHeight)
            {
                DebugMenu.PutTMPLog(string.Format("元の解像度{0}より高い {1}p は設定できません", ori.OriginalHeight, height));
                Debug.LogError(string.Format("元の解像度より高い {0}p は設定できません", height));
                return;
            }
            // Width keeps the original aspect ratio. Example: for an original of 1920x1080 and a
            // target of 720, the ratio is 1.7778 and the width is 1280.
            var ratio = (float)ori.OriginalWidth / (float)ori.OriginalHeight;
            var width = ((int)(height * ratio));

            // The Windows player keeps its current full-screen mode; every other platform switches
            // to exclusive full screen.
            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                Screen.SetResolution(width, height, Screen.fullScreenMode);
                DebugMenu.PutTMPLog(string.Format("Screen.fullScreenMode で解像度を {0}x{1} に設定しました", height, width));
            }
            else
            {
                Screen.SetResolution(width, height, FullScreenMode.ExclusiveFullScreen);
                DebugMenu.PutTMPLog(string.Format("0で解像度を {0}x{1} に設定しました", height, width));
            }
        });
    }

    public static bool IsAlphaVersion = false;

    public static bool UseEncodeSaveData = true;
    public static bool UseEffectAbFile = true;
    public static bool UseSceneAssetbundle = false;

    public static bool IsOnUseSceneAssetbundle = false;
}
