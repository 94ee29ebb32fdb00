/*
 * Plays game audio as a scene singleton with two music sources (main and ambient), a pool of
 * sound-effect sources and a stored voice volume. Static entry points first map each requested
 * name through a rename table taken from master data. They then either load the clip
 * asynchronously from an asset bundle whose path is built from the name, or find it in inspector
 * lists. Music play and pause are requested by flags that Update applies each frame, holding back
 * Play while a bundle load is running; a per-source latest-request map discards clips from loads
 * that were overtaken. Start builds the effect pool, then waits for the option data manager before
 * applying saved volumes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;

public class AudioSystem : MonoSingleton<AudioSystem>
{
    public enum MonokumaVoiceTypes
    {
        Tarako, Ohyama
    }

    /// <summary>
    /// Read by other code only; this class just writes it, in Start and in LoadOptionData from the
    /// saved "MonokumaVoiceType" option.
    /// </summary>
    public static MonokumaVoiceTypes MonokumaVoiceType;

    public enum VoiceLangs
    {
        Jp, En
    }
    /// <summary>
    /// Set by InitVoiceLang from the saved option and by ResetDefaultVoiceLang; static, so every
    /// reader sees the same language.
    /// </summary>
    public static VoiceLangs VoiceLang;

    [Header("V3 デフォルト値（Max値）")]
    public float defaultV3_BGMVolume = 0.25f;
    public float defaultV3_SEVolume = 0.416f;
    public float defaultV3_VoiceVolume = 1.2f;

    /// <summary>
    /// Static switch for all loading: true loads clips from asset bundles asynchronously, false
    /// looks them up by name in BgmList and SeList at once.
    /// </summary>
    public static bool UseAssetboundleFile = true;

    /// <summary>
    /// MuteBGM also freezes Update's play/pause handling and blocks the BGM volume setters; MuteSE
    /// makes the SE entry points return early.
    /// </summary>
    public bool MuteBGM = false;
    public bool MuteSE = false;

    [Header("Dra通常Volume * V3 デフォルト値")]
    public float mainBGMVolume;
    public float mainAroundBGMVolume;
    public float mainSEVolume;
    public float VoiceVolume;

    public AudioSource Bgm;
    public AudioSource aroundBgm;     //ホテル内で流れるBGM

    public AudioSource Voice;

    public AudioMixer SeMixer;

    /// <summary>
    /// Pool of effect sources; Start replaces whatever the inspector assigned with sources built
    /// from SeList plus blank spares.
    /// </summary>
    public AudioSource[] GameSe;
    public AudioSource[] AnimaSe;

    public AudioClip[] BgmList;
    public AudioClip[] SeList;

    /// <summary>
    /// When set, DoSe plays effects at a pitch that follows Time.timeScale or
    /// specialTimeScaleValue.
    /// </summary>
    bool playSeByTimeScale = false;
    /// <summary>
    /// -99 is the "not set" marker for both tmpPitch and specialTimeScaleValue.
    /// </summary>
    float tmpPitch = -99f;
    float specialTimeScaleValue = -99f;
    bool isPaused_ = false;
    /// <summary>
    /// Requests that Update turns into Play or Pause on Bgm and aroundBgm each frame.
    /// </summary>
    bool needPlay_ = false;
    bool needPlayAroundBgm_ = false;

    /// <summary>
    /// One shared flag for every bundle load; whichever load finishes clears it, and
    /// CheckIsNeedPlayBgm holds back Play while it is set.
    /// </summary>
    public static bool IsLoadingBgmAssetBound { get; private set; } = false;

    /// <summary>
    /// Preloaded clips by resolved file name; a null value means a load was started but has not
    /// delivered a clip yet.
    /// </summary>
    public Dictionary<string, AudioClip> tmpAsssetBundleAudioClipCache = new Dictionary<string, AudioClip>();

    // 各BGMソースに最後に要求されたクリップ名
    static Dictionary<AudioSource, string> latestBgmRequest = new Dictionary<AudioSource, string>();

    //初期設定の音声レベルを記録する
    float defaultBgmVolume;
    /// <summary>
    /// Captured in Start before LoadOptionData replaces the main values, so ResetVolumeToDefault
    /// can go back to the inspector levels.
    /// </summary>
    float defaultAroundBgmVolume;
    float defaultSEVolume;
    float defaultVoiceVolume;

    /// <summary>
    /// Filled by SetDefaultVoiceLang; until then it holds Jp, the enum's default value.
    /// </summary>
    VoiceLangs defaultVoiceLanguage;

    /// <summary>
    /// Requested name to file name, filled by InitAudioFileNameDictionary; a mapped value of "-"
    /// makes the play and preload methods do nothing.
    /// </summary>
    Dictionary<string, string> renamedFileNameDic = new Dictionary<string, string>();

    /// <summary>
    /// The order matters: default levels are read before the coroutine overwrites them, and the
    /// pool must exist before any DoSe call.
    /// </summary>
    void Start()
    {
        if (Bgm != null)
        {
            defaultBgmVolume = mainBGMVolume;
        }
        if (aroundBgm != null)
        {
            defaultAroundBgmVolume = mainAroundBGMVolume;
        }
        defaultSEVolume = mainSEVolume;

        CreateSEAudioSources();
        // With 5, a pool of 5 or fewer sources gets 5 blank ones added (e.g. 3 becomes 8); 6 or
        // more is left as is.
        CheckGameSeSourceMinLength(5);

        MonokumaVoiceType = MonokumaVoiceTypes.Tarako;
        defaultVoiceVolume = VoiceVolume;

        StartCoroutine(LoadOptionData());
    }

    /// <summary>
    /// Falls back to defaultVoiceLanguage when no option is stored, so SetDefaultVoiceLang, which
    /// ends by calling this, should run first.
    /// </summary>
    public void InitVoiceLang()
    {
        //サウンド言語を初期化する
        Debug.Log("******************** init voice ********************");
        VoiceLang = (VoiceLangs)MonoSingleton<DRAOptionDataManager>.Instance.GetInt("VoiceLang", (int)defaultVoiceLanguage);
    }

    /// <summary>
    /// Picks a language from the region and the system language, then keeps only a voice choice: US
    /// gives English voice, JP and ZH both give Japanese. Example: region Global with a French
    /// system language falls through to US, so the default voice is En. Regions not listed keep JP.
    /// </summary>
    public void SetDefaultVoiceLang()
    {
        //デフォルトの言語設定を読み込む（初回設定かoptionsに設定値ない）
        LanguageKey languageKey = LanguageKey.JP;
        // Stays empty here, so only Application.systemLanguage decides the branches below.
        string userId = string.Empty;

        switch (GameSetting.Region)
        {
            case Master.Region.Asia:
                if (Application.systemLanguage == SystemLanguage.Chinese ||
                    userId == "zh-Hant" || userId == "zh-Hans")
                {
                    languageKey = LanguageKey.ZH;
                }
                else
                {
                    languageKey = LanguageKey.JP;
                }
                break;
            case Master.Region.NorthAmerica:
            case Master.Region.Europe:
                if (Application.systemLanguage == SystemLanguage.Japanese ||
                   userId == "ja")
                {
                    languageKey = LanguageKey.JP;
                }
                else
                {
                    languageKey = LanguageKey.US;
                }
                break;
            case Master.Region.Global:
                if (Application.systemLanguage == SystemLanguage.Chinese ||
                    userId == "zh-Hant" || userId == "zh-Hans")
                {
                    languageKey = LanguageKey.ZH;
                }
                else
                {
                    if (Application.systemLanguage == SystemLanguage.Japanese ||
                       userId == "ja")
                    {
                        languageKey = LanguageKey.JP;
                    }
                    else
                    {
                        languageKey = LanguageKey.US;
                    }
                }
                break;
        }

        Debug.Log("******************** set default voice ********************");
        if (languageKey == LanguageKey.US)
        {
            //voiceだけ特別対応
            defaultVoiceLanguage = VoiceLangs.En;
        }
        else
        {
            defaultVoiceLanguage = VoiceLangs.Jp;
        }

        InitVoiceLang();
    }

    /// <summary>
    /// Each master row keyed above 0 with both columns filled maps column 0 to column 1;
    /// Dictionary.Add throws on a repeated column-0 name, including when this runs twice.
    /// </summary>
    public void InitAudioFileNameDictionary()
    {
        Dictionary<int, List<string>> audioFileNameDataArr = DataManager.Instance.GetDataByKey(MasterSubDataKeys.AudioRenamer);
        foreach (int key in audioFileNameDataArr.Keys)
        {
            if (key != 0 && audioFileNameDataArr[key][0] != "" && audioFileNameDataArr[key][1] != "")
            {
                renamedFileNameDic.Add(audioFileNameDataArr[key][0], audioFileNameDataArr[key][1]);
            }
        }
    }

    /// <summary>
    /// Waits for the option manager so saved values are read only once they exist; the
    /// inspector-derived defaults serve as fallbacks.
    /// </summary>
    IEnumerator LoadOptionData()
    {
        yield return new WaitUntil(() => MonoSingleton<DRAOptionDataManager>.Instance.IsInitFinished);

        //option設定からdefaultパラメータを取得する
        mainAroundBGMVolume = mainBGMVolume = MonoSingleton<DRAOptionDataManager>.Instance.GetFloat("mainBGMVolume", defaultBgmVolume);
        ChangeBgmVolume(mainBGMVolume);
        ChangeAroundBgmVolume(mainAroundBGMVolume);
        mainSEVolume = MonoSingleton<DRAOptionDataManager>.Instance.GetFloat("mainSEVolume", defaultSEVolume);

        //Voice系
        VoiceVolume = MonoSingleton<DRAOptionDataManager>.Instance.GetFloat("VoiceVolume", defaultVoiceVolume);

        // コロシアイ中の予告
        MonokumaVoiceType = (MonokumaVoiceTypes)MonoSingleton<DRAOptionDataManager>.Instance.GetInt("MonokumaVoiceType", (int)MonokumaVoiceTypes.Tarako);
    }

    /// <summary>
    /// Creates one source per SeList clip with the clip preassigned; since they are idle, DoSe can
    /// take them as free slots and swap their clip. Requires SeMixer to have a group matching
    /// "Master".
    /// </summary>
    void CreateSEAudioSources()
    {
        var parentObj = new GameObject("SEAudioSources");
        parentObj.transform.SetParent(transform);

        var audioSourcesList = new List<AudioSource>();

        for (int i = 0; i < SeList.Length; ++i)
        {
            var newObj = new GameObject(SeList[i].name);
            newObj.transform.SetParent(parentObj.transform);
            AudioSource newAudioSource = newObj.AddComponent<AudioSource>();
            newAudioSource.outputAudioMixerGroup = SeMixer.FindMatchingGroups("Master")[0];

            newAudioSource.playOnAwake = false;
            newAudioSource.clip = SeList[i];
            audioSourcesList.Add(newAudioSource);
        }

        GameSe = audioSourcesList.ToArray();
    }

    void CheckGameSeSourceMinLength(int minLength)
    {
        if (GameSe.Length > minLength)
        {
            return;
        }

        // A second parent object with the same name is created when spares are needed.
        var parentObj = new GameObject("SEAudioSources");
        parentObj.transform.SetParent(transform);

        var audioSourcesList = new List<AudioSource>();

        for (int i = 0; i < minLength; ++i)
        {
            var newObj = new GameObject(string.Format("SEAudioSource:{0}", i));
            newObj.transform.SetParent(parentObj.transform);
            AudioSource newAudioSource = newObj.AddComponent<AudioSource>();
            newAudioSource.outputAudioMixerGroup = SeMixer.FindMatchingGroups("Master")[0];

            newAudioSource.playOnAwake = false;
            audioSourcesList.Add(newAudioSource);
        }

        GameSe = GameSe.Concat(audioSourcesList.ToArray()).ToArray();
    }

    /// <summary>
    /// Clears the play request first, so Update pauses the old track; PlayBgm then sets it again
    /// and Update starts the new clip once it is assigned and no bundle is loading.
    /// </summary>
    public static void SwitchBgm(string name, bool autoPlay = true)
    {
        if (name.Length == 0)
        {
            return;
        }
        PauseBgm();
        SetBgm(name);
        if (autoPlay)
        {
            PlayBgm(); // 再生
        }
    }

    /// <summary>
    /// Records the request before loading so an older load finishing later is discarded. If the
    /// source already holds a clip of that name nothing is reloaded and the volume is left as is.
    /// </summary>
    public static void SetBgm(string name, bool useAbsolutePath = false)
    {
        
        if (name.Length == 0)
        {
            return;
        }

        if (MonoSingleton<AudioSystem>.Instance.renamedFileNameDic.ContainsKey(name))
        {
            name = MonoSingleton<AudioSystem>.Instance.renamedFileNameDic[name];
        }

        if (name == "-")
        {
            return;
        }
        // With useAbsolutePath this stores the full path, but DoPlayBgmFromAbFile overwrites it
        // with the last path segment before loading, which is what the callback compares with.
        latestBgmRequest[MonoSingleton<AudioSystem>.Instance.Bgm] = name;

        if (MonoSingleton<AudioSystem>.Instance.Bgm.clip == null || !MonoSingleton<AudioSystem>.Instance.Bgm.clip.name.Equals(name))
        {
            if (UseAssetboundleFile)
            {
                MonoSingleton<AudioSystem>.Instance.Bgm.volume = MonoSingleton<AudioSystem>.Instance.mainBGMVolume * MonoSingleton<AudioSystem>.Instance.defaultV3_BGMVolume;
                DoPlayBgmFromAbFile(MonoSingleton<AudioSystem>.Instance.Bgm, name, useAbsolutePath);
            }
            else
            {
                // Every matching entry is assigned in turn, so with duplicate names the last one
                // wins.
                for (int i = 0; i < MonoSingleton<AudioSystem>.Instance.BgmList.Length; ++i)
                {
                    // 名前の照合
                    if (MonoSingleton<AudioSystem>.Instance.BgmList[i].name.Equals(name))
                    {
                        MonoSingleton<AudioSystem>.Instance.Bgm.volume = MonoSingleton<AudioSystem>.Instance.mainBGMVolume * MonoSingleton<AudioSystem>.Instance.defaultV3_BGMVolume;
                        MonoSingleton<AudioSystem>.Instance.Bgm.clip = MonoSingleton<AudioSystem>.Instance.BgmList[i];
                    }
                }
            }
        }
    }

    public static void SwitchAroundBgm(string name, bool autoPlay = true, bool useAbsolutePath = false)
    {
        
        if (name.Length == 0)
        {
            return;
        }
        PauseAroundBgm();
        SetAroundBgm(name, useAbsolutePath);
        if (autoPlay)
        {
            PlayAroundBgm(); // 再生
        }
    }

    /// <summary>
    /// Compares after renaming, as SetAroundBgm does, so a caller can ask with the unmapped name;
    /// "-" and empty names give false.
    /// </summary>
    public static bool CheckAroundBgmIs(string name)
    {
        if (name.Length == 0)
        {
            return false;
        }

        if (MonoSingleton<AudioSystem>.Instance.renamedFileNameDic.ContainsKey(name))
        {
            name = MonoSingleton<AudioSystem>.Instance.renamedFileNameDic[name];
        }

        if (name == "-")
        {
            return false;
        }

        return MonoSingleton<AudioSystem>.Instance.aroundBgm.clip != null && MonoSingleton<AudioSystem>.Instance.aroundBgm.clip.name.Equals(name);
    }

    /// <summary>
    /// Same flow as SetBgm but for aroundBgm, which is volume-scaled from mainAroundBGMVolume.
    /// </summary>
    public static void SetAroundBgm(string name, bool useAbsolutePath = false)
    {
        if (name.Length == 0)
        {
            return;
        }

        if (MonoSingleton<AudioSystem>.Instance.renamedFileNameDic.ContainsKey(name))
        {
            name = MonoSingleton<AudioSystem>.Instance.renamedFileNameDic[name];
        }

        if (name == "-")
        {
            return;
        }
        latestBgmRequest[MonoSingleton<AudioSystem>.Instance.aroundBgm] = name;

        if (MonoSingleton<AudioSystem>.Instance.aroundBgm.clip == null || !MonoSingleton<AudioSystem>.Instance.aroundBgm.clip.name.Equals(name))
        {
            if (UseAssetboundleFile)
            {
                MonoSingleton<AudioSystem>.Instance.aroundBgm.volume = MonoSingleton<AudioSystem>.Instance.mainAroundBGMVolume * MonoSingleton<AudioSystem>.Instance.defaultV3_BGMVolume;
                DoPlayBgmFromAbFile(MonoSingleton<AudioSystem>.Instance.aroundBgm, name, useAbsolutePath);
            }
            else
            {
                for (int i = 0; i < MonoSingleton<AudioSystem>.Instance.BgmList.Length; ++i)
                {
                    // 名前の照合
                    if (MonoSingleton<AudioSystem>.Instance.BgmList[i].name.Equals(name))
                    {
                        MonoSingleton<AudioSystem>.Instance.aroundBgm.volume = MonoSingleton<AudioSystem>.Instance.mainAroundBGMVolume * MonoSingleton<AudioSystem>.Instance.defaultV3_BGMVolume;
                        MonoSingleton<AudioSystem>.Instance.aroundBgm.clip = MonoSingleton<AudioSystem>.Instance.BgmList[i];
                    }
                }
            }
        }

        // These four names get the effect volume instead of music volume, e.g. mainSEVolume 1
        // gives 0.416; this runs even when the clip was already loaded.
        if (name == "DRA_SE_020" || name == "DRA_SE_022" || name == "DRA_SE_023" || name == "DRA_SE_035_2")
        {
            MonoSingleton<AudioSystem>.Instance.aroundBgm.volume = MonoSingleton<AudioSystem>.Instance.mainSEVolume * MonoSingleton<AudioSystem>.Instance.defaultV3_SEVolume;
        }
    }

    /// <summary>
    /// Only updates the source, not mainBGMVolume, and does nothing while MuteBGM is set.
    /// </summary>
    public static void ChangeBgmVolume(float newVolume)
    {
        if (MonoSingleton<AudioSystem>.Instance.Bgm != null && !MonoSingleton<AudioSystem>.Instance.MuteBGM)
        {
            MonoSingleton<AudioSystem>.Instance.Bgm.volume = newVolume * MonoSingleton<AudioSystem>.Instance.defaultV3_BGMVolume;
        }
    }

    public static void ChangeAroundBgmVolume(float newVolume)
    {
        if (MonoSingleton<AudioSystem>.Instance.aroundBgm != null && !MonoSingleton<AudioSystem>.Instance.MuteBGM)
        {
            MonoSingleton<AudioSystem>.Instance.aroundBgm.volume = newVolume * MonoSingleton<AudioSystem>.Instance.defaultV3_BGMVolume;
        }
    }

    /// <summary>
    /// Restores the inspector levels captured in Start. BGM resets are skipped while MuteBGM is
    /// set; effect and voice resets while MuteSE is set. Effect volume reaches sources on their
    /// next DoSe.
    /// </summary>
    public static void ResetVolumeToDefault()
    {
        //デフォルトのVolumeに戻す
        if (MonoSingleton<AudioSystem>.Instance.Bgm != null && !MonoSingleton<AudioSystem>.Instance.MuteBGM)
        {
            MonoSingleton<AudioSystem>.Instance.mainBGMVolume = MonoSingleton<AudioSystem>.Instance.defaultBgmVolume;
            MonoSingleton<AudioSystem>.Instance.Bgm.volume = MonoSingleton<AudioSystem>.Instance.defaultBgmVolume * MonoSingleton<AudioSystem>.Instance.defaultV3_BGMVolume;
        }

        if (MonoSingleton<AudioSystem>.Instance.aroundBgm != null && !MonoSingleton<AudioSystem>.Instance.MuteBGM)
        {
            MonoSingleton<AudioSystem>.Instance.mainAroundBGMVolume = MonoSingleton<AudioSystem>.Instance.defaultAroundBgmVolume;
            MonoSingleton<AudioSystem>.Instance.aroundBgm.volume = MonoSingleton<AudioSystem>.Instance.defaultAroundBgmVolume * MonoSingleton<AudioSystem>.Instance.defaultV3_BGMVolume;
        }

        if (!MonoSingleton<AudioSystem>.Instance.MuteSE)
        {
            MonoSingleton<AudioSystem>.Instance.mainSEVolume = MonoSingleton<AudioSystem>.Instance.defaultSEVolume;
            MonoSingleton<AudioSystem>.Instance.VoiceVolume = MonoSingleton<AudioSystem>.Instance.defaultVoiceVolume;
        }
    }

    public static void ResetDefaultVoiceLang()
    {
        //デフォルトの言語設定に戻す
        VoiceLang = MonoSingleton<AudioSystem>.Instance.defaultVoiceLanguage;
    }

    public static void playSeAudoClip(AudioClip clip)
    {
    }
    /// <summary>
    /// forcePlaySe bypasses MuteSE. Names missing from the rename table are still played, but if
    /// they also lack "dra_" (any case) an error is logged first.
    /// </summary>
    public static void PlaySe(string name, bool forcePlaySe = false)
    {
        if (MonoSingleton<AudioSystem>.Instance.MuteSE && !forcePlaySe)
        {
            return;
        }

        if (name.Length == 0)
        {
            return;
        }

        if (MonoSingleton<AudioSystem>.Instance.renamedFileNameDic.ContainsKey(name))
        {
            name = MonoSingleton<AudioSystem>.Instance.renamedFileNameDic[name];
        }
        else if (!name.ToLower().Contains("dra_"))
        {
            //辞書にない場合も警告
            Debug.LogError("再生出来ないかもしれません　SE =>　" + name);
        }

        if (name == "-")
        {
            return;
        }

        DoPlaySe(ref MonoSingleton<AudioSystem>.Instance.GameSe, name);
    }

    /// <summary>
    /// Bypasses the rename table and the bundle load, going straight to the pool at full control
    /// volume.
    /// </summary>
    public static void PlaySe(AudioClip audioClip)
    {
        if (MonoSingleton<AudioSystem>.Instance.MuteSE)
        {
            return;
        }

        if (audioClip == null)
        {
            return;
        }

        DoSe(audioClip, 1);
    }

    /// <summary>
    /// name　再生するSE名
    /// delay  delay秒数後再生する
    /// </summary>
    public void PlaySeDelay(string name, float delay)
    {
        if (MuteSE)
        {
            return;
        }

        // MuteSE is checked only now; the sound still plays after the delay even if muted
        // meanwhile.
        StartCoroutine(DelayPlaySe(name, delay));
    }

    /// <summary>
    /// Uses the name as given, without the rename table.
    /// </summary>
    IEnumerator DelayPlaySe(string name, float delay)
    {
        yield return new WaitForSeconds(delay);
        DoPlaySe(ref MonoSingleton<AudioSystem>.Instance.GameSe, name);
    }

    /// <summary>
    /// Only warms the bundle cache and does not assign any clip, but it still sets the shared
    /// loading flag, so BGM playback waits until this load completes.
    /// </summary>
    public static void PreloadBgmFromAbFile(string name, bool useAbsolutePath = false)
    {
        //assetbundle名とクリップ名が違うことを配慮する必要がある（先に調査しておくこと）
        string assetBundleName = NormalAssetbundlePathConvert(name);

        if (useAbsolutePath)
        {
            assetBundleName = name;
            name = name.Split('/').Last();
        }

        IsLoadingBgmAssetBound = true;

        DebugMenu.PutTMPLog("Load asset bundle name : " + assetBundleName);

        ResourceCache.LoadBundle(assetBundleName)
        .Then(ab => {
            
            DebugMenu.PutTMPLog(assetBundleName + " loaded");

            IsLoadingBgmAssetBound = false;
        });
    }

    /// <summary>
    /// Loads the bundle named by the path rule, or the raw path when useAbsolutePath is set with
    /// the last segment used as asset name. The clip is assigned only if it loaded and no newer
    /// request for this source has been recorded. The clip is renamed to the requested name so
    /// SetBgm's name check later matches.
    /// </summary>
    static void DoPlayBgmFromAbFile(AudioSource audioSource, string name, bool useAbsolutePath = false)
    {
        //assetbundle名とクリップ名が違うことを配慮する必要がある（先に調査しておくこと）
        string assetBundleName = NormalAssetbundlePathConvert(name);

        if (useAbsolutePath)
        {
            assetBundleName = name;
            name = name.Split('/').Last();
        }

        DebugMenu.PutTMPLog("Load asset bundle name : " + assetBundleName);
        IsLoadingBgmAssetBound = true;
        latestBgmRequest[audioSource] = name;

        ResourceCache.LoadBundle(assetBundleName)
        .Then(ab => {

            DebugMenu.PutTMPLog(assetBundleName + " loaded");

            AudioClip ac = ab.LoadAsset<AudioClip>(name);
            string latestName;
            // Example: SetBgm("A") then SetBgm("B") before A arrives; A's callback finds latest
            // "B" and drops its clip, while B's callback assigns B.
            if (ac != null && (!latestBgmRequest.TryGetValue(audioSource, out latestName) || latestName == name))
            {
                ac.name = name;
                audioSource.clip = ac;
            }
            IsLoadingBgmAssetBound = false;
        });
    }

    /// <summary>
    /// Loads the effect bundle on every call and plays the clip through DoSe once it arrives, so
    /// playback starts asynchronously.
    /// </summary>
    static void DoPlaySeFromAbFile(string name)
    {
        ResourceCache.LoadBundle(NormalAssetbundlePathConvert(name))
       .Then(ab => {
           AudioClip ac = ab.LoadAsset<AudioClip>(name);
           if (ac != null)
           {
               ac.name = name;
               DoSe(ac, 1);
           }
       });
    }

    /// <summary>
    /// Builds the bundle path from underscore-separated parts. "DRA_BGM_001" gives
    /// "all/sound/bgm/DRA_BGM_001". For SE the third part's hundreds digit picks a folder:
    /// "DRA_SE_140" gives 140/100 = 1, padded to "100", so "all/sound/se/100/DRA_SE_140";
    /// "DRA_SE_035_2" gives "000". A third part that does not parse counts as 0. A name with no
    /// underscore throws at split[1]; another second part gives an empty path.
    /// </summary>
    static string NormalAssetbundlePathConvert(string inputFileName)
    {
        string[] split = inputFileName.Split('_');
        string result = "";
        switch (split[1].ToLower())
        {
            case "bgm":
                result = string.Format("all/sound/{0}/{1}", split[1].ToLower(), inputFileName);
                break;
            case "se":
                int convertNum;
                int.TryParse(split[2], out convertNum);
                int faceNum = Mathf.FloorToInt(convertNum / 100);
                result = string.Format("all/sound/{0}/{1}/{2}", split[1].ToLower(), faceNum.ToString().PadRight(3, '0'), inputFileName);
                break;
        }
        return result;
    }

    /// <summary>
    /// Routes by UseAssetboundleFile: bundle mode plays asynchronously, list mode plays every
    /// SeList entry with that name at once through the GameSe pool.
    /// </summary>
    static void DoPlaySe(ref AudioSource[] audioSources, string name)
    {
        if (name.Length == 0)
        {
            return;
        }

        if (UseAssetboundleFile)
        {
            DoPlaySeFromAbFile(name);
        }
        else
        {
            for (int i = 0; i < MonoSingleton<AudioSystem>.Instance.SeList.Length; ++i)
            {
                // 名前の照合
                if (MonoSingleton<AudioSystem>.Instance.SeList[i].name.Equals(name))
                {
                    DoSe(MonoSingleton<AudioSystem>.Instance.SeList[i]);
                }
            }
        }
    }

    /// <summary>
    /// Plays only a clip already delivered by PreLoadBGMOrSe; if it is missing or still loading
    /// DoSe gets null and nothing plays. controlVolume scales this one sound.
    /// </summary>
    public static void DoPlaySeFromAbCache(string audioName, float controlVolume = 1)
    {
        string audioFileName = audioName;
        if(MonoSingleton<AudioSystem>.Instance.renamedFileNameDic.ContainsKey(audioFileName))
        {
            audioFileName = MonoSingleton<AudioSystem>.Instance.renamedFileNameDic[audioFileName];
        }

        if (audioFileName == "-")
        {
            return;
        }

        DoSe(GetPreLoadBGMOrSe(audioFileName), controlVolume);
    }

    /// <summary>
    /// Calling without an argument keeps any earlier fixed speed; only UnLockPlaySeByTimeScale puts
    /// it back to following Time.timeScale.
    /// </summary>
    public static void LockPlaySeByTimeScaleOrTargetSpeed(float speed = -99f)
    {
        MonoSingleton<AudioSystem>.Instance.playSeByTimeScale = true;
        if (speed != -99f)
        {
            MonoSingleton<AudioSystem>.Instance.specialTimeScaleValue = speed;
        }
    }

    public static void UnLockPlaySeByTimeScale()
    {
        MonoSingleton<AudioSystem>.Instance.playSeByTimeScale = false;
        MonoSingleton<AudioSystem>.Instance.specialTimeScaleValue = -99f;
    }

    /// <summary>
    /// One-shot: DoSe applies it to the next effect and then sets tmpPitch to 1, so later effects
    /// play at pitch 1.
    /// </summary>
    public static void ChangeSePitchOnce(float newPitch)
    {
        MonoSingleton<AudioSystem>.Instance.tmpPitch = newPitch;
    }

    /// <summary>
    /// Picks a pool slot: a playing source with the same clip name wins and stops the scan;
    /// otherwise the last idle source found. Example: [playing A, idle, idle, playing B] gives slot
    /// 3 (replay) for B and slot 2 for C. If every source plays something else the sound is
    /// dropped.
    /// </summary>
    static void DoSe(AudioClip clip, float controlVolume = 1)
    {
        if (clip == null)
        {
            return;
        }

        var name = clip.name;

        int targetAudioSourceIndex = -1;
        for (int i = 0; i < MonoSingleton<AudioSystem>.Instance.GameSe.Length; ++i)
        {
            if (MonoSingleton<AudioSystem>.Instance.GameSe[i].clip == null || !MonoSingleton<AudioSystem>.Instance.GameSe[i].isPlaying)
            {
                //未再生（なぜか止まっていない）もOK
                targetAudioSourceIndex = i;
            }
            else if (MonoSingleton<AudioSystem>.Instance.GameSe[i].clip.name.Equals(name))
            {
                targetAudioSourceIndex = i;
                break;
            }
        }

        if (targetAudioSourceIndex < 0)
        {
            if (GameSetting.DebugMenuEnabled)
            {
                Debug.Log("!! Audio Not Empty !!");
            }
            return;
        }

        // A same-named slot is stopped and restarted instead of overlapping; an idle slot holding
        // that name also comes here.
        if (MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].clip != null && MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].clip.name.Equals(name))
        {
            if (GameSetting.DebugMenuEnabled)
            {
                Debug.Log("Replay: " + name);
            }

            // 停止
            MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].Stop();

            // 再生している音の音量変更
            MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].volume = 1.0f * MonoSingleton<AudioSystem>.Instance.mainSEVolume * MonoSingleton<AudioSystem>.Instance.defaultV3_SEVolume * controlVolume;

            //pitch値戻す
            MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].pitch = 1;
            // Pitch order: reset to 1, then the one-shot pitch, then the time-scale lock overrides
            // both.
            if (MonoSingleton<AudioSystem>.Instance.tmpPitch != -99f)
            {
                MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].pitch = MonoSingleton<AudioSystem>.Instance.tmpPitch;
            }
            if (MonoSingleton<AudioSystem>.Instance.playSeByTimeScale)
            {
                MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].pitch = MonoSingleton<AudioSystem>.Instance.specialTimeScaleValue == -99f ? Time.timeScale : MonoSingleton<AudioSystem>.Instance.specialTimeScaleValue;
            }

            // The mixer parameter gets the inverse pitch, e.g. pitch 2 gives 0.5; it is one mixer
            // value, so the latest DoSe call sets it for every source on that mixer.
            if (MonoSingleton<AudioSystem>.Instance.SeMixer != null)
            {
                // AudioMixerPitch調整
                MonoSingleton<AudioSystem>.Instance.SeMixer.SetFloat("Pitch", 1.0f / MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].pitch);
            }

            // 再生
            MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].Play();
        }
        else
        {
            if (GameSetting.DebugMenuEnabled)
            {
                Debug.Log("Play: " + name);
            }
            // 音声を入れる
            MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].clip = clip;

            // 再生している音の音量変更
            MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].volume = 1.0f * MonoSingleton<AudioSystem>.Instance.mainSEVolume * MonoSingleton<AudioSystem>.Instance.defaultV3_SEVolume * controlVolume;

            //pitch値戻す
            MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].pitch = 1;
            if (MonoSingleton<AudioSystem>.Instance.tmpPitch != -99f)
            {
                MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].pitch = MonoSingleton<AudioSystem>.Instance.tmpPitch;
            }
            if (MonoSingleton<AudioSystem>.Instance.playSeByTimeScale)
            {
                MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].pitch = MonoSingleton<AudioSystem>.Instance.specialTimeScaleValue == -99f ? Time.timeScale : MonoSingleton<AudioSystem>.Instance.specialTimeScaleValue;
            }

            if (MonoSingleton<AudioSystem>.Instance.SeMixer != null)
            {
                // AudioMixerPitch調整
                MonoSingleton<AudioSystem>.Instance.SeMixer.SetFloat("Pitch", 1.0f / MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].pitch);
            }

            // 再生
            MonoSingleton<AudioSystem>.Instance.GameSe[targetAudioSourceIndex].Play();
        }

        // Ends the one-shot pitch from ChangeSePitchOnce.
        MonoSingleton<AudioSystem>.Instance.tmpPitch = 1;
    }

    /// <summary>
    /// Setting MuteBGM makes Update stop applying play requests, so the sources stay paused until
    /// ResumeBGMAndAroundBGM.
    /// </summary>
    public static void PauseBGMAndAroundBGM()
    {
        MonoSingleton<AudioSystem>.Instance.MuteBGM = true;
        if (MonoSingleton<AudioSystem>.Instance.Bgm)
        {
            MonoSingleton<AudioSystem>.Instance.Bgm.Pause();
        }
        if (MonoSingleton<AudioSystem>.Instance.aroundBgm)
        {
            MonoSingleton<AudioSystem>.Instance.aroundBgm.Pause();
        }
    }

    /// <summary>
    /// Plays both sources regardless of the request flags; on the next Update a source whose flag
    /// is false is paused again.
    /// </summary>
    public static void ResumeBGMAndAroundBGM()
    {
        MonoSingleton<AudioSystem>.Instance.MuteBGM = false;
        if (MonoSingleton<AudioSystem>.Instance.Bgm)
        {
            MonoSingleton<AudioSystem>.Instance.Bgm.Play();
        }
        if (MonoSingleton<AudioSystem>.Instance.aroundBgm)
        {
            MonoSingleton<AudioSystem>.Instance.aroundBgm.Play();
        }
    }

    /// <summary>
    /// BGMを止める
    /// </summary>
    public static void StopBGMAndAroundBGM()
    {
        if (MonoSingleton<AudioSystem>.Instance.Bgm)
        {
            MonoSingleton<AudioSystem>.Instance.Bgm.Stop();
        }
        if (MonoSingleton<AudioSystem>.Instance.aroundBgm)
        {
            MonoSingleton<AudioSystem>.Instance.aroundBgm.Stop();
        }
    }

    /// <summary>
    /// Clips stay assigned, so these idle sources remain reusable by DoSe.
    /// </summary>
    public static void StopSe()
    {
        foreach (var s in MonoSingleton<AudioSystem>.Instance.GameSe)
        {
            if (s.clip != null)
            {
                s.Stop();
            }
        }
    }

    /// <summary>
    /// Only the first playing source with the name stops. With this pool that is the only one, because DoSe
    /// never puts the same playing clip on two sources.
    /// </summary>
    public static void StopSe(string name)
    {
        foreach (var s in MonoSingleton<AudioSystem>.Instance.GameSe)
        {
            if (s.clip != null && s.isPlaying && s.clip.name.Equals(name))
            {
                s.Stop();
                return;
            }
        }
    }

    /// <summary>
    /// Plays the named sound through DoPlaySe without the rename table.
    /// </summary>
    public static void PlayUiSe(string name)
    {
        if (MonoSingleton<AudioSystem>.Instance.MuteSE)
        {
            return;
        }
        DoPlaySe(ref MonoSingleton<AudioSystem>.Instance.AnimaSe, name);
    }

    /// <summary>
    /// Uses each source's own mute, independent of MuteBGM and MuteSE; Bgm and aroundBgm must be
    /// assigned.
    /// </summary>
    public static void SetMute(bool flag)
    {
        MonoSingleton<AudioSystem>.Instance.Bgm.mute = flag;
        MonoSingleton<AudioSystem>.Instance.aroundBgm.mute = flag;

        foreach (var s in MonoSingleton<AudioSystem>.Instance.GameSe)
        {
            s.mute = flag;
        }
        foreach (var s in MonoSingleton<AudioSystem>.Instance.AnimaSe)
        {
            s.mute = flag;
        }
    }

    /// <summary>
    /// Only records the request; Update calls Play once a clip is assigned and no bundle load is
    /// running.
    /// </summary>
    public static void PlayBgm()
    {
        MonoSingleton<AudioSystem>.Instance.needPlay_ = true;
    }

    public static void PlayAroundBgm()
    {
        MonoSingleton<AudioSystem>.Instance.needPlayAroundBgm_ = true;
    }

    /// <summary>
    /// Stopping first makes Update's Play start the track from the beginning.
    /// </summary>
    public static void ReplayBgm()
    {
        MonoSingleton<AudioSystem>.Instance.Bgm.Stop();
        MonoSingleton<AudioSystem>.Instance.needPlay_ = true;
    }

    public static void ReplayAroundBgm()
    {
        MonoSingleton<AudioSystem>.Instance.aroundBgm.Stop();
        MonoSingleton<AudioSystem>.Instance.needPlayAroundBgm_ = true;
    }

    public static void PauseBgm()
    {
        if (MonoSingleton<AudioSystem>.Instance != null)
        {
            MonoSingleton<AudioSystem>.Instance.needPlay_ = false;
        }
    }

    public static void PauseAroundBgm()
    {
        if (MonoSingleton<AudioSystem>.Instance != null)
        {
            MonoSingleton<AudioSystem>.Instance.needPlayAroundBgm_ = false;
        }
    }

    /// <summary>
    /// Applies the request flags every frame unless music is muted or paused.
    /// </summary>
    void Update()
    {
        if (MuteBGM) return;
        if (isPaused_) return;

        CheckIsNeedPlayBgm(Bgm, needPlay_);
        CheckIsNeedPlayBgm(aroundBgm, needPlayAroundBgm_);
    }

    /// <summary>
    /// 強制的に、再生只中止のチェックをする。
    /// 非表示のシーンで行う。
    /// </summary>
    public void CheckPlayAroundBgm()
    {
        CheckIsNeedPlayBgm(aroundBgm, needPlayAroundBgm_);
    }

    /// <summary>
    /// With a request and a clip, plays only if not already playing and no bundle load is running,
    /// so a clip being replaced does not start early; without a request a playing source is paused.
    /// </summary>
    public void CheckIsNeedPlayBgm(AudioSource targetSource, bool playRequest)
    {
        if (targetSource == null) return;
        if (playRequest && targetSource.clip != null)
        {
            if (!targetSource.isPlaying && !IsLoadingBgmAssetBound)
            {
                targetSource.Play();
            }
        }
        else if (targetSource && targetSource.isPlaying)
        {
            targetSource.Pause();
        }
    }


    /// <summary>
    /// Adds a null placeholder before loading so repeated calls for the same name start only one
    /// load; the callback fills in the clip when the bundle arrives.
    /// </summary>
    public static void PreLoadBGMOrSe(string fileName)
    {
        string audioFileName = fileName;
        if (MonoSingleton<AudioSystem>.Instance.renamedFileNameDic.ContainsKey(audioFileName))
        {
            audioFileName = MonoSingleton<AudioSystem>.Instance.renamedFileNameDic[audioFileName];
        }

        if (audioFileName == "-")
        {
            return;
        }

        if (!MonoSingleton<AudioSystem>.Instance.tmpAsssetBundleAudioClipCache.ContainsKey(audioFileName))
        {
            MonoSingleton<AudioSystem>.Instance.tmpAsssetBundleAudioClipCache.Add(audioFileName, null);

            ResourceCache.LoadBundle(NormalAssetbundlePathConvert(audioFileName))
           .Then(ab => {
               AudioClip ac = ab.LoadAsset<AudioClip>(audioFileName);
               MonoSingleton<AudioSystem>.Instance.tmpAsssetBundleAudioClipCache[audioFileName] = ac;
           });
        }
    }

    /// <summary>
    /// Returns null both for unknown names and for loads that have not finished.
    /// </summary>
    public static AudioClip GetPreLoadBGMOrSe(string fileName)
    {
        string audioFileName = fileName;
        if (MonoSingleton<AudioSystem>.Instance.renamedFileNameDic.ContainsKey(audioFileName))
        {
            audioFileName = MonoSingleton<AudioSystem>.Instance.renamedFileNameDic[audioFileName];
        }

        if (audioFileName == "-")
        {
            return null;
        }

        if (MonoSingleton<AudioSystem>.Instance.tmpAsssetBundleAudioClipCache.ContainsKey(audioFileName) &&
            MonoSingleton<AudioSystem>.Instance.tmpAsssetBundleAudioClipCache[audioFileName] != null)
        {
            return MonoSingleton<AudioSystem>.Instance.tmpAsssetBundleAudioClipCache[audioFileName];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Releases the bundle only when its clip has arrived, and drops the entry either way; a load
    /// still running will write its clip back into the cache when it completes.
    /// </summary>
    public static void ReleaseTargetPreLoadBGMOrSe(string fileName)
    {
        string audioFileName = fileName;
        if (MonoSingleton<AudioSystem>.Instance.renamedFileNameDic.ContainsKey(audioFileName))
        {
            audioFileName = MonoSingleton<AudioSystem>.Instance.renamedFileNameDic[audioFileName];
        }

        if (audioFileName == "-")
        {
            return;
        }

        if (MonoSingleton<AudioSystem>.Instance.tmpAsssetBundleAudioClipCache.ContainsKey(audioFileName))
        {
            if (MonoSingleton<AudioSystem>.Instance.tmpAsssetBundleAudioClipCache[audioFileName] != null)
            {
                ResourceCache.Release(NormalAssetbundlePathConvert(audioFileName));
            }

            MonoSingleton<AudioSystem>.Instance.tmpAsssetBundleAudioClipCache.Remove(audioFileName);
        }
    }

    /// <summary>
    /// Reads values while iterating keys and clears only after the loop, so the dictionary is not
    /// changed during enumeration.
    /// </summary>
    public static void ReleaseAllPerLoadBGMOrSe()
    {
        foreach(string key in MonoSingleton<AudioSystem>.Instance.tmpAsssetBundleAudioClipCache.Keys)
        {
            if (MonoSingleton<AudioSystem>.Instance.tmpAsssetBundleAudioClipCache[key] != null)
            {
                ResourceCache.Release(NormalAssetbundlePathConvert(key));
            }
        }
        MonoSingleton<AudioSystem>.Instance.tmpAsssetBundleAudioClipCache.Clear();
    }

    //共通SE
    
    public static void Common_ErrorSe()
    {
        // These shortcuts pass fixed names through PlaySe, so the rename table can redirect or
        // silence them.
        PlaySe("DRA_SE_000");
    }
    public static void Common_DecideSe()
    {
        PlaySe("DRA_SE_001");
    }
    public static void Common_CancelSe()
    {
        PlaySe("DRA_SE_003");
    }
    public static void Common_SelectSe()
    {
        PlaySe("DRA_SE_004");
    }

    public static void Common_TabMenuSwithcSe()
    {
        PlaySe("DRA_SE_005");
    }

    public static void Common_MenuOpenSe()
    {
        PlaySe("DRA_SE_006");
    }

    public static void Common_MenuCloseSe()
    {
        PlaySe("DRA_SE_007");
    }
    public static void Common_WindowOpenSe()
    {
        PlaySe("DRA_SE_009");
    }
    public static void Common_WindowCloseSe()
    {
        PlaySe("DRA_SE_010");
    }

    // カーソル移動SE
    public static void DefaultCursorSelectSe() // 汎用
    {
        PlaySe("DRA_SE_004");
    }
    public static void BattleCursorSelectSe() // 思考時間
    {
        PlaySe("DRA_SE_140");
    }
    /// <summary>
    /// Plays nothing, for callers that need a selection hook without a sound.
    /// </summary>
    public static void NoneSelectSe() // 再生無し
    {

    }



}
