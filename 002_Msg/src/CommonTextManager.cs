/*
 * Holds the game's localized text and its language choice. DataProcess fills 25 key-to-language
 * dictionaries from downloaded spreadsheet chunks in a fixed order, then loads the saved language
 * and picks a matching font setting. Lookups go through GetLanguageDataByGroupAndKey, which maps a
 * group to its dictionary, reads the entry for the static CurrentUseLanguage and caches the result
 * per group and key in searchLog; a key that is not found comes back unchanged. LanguageSaveData
 * keeps the initial and current language as integers and round-trips them as JSON in a persistent
 * file. ResetSearchLog, run from Start, must build every group's inner dictionary before the first
 * successful lookup, because caching indexes those dictionaries directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using Cysharp.Text;
using System.Text.RegularExpressions;
using Master;

/// <summary>
/// A plain pair of language values; the single static instance in CommonTextManager is the one that
/// gets saved and loaded.
/// </summary>
public class LanguageSaveData
{
    /// <summary>
    /// 初期言語
    /// </summary>
    public int InitializeLanguage = default;

    /// <summary>
    /// 現在使用している言語
    /// </summary>
    public int CurrentUseLanguage = default;

    /// <summary>
    /// 初期言語を保存
    /// </summary>
    public void SetInitializeLanguage(LanguageKey language)
    {
        InitializeLanguage = (int)language;
    }

    /// <summary>
    /// 現在使用している言語を保存
    /// </summary>
    public void SetCurrentUseLanguage(LanguageKey language)
    {
        CurrentUseLanguage = (int)language;
    }

    /// <summary>
    /// CurrentUseLanguageをjson化
    /// </summary>
    public string ToJson()
    {
        // JsonUtility serializes only the two public int fields.
        return JsonUtility.ToJson(this);
    }

    /// <summary>
    /// json読み込み
    /// </summary>
    public bool TryLoadJson(string jsonData)
    {
        var data = JsonUtility.FromJson<LanguageSaveData>(jsonData);
        // On a null result the current values are kept, and false tells the caller to fall back.
        if (data == null) { return false; }

        InitializeLanguage = data.InitializeLanguage;
        CurrentUseLanguage = data.CurrentUseLanguage;
        return true;
    }

    /// <summary>
    /// 地域判別を行い
    /// 初期言語と現在使用している言語を地域にあった言語にする
    /// </summary>
    public void CheckRegionAndReset()
    {
        Debug.Log("******************** init lan ********************");

        // RegionにあったLanguageをセットする
        InitializeLanguage = (int)GameSetting.PlatformSystemLanguageKey;
        // Both values take the platform's system language. Nothing is saved here, so callers
        // persist it if needed.
        CurrentUseLanguage = (int)GameSetting.PlatformSystemLanguageKey;
    }
}

/// <summary>スプレッドシートを元に共通テキストをリストに格納する</summary>
public class CommonTextManager : DataConvertBase<CommonTextManager>
{
    /// <summary>
    /// Text keys that callers name with nameof.
    /// </summary>
    public enum Language
    {
        msg_skill1_stop, msg_skill2_stop, msg_skill_result, kakera_select_r, kakera_select_g, kakera_select_b
    }

    /// <summary>
    /// 言語設定
    /// </summary>
    public static LanguageKey CurrentUseLanguage = LanguageKey.JP;
    /// <summary>
    /// CheckLocationId rebuilds this list from the region; its first entry is the fallback when the
    /// current language is not allowed.
    /// </summary>
    public List<LanguageKey> UseAbleLanguageList = new List<LanguageKey>() { LanguageKey.JP, LanguageKey.ZH };

    /// <summary>
    /// CheckCurrentUsedLanguage searches these in order; the first entry whose targetLanguage
    /// equals the current language becomes CurrentFontSetting.
    /// </summary>
    public List<LanguageFontSetting> AllLanguageFontSettings = new List<LanguageFontSetting>();

    [Header("OtherFontSettingのTargetLanguageを無視してください")]
    public List<LanguageFontSetting> OtherFontSettings = new List<LanguageFontSetting>();

    /// <summary>
    /// Starts as a default struct, so its font asset is null until a matching setting is found;
    /// assigning it copies the struct.
    /// </summary>
    public LanguageFontSetting CurrentFontSetting = new LanguageFontSetting();

    [Serializable]
    public struct LanguageFontSetting 
    {
        public LanguageKey targetLanguage;
        public TMP_FontAsset mainFontAsset;
        public float lineSpace;
        public float characterSpace;
    }

    /// <summary>スプレッドシートの場所</summary>
    protected const string dataLink = "YOUR_TEXT_SPREADSHEET_ID";

    /// <summary>ダウンロードしたデータの番号</summary>
    public int downloadIndex;

    /// <summary>
    /// Name of the persisted file holding LanguageSaveData, read and written through
    /// SimpleSaveTextFile under the persistent data path.
    /// </summary>
    public const string SaveDataName = "GameLanaguage.dat";

    public TMP_FontAsset GetCurrentMainLanguageFontAsset()
    {
        return CurrentFontSetting.mainFontAsset;
    }

    /// <summary>
    /// searchLog needs an inner dictionary for each group before any lookup can be cached.
    /// </summary>
    public void Start()
    {
        ResetSearchLog();
    }

    public void CheckLocationId()
    {
        // North America and Europe share one list, as do Asia and any region not listed.
        if (GameSetting.Region == Region.Asia) 
        {
            UseAbleLanguageList = new List<LanguageKey>() { LanguageKey.JP, LanguageKey.ZH };
        }
        else if (GameSetting.Region == Region.NorthAmerica)
        {
            UseAbleLanguageList = new List<LanguageKey>() { LanguageKey.US, LanguageKey.JP };
        }
        else if (GameSetting.Region == Region.Europe)
        {
            UseAbleLanguageList = new List<LanguageKey>() { LanguageKey.US, LanguageKey.JP };
        }
        else if (GameSetting.Region == Region.Global)
        {
            UseAbleLanguageList = new List<LanguageKey>() { LanguageKey.US, LanguageKey.JP, LanguageKey.ZH };
        }
        else
        {
            UseAbleLanguageList = new List<LanguageKey>(){LanguageKey.JP, LanguageKey.ZH};
        }

        // If the saved language is not offered in this region, the first listed one is saved and
        // the font is refreshed. For example, a ZH setting in Europe switches to US.
        if (!UseAbleLanguageList.Contains(CurrentUseLanguage)) 
        {
            SaveLanguageSetting(UseAbleLanguageList[0]);
            CheckCurrentUsedLanguage();
        }
    }

    /// <summary>
    /// 名前を渡して敵や味方の名前を返す。上手くいかなかったら名前をそのまま返す。
    /// </summary>
    public string GetCharacterNameByCheck(string engName)
    {
        // In US the input is returned as is. Otherwise only names made solely of ASCII letters are
        // translated, so a key containing an underscore or a digit comes back unchanged. This path
        // does not use the search cache.
        if (CurrentUseLanguage != LanguageKey.US)
        {
            if (Regex.IsMatch(engName, @"^[a-zA-Z]*$") && CharaNameDic.ContainsKey(engName))
            {
                return CharaNameDic[engName][CurrentUseLanguage];
            }
        }

        return engName;
    }

    public string GetLanguageDataByGroupAndKey(LanguageDataGroup group, string key)
    {
        // An empty key returns an empty string before the cache or the dictionaries are touched.
        if (key.Length == 0) return "";

        // The cache is keyed by group and key only, so a string found before CurrentUseLanguage
        // changes is still returned until ResetSearchLog clears it.
        if (searchLog.ContainsKey(group) && searchLog[group].ContainsKey(key))
        {
            return searchLog[group][key];
        }


        // Each group maps to one dictionary, and groups passed true have literal backslash-n
        // sequences turned into line breaks. A group missing from this switch yields an empty
        // string, and CharaSerifDic is reached only through GetCharaSerif.
        switch (group)
        {
            case LanguageDataGroup.CharacterName:       return FindAndReturnLanguageData(LanguageDataGroup.CharacterName,     CharaNameDic,              key, false);
            case LanguageDataGroup.CharacterNameShort:  return FindAndReturnLanguageData(LanguageDataGroup.CharacterNameShort,CharaNameShortDic,         key, false);
            case LanguageDataGroup.CharacterInfo:       return FindAndReturnLanguageData(LanguageDataGroup.CharacterInfo,     CharaInfoDic,              key, true);
            case LanguageDataGroup.CharaWakuCardInfo:   return FindAndReturnLanguageData(LanguageDataGroup.CharaWakuCardInfo, CharaWakuCardInfoDic,         key, false);
            case LanguageDataGroup.Battle:              return FindAndReturnLanguageData(LanguageDataGroup.Battle,            BattleDic,                 key, true);
            case LanguageDataGroup.BattleBadstatus:     return FindAndReturnLanguageData(LanguageDataGroup.BattleBadstatus,   BadstatusDic,              key, false);
            case LanguageDataGroup.SkillName:           return FindAndReturnLanguageData(LanguageDataGroup.SkillName,         SkillNameDic,              key, false);
            case LanguageDataGroup.SkillInfo:           return FindAndReturnLanguageData(LanguageDataGroup.SkillInfo,         SkillInfoDic,              key, true);
            case LanguageDataGroup.Status:              return FindAndReturnLanguageData(LanguageDataGroup.Status,            StatusDic,                 key, false);
            case LanguageDataGroup.IkuseiAll:           return FindAndReturnLanguageData(LanguageDataGroup.IkuseiAll,         IkuseiAllDic,              key, true);
            case LanguageDataGroup.IkuseiCard:          return FindAndReturnLanguageData(LanguageDataGroup.IkuseiCard,        IkuseiCardDic,             key, true);
            case LanguageDataGroup.IkuseiPresent:       return FindAndReturnLanguageData(LanguageDataGroup.IkuseiPresent,     IkuseiPresentDic,          key, false);
            case LanguageDataGroup.IkuseiEquip:         return FindAndReturnLanguageData(LanguageDataGroup.IkuseiEquip,       IkuseiEquipDic,            key, false);
            case LanguageDataGroup.BattleItemCreation:  return FindAndReturnLanguageData(LanguageDataGroup.BattleItemCreation,BattleItemCreationDic,     key, true);
            case LanguageDataGroup.BattleItemName:      return FindAndReturnLanguageData(LanguageDataGroup.BattleItemName,    BattleItemNameDic,         key, false);
            case LanguageDataGroup.BattleItemInfo:      return FindAndReturnLanguageData(LanguageDataGroup.BattleItemInfo,    BattleItemInfoDic,         key, true);
            case LanguageDataGroup.OutGameAll:          return FindAndReturnLanguageData(LanguageDataGroup.OutGameAll,        OutGameAllDic,             key, true);
            case LanguageDataGroup.Purchase:            return FindAndReturnLanguageData(LanguageDataGroup.Purchase,          PurchasingDic,             key, true);
            case LanguageDataGroup.EnemyName:           return FindAndReturnLanguageData(LanguageDataGroup.EnemyName,         EnemyNameDic,              key, false);
            case LanguageDataGroup.Material:            return FindAndReturnLanguageData(LanguageDataGroup.Material,          MaterialDic,               key, false);
            case LanguageDataGroup.VellalixFollower:       return FindAndReturnLanguageData(LanguageDataGroup.VellalixFollower,     VellalixFollowerDic,          key, false);
            case LanguageDataGroup.Event:               return FindAndReturnLanguageData(LanguageDataGroup.Event,             EventDic,                  key, false);
            case LanguageDataGroup.GamePad:             return FindAndReturnLanguageData(LanguageDataGroup.GamePad,           GamePadDic,                key, false);
            case LanguageDataGroup.WakuCardRightMark:   return FindAndReturnLanguageData(LanguageDataGroup.WakuCardRightMark, WakuCardRightMarkDic,      key, true);
        }

        return "";
    }

    /// <summary>
    /// Debug用センサクログ保存
    /// </summary>
    private Dictionary<LanguageDataGroup, Dictionary<string, string>> searchLog = new();

    /// <summary>
    /// 言語データをキーで検索し、Dicに設定された対象言語を返す
    /// すでに検索済みのデータであれば結果はログから返される
    /// </summary>
    private string FindAndReturnLanguageData(LanguageDataGroup languageDataGroup, Dictionary<string, Dictionary<LanguageKey, string>> dic, string serachKey, bool replaceN = false)
    {
        // A key that is not found returns the key itself and is not cached, so it is looked up
        // again on the next call.
        string returnData = serachKey;

        if (dic.ContainsKey(serachKey))
        {
            // A key that is present but has no entry for the current language throws
            // KeyNotFoundException from the inner dictionary.
            returnData = dic[serachKey][CurrentUseLanguage];

            if (replaceN) { returnData = returnData.Replace("\\n", "\n"); }

            // The cached value is the one after the replacement, so cache hits need no further
            // processing.
            SetSearchLog(languageDataGroup, serachKey, returnData);
        }

        return returnData;
    }

    /// <summary>
    /// ログがある場合はセットしない
    /// </summary>
    private void SetSearchLog(LanguageDataGroup languageDataGroup, string engName, string log)
    {
        // Indexes the group directly, which relies on ResetSearchLog having created it; the first
        // value stored for a key is the one kept.
        if (!searchLog[languageDataGroup].ContainsKey(engName))
            searchLog[languageDataGroup].Add(engName, log);
    }

    public void ResetSearchLog()
    {
        // Clearing and then refilling leaves one empty inner dictionary per LanguageDataGroup
        // value.
        searchLog.Clear();

        foreach (LanguageDataGroup group in System.Enum.GetValues(typeof(LanguageDataGroup)))
        {
            if (!searchLog.ContainsKey(group))
            {
                searchLog.Add(group, new());
            }
        }
    }

    /// <summary>
    /// キャラ名からクラフトに表示されるキャラセリフを表示する
    /// </summary>
    public string GetCharaSerif(string engName, DraIkuseiEnums.CardRarity cardRarity)
    {
        // The rarity's integer value indexes this array, from 0 giving _N to 3 giving _U. For
        // example, engName ABC at value 1 becomes ABC_R, and a value above 3 throws.
        string[] rarityName = { "_N", "_R", "_S", "_U" };
        engName += rarityName[(int)cardRarity];

        // This lookup is not cached, and when the key is not found it returns the suffixed key
        // rather than the original name.
        if (CharaSerifDic.ContainsKey(engName))
        {
            return CharaSerifDic[engName][CurrentUseLanguage].Replace("\\n", "\n");
        }

        return engName;
    }

    /// <summary>
    /// キャラ名からプロフィールを返す
    /// </summary>
    public string GetCharaInfo(string engName, DraIkuseiEnums.CardRarity cardRarity)
    {
        // For the top rarity, a name that has a U-suffixed info entry uses that entry, and one
        // fixed name is redirected to another key. Every other case uses the plain name.
        if(cardRarity == DraIkuseiEnums.CardRarity.IKUSEI_CARD_RARITY_U)
        {
            if(CheckCharaHaveURankInfo(engName))
            {
                return GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterInfo, engName + "_U").Replace("\n", "");
            }
            else if (engName == "ENOSHIMA_M")
            {
                return GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterInfo, "IKUSABA").Replace("\n", "");
            }
        }

        // CharacterInfo lookups turn backslash-n into line breaks, and the Replace here then
        // removes every line break, so the profile comes back on one line.
        return GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterInfo, engName).Replace("\n", "");
    }

    private bool CheckCharaHaveURankInfo(string name)
    {
        // Scans every CharaInfoDic key on each call. A key counts if its last underscore segment
        // is U and its first segment equals name, so FOO_U matches FOO, while a name that itself
        // contains an underscore can never match.
        var fixRninkKey = CharaInfoDic.Keys.ToList().FindAll(x => x.Split('_').Last() == "U");

        foreach (string item in fixRninkKey)
        {
            if (item.Split('_').First() == name) return true;
        }

        return false;
    }

    /// <summary>file名を取り、データーを取得する</summary>
    /// <returns></returns>
    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    /// <summary>結果を渡す処理</summary>
    /// <param name="data">結果テキスト</param>
    public override void DataProcess(string data)
    {
        // A dictionary's position in this list decides which chunk fills it: the nth downloaded
        // chunk goes to the nth entry. This order differs from the field declarations
        // (BattleItemInfoDic comes after MaterialDic) and must match the sheet order.
        var dics = new List<Dictionary<string, Dictionary<LanguageKey, string>>>();

        dics.Add(CharaNameDic);
        dics.Add(CharaNameShortDic);
        dics.Add(CharaInfoDic);
        dics.Add(BattleDic);
        dics.Add(BadstatusDic);
        dics.Add(SkillNameDic);
        dics.Add(SkillInfoDic);
        dics.Add(StatusDic);
        dics.Add(CharaSerifDic);
        dics.Add(CharaWakuCardInfoDic);
        dics.Add(IkuseiAllDic);
        dics.Add(IkuseiCardDic);

        dics.Add(IkuseiPresentDic);
        dics.Add(IkuseiEquipDic);

        dics.Add(BattleItemCreationDic);
        dics.Add(BattleItemNameDic);

        dics.Add(OutGameAllDic);
        dics.Add(PurchasingDic);
        dics.Add(EnemyNameDic);

        dics.Add(MaterialDic);
        dics.Add(BattleItemInfoDic);

        dics.Add(VellalixFollowerDic);
        dics.Add(EventDic);

        dics.Add(GamePadDic);
        dics.Add(WakuCardRightMarkDic);

        // tempList is the same list as dics, not a copy, so each RemoveAt(0) also shifts dics; a
        // 26th chunk would index an empty list and throw.
        var tempList = dics;

        foreach (var item in data.Split(new string[] { DataDownloader.DetachString }, StringSplitOptions.None))
        {
            // Logs only when the chunk about to be parsed belongs to OutGameAllDic.
            if (dics[0] == OutGameAllDic)
            {
                Debug.Log("check");
            }
            setUpCommonTextData(item.ToString(), tempList[0]);

            tempList.RemoveAt(0);
            downloadIndex++;
        }

        //ロードが完全に終わってから
        LoadLanguageSetting();
        // The font is chosen only after the saved language is known.
        CheckCurrentUsedLanguage();
    }

    public void SaveInitializeLanguageSetting(LanguageKey InitializeLanguage)
    {
        languageSaveData.SetInitializeLanguage(InitializeLanguage);
        // The new language is saved as both the initial and the current language.
        languageSaveData.SetCurrentUseLanguage(InitializeLanguage);
        // StockTextInMemory receives the JSON form, and the static language changes after the data
        // is stored.
        SimpleSaveTextFile.StockTextInMemory(SaveDataName, languageSaveData.ToJson(), SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        CurrentUseLanguage = InitializeLanguage;
    }

    /// <summary>
    /// 言語セーブ
    /// </summary>
    public void SaveLanguageSetting(LanguageKey newLanguage)
    {
        // Only the current language changes; the initial language keeps whatever was loaded or set
        // before.
        languageSaveData.SetCurrentUseLanguage(newLanguage);

        SimpleSaveTextFile.StockTextInMemory(SaveDataName, languageSaveData.ToJson(), SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        CurrentUseLanguage = newLanguage;
    }

    public void ClearAllData()
    {
        // Only the stored file is deleted; the in-memory language values stay until the next load.
        SimpleSaveTextFile.DeleteStockText(SaveDataName, SimpleDirRoot.PersistentDataPath);
    }

    /// <summary>
    /// 言語ロード
    /// </summary>
    public void LoadLanguageSetting()
    {
        //MonoSingletonはInvokeでインスタンス生成する。のでロードされていないとGameSetting.cs,GetSystemLanguage()でInstance null参照する。
        MonoSingleton<AudioSystem>.Instance.SetDefaultVoiceLang();
        
        // With no saved file, the region's system language becomes current and is written out,
        // which creates the file for the next start.
        if (!SimpleSaveTextFile.CheckStockTextExists(SaveDataName, SimpleDirRoot.PersistentDataPath))
        {
            languageSaveData.CheckRegionAndReset();
            CurrentUseLanguage = (LanguageKey)languageSaveData.CurrentUseLanguage;
            SaveLanguageSetting(CurrentUseLanguage);
            return;
        }

        string stockText = SimpleSaveTextFile.ReadTextFromMemory(SaveDataName, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);

        // Empty text changes nothing. A bare integer, such as 1, is taken as a LanguageKey and
        // saved as both initial and current, which rewrites the file as JSON. JSON text restores
        // both fields and the current language. Anything else resets the save data to the system
        // language without updating CurrentUseLanguage or saving.
        if (stockText.Length > 0)
        {
            int result = 0;
            if(int.TryParse(stockText, out result))
            {
                SaveInitializeLanguageSetting((LanguageKey)result);
            }
            else if (languageSaveData.TryLoadJson(stockText))
            {
                CurrentUseLanguage = (LanguageKey)languageSaveData.CurrentUseLanguage;
            }
            else
            {
                languageSaveData.CheckRegionAndReset();
            }
        }
    }

    public LanguageKey GetInitializeLanguage()
    {
        // Before any load or save, this is 0 cast to LanguageKey.
        return (LanguageKey)languageSaveData.InitializeLanguage;
    }

    /// <summary>
    /// 現在の使用言語に対応したフォントアセットを設定する
    /// </summary>
    public void CheckCurrentUsedLanguage() 
    {
        // With scene asset bundles, each visited setting has its shader name recorded for the
        // scene loader, and its material is rebound to the shader that Shader.Find returns for
        // that name. The loop stops at the first language match, so later settings are not
        // visited; without a match, CurrentFontSetting stays as it was.
        foreach (LanguageFontSetting languageFont in AllLanguageFontSettings) 
        {
            //フォント名前を_UISceneShaderリストに追加する
            //UISceneShaderを持っているシーンについては、Unload時にこのリストをもとにフォント名前ずれを解消する
            if (GameSetting.UseSceneAssetbundle)
            {
                if (!SceneLoadManager.Instance.shaderCollecter.Contains(languageFont.mainFontAsset.material.shader.name))
                {
                    SceneLoadManager.Instance.shaderCollecter.Add(languageFont.mainFontAsset.material.shader.name);
                }

                if (GameSetting.UseSceneAssetbundle)
                {
                    languageFont.mainFontAsset.material.shader = Shader.Find(languageFont.mainFontAsset.material.shader.name);
                }
            }

            if (languageFont.targetLanguage == CurrentUseLanguage) 
            {
                CurrentFontSetting = languageFont;
                return;
            }
        }
    }

    /// <summary>
    /// 受け取ったdataを元にビルドイメージの汎用テキストをセットアップする
    /// </summary>
    /// <param name="data">CSVデータ</param>
    /// <param name="dic">リストの参照</param>
    void setUpCommonTextData(string data, Dictionary<string, Dictionary<LanguageKey, string>> dic)
    {
        // Each row is a key followed by three language texts: KEY,a,b,c stores a, b and c under
        // LanguageKey values 0, 1 and 2. A repeated key overwrites those texts, and a row with
        // fewer than four cells throws.
        var csv = new CsvParser();
        csv.Parse(data);

        foreach (var column in csv.Rows)
        {
            for (var i = 0; i < 3; ++i)
            {
                if (!dic.ContainsKey(column[0]))
                {
                    dic.Add(column[0], new Dictionary<LanguageKey, string>());
                }
                dic[column[0]][(LanguageKey)i] = column[i + 1];
            }

        }
    }

    /// <summary>
    /// Static, so every CommonTextManager and every call share one save record.
    /// </summary>
    private static LanguageSaveData languageSaveData = new LanguageSaveData();

    string stringToEdit = "";
    bool isError = false;

    /// <summary>キャラの名前</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> CharaNameDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>キャラの名前略語</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> CharaNameShortDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>キャラの詳細</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> CharaInfoDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>戦闘の状態</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> BattleDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>戦闘の毒などにかかった時の状態</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> BadstatusDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>スキルの名前</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> SkillNameDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>スキルの詳細</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> SkillInfoDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>ステータスの名前</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> StatusDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>クラフトでのキャラセリフ</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> CharaSerifDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>Waku画面・下部アイコン説明</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> CharaWakuCardInfoDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>クラフト画面の色んなやつ</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> IkuseiAllDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>クラフトのカードの太文字とか</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> IkuseiCardDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>クラフトのギフトの名前</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> IkuseiPresentDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>クラフトの装備の名前</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> IkuseiEquipDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary> ビルドイメージからクラフトにアイテム・装備をつける時のテキスト</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> BattleItemCreationDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>アイテムの名前</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> BattleItemNameDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>アイテムの説明</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> BattleItemInfoDic = new Dictionary<string, Dictionary<LanguageKey, string>>();

    /// <summary>アウトゲームなら大体出る</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> OutGameAllDic = new Dictionary<string, Dictionary<LanguageKey, string>>();

    /// <summary>エターナルカードを売る時などのテキスト</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> PurchasingDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>敵の名前</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> EnemyNameDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>マテリアルの名前</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> MaterialDic = new Dictionary<string, Dictionary<LanguageKey, string>>();

    /// <summary>宇佐美君の名前</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> VellalixFollowerDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>周回ルート選択とかの名前</summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> EventDic = new Dictionary<string, Dictionary<LanguageKey, string>>();

    /// <summary>
    /// Filled by the 24th downloaded chunk and reached through the GamePad group.
    /// </summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> GamePadDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>
    /// Filled by the 25th and last chunk; its group converts backslash-n to line breaks.
    /// </summary>
    public Dictionary<string, Dictionary<LanguageKey, string>> WakuCardRightMarkDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    /// <summary>
    /// While isError is set, draws a text area bound to stringToEdit and capped at 500 characters.
    /// </summary>
    void OnGUI()
    {
        if (isError)
        {
            stringToEdit = GUILayout.TextArea(stringToEdit, 500);
        }
    }
}
