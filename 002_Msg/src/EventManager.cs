/*
 * Keeps the game's scenario events in eight dictionaries keyed by event ID: individual, story,
 * friend, SR, UR, season, happening and tutorial. Each dictionary is built by parsing a
 * comma-separated string table, and each is paired with a set of played save IDs that is persisted
 * as a comma-joined list of integers. Initialize loads the played sets and then parses the tables,
 * emptying each table string once it is read. Lookups, played-state queries and PlayEvent all read
 * those dictionaries. Happenings also keep per-rank probabilities that grow turn by turn and are
 * rolled against. Story events also track a clamped fragment-of-hope level in a file of its own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using System.IO;
using RSG;
using static CharacterGrothTable;
using Cinemachine;
using static DraIkuseiEnums;

/// <summary>
/// DraEventDramaView.を管理する。
/// DRGameManagerとは違い、ゲームの中核ではない。
/// </summary>
public class EventManager : MonoSingleton<EventManager> {

    /// <summary>
    /// Set by PlayEvent only when the requested ID is a key in one of the eight dictionaries. An
    /// unregistered ID is still played but leaves the previous event here.
    /// </summary>
    public Event CurrentEvent { get; private set; }

    /// <summary>ユーザーがいま選択済み、送信前のシナリオのチョイス値</summary>
    public int CurrentChoice {
        get {
            return DraEventDramaView.CurrentChoice;
        }
    }

    #region 初期化
    /// <summary>
    /// イベントフラグをロードする。
    /// イベントデータをイベントテーブルから初期化する。
    /// </summary>
    public void Initialize() {
        // Played sets are filled before the tables are parsed. The two steps don't depend on each
        // other, because the sets hold save IDs rather than event objects. Each Load adds to the
        // existing set instead of replacing it.
        LoadAllEventsSaveData();
        InitializeAllEvents();
        // Passes the view's own current TextSpeed back through ChangeEventTextSpeedRequest, so the
        // stored speed is applied through the request path at start-up.
        DraEventDramaView.ChangeEventTextSpeedRequest(DraEventDramaView.TextSpeed);
    }

    /// <summary>
    /// イベントをテーブルからロードする
    /// </summary>
    public void InitializeAllEvents() {
        // Each Initialize method reads its table string once and then sets it to empty, so a
        // repeated call parses nothing new. InitializeHappenEvent would also add its four ranks
        // again, and Dictionary.Add rejects that with an exception, so this runs once per
        // instance.
        InitializeIndividualEvent();
        InitializeStoryEvent();
        InitializeFriendEvent();
        InitializeSrEvent();
        InitializeUrEvent();
        InitializeSeasonEvent();
        InitializeHappenEvent();
        InitializeTutorialEvent();
    }

    /// <summary>
    /// すべてのイベントのセーブデータをロードする
    /// </summary>
    public void LoadAllEventsSaveData() {
        // Each Load method runs int.Parse on every comma-separated field, so a non-numeric or
        // empty field throws FormatException, while an empty text loads nothing. LoadStorySaveData
        // also restores the two fragment story levels.
        LoadIndividualSaveData();
        LoadStorySaveData();
        LoadFriendSaveData();
        LoadSrSaveData();
        LoadUrSaveData();
        LoadSeasonSaveData();
        LoadHappenSaveData();
        LoadTutorialSaveData();
    }

    /// <summary>
    /// すべてのイベントセーブデータをリセットする
    /// </summary>
    /// <param name="resetStory">ストーリーイベントと初登校イベントのセーブデータもリセットする</param>
    public void ResetAllEventsSaveData(bool resetStory = false) {
        // Passing false removes only the General individual events from the played set, so other
        // individual types stay played. Story and tutorial progress are cleared only when
        // resetStory is true.
        ResetPlayedIndividualEvents(false);
        if (resetStory) {
            ResetPlayedStoryEvents();
            ResetPlayedTutorialEvents();
        }

        ResetPlayedFriendEvents();
        ResetPlayedSrEvents();
        ResetPlayedUrEvents();
        ResetPlayedSeasonEvents();
        // Runs even when resetStory is false, so the story titles from AboutHackingGun through
        // enum value 17 leave the played story set on every reset.
        ResetPlayedBugWorldSeasonEvents();
        ResetPlayedHappenEvents();
        DebugMenu.PutTMPLog("全部再生しなかったことにしました");
    }

    /// <summary>
    /// プレイ済みとしてイベントを記録する
    /// </summary>
    /// <param name="eventId">イベントID</param>
    public void AddPlayedEvent(string eventId) {

        // Dictionaries are checked in a fixed order and the first match wins, so an ID present in
        // two tables is recorded only under the first. An ID found nowhere is ignored without
        // error. Only the in-memory set changes here; a Write call must follow before the save
        // text is stocked.
        if (IndividualEvents.TryGetValue(eventId, out var ind)) {
            AddPlayedIndividualEvent(ind.SaveId);
            return;
        }

        if (StoryEvents.TryGetValue(eventId, out var story)) {
            AddPlayedStoryEvent(story.SaveId);
            return;
        }

        if (FriendEvents.TryGetValue(eventId, out var friend)) {
            AddPlayedFriendEvent(friend.SaveId);
            return;
        }

        if (SrEvents.TryGetValue(eventId, out var sr)) {
            AddPlayedSrEvent(sr.SaveId);
            return;
        }

        if (UrEvents.TryGetValue(eventId, out var ur)) {
            AddPlayedUrEvent(ur.SaveId);
            return;
        }

        if (SeasonEvents.TryGetValue(eventId, out var season)) {
            AddPlayedSeasonEvent(season.SaveId);
            return;
        }

        if (HappenEvents.TryGetValue(eventId, out var happen)) {
            AddPlayedHappenEvent(happen.SaveId);
            return;
        }

        if (TutorialEvents.TryGetValue(eventId, out var tut)) {
            AddPlayedTutorialEvent(tut.SaveId);
            return;
        }
    }

    /// <summary>
    /// イベントの全てのセーブデータを保存する
    /// </summary>
    public void WriteAllEventsSaveData() {
        // Each Write method stocks its text with StockTextInMemory and none of them calls
        // StoreSaveData. In this class only writeFragmentStoryEventSaveData calls StoreSaveData.
        WriteIndividualSaveData();
        WriteStorySaveData();
        WriteFriendSaveData();
        WriteSrSaveData();
        WriteUrSaveData();
        WriteSeasonSaveData();
        WriteHappenSaveData();
        WriteTutorialSaveData();
    }

    /// <summary>
    /// イベントIDからセーブIDを取得する
    /// </summary>
    /// <returns>セーブID</returns>
    public int GetEventSaveId(string eventId) {
        // Uses the same lookup order as AddPlayedEvent. Unlike that method, an unknown ID ends in
        // KeyNotFoundException instead of being ignored.
        if (IndividualEvents.TryGetValue(eventId, out var ind)) 
            return ind.SaveId;
        if (StoryEvents.TryGetValue(eventId, out var story)) 
            return story.SaveId;
        if (FriendEvents.TryGetValue(eventId, out var friend)) 
            return friend.SaveId;
        if (SrEvents.TryGetValue(eventId, out var sr)) 
            return sr.SaveId;
        if (UrEvents.TryGetValue(eventId, out var ur)) 
            return ur.SaveId;
        if (SeasonEvents.TryGetValue(eventId, out var season)) 
            return season.SaveId;
        if (HappenEvents.TryGetValue(eventId, out var happen)) 
            return happen.SaveId;
        if (TutorialEvents.TryGetValue(eventId, out var tut)) 
            return tut.SaveId;
        
        throw new KeyNotFoundException("Event " + eventId + " not found.");
    }
    #endregion
    #region 共通
    public static bool IsSkipFirstFourStoryEvent;

    /// <summary>
    /// Passed to the drama view by PlayEvent and cleared after every request, whatever its result,
    /// so a value set here applies to one event only.
    /// </summary>
    public bool GiveUpBattleFlag;

    /// <summary>
    /// 入力されたキャラクターIDがイベントに登場するかどうか
    /// </summary>
    public bool IsCharaInEvent(string eventId, string charaId) {
        // The first underscore segment is skipped, and each later segment is compared with charaId
        // left-padded with zeros to three characters. Example: eventId "F_001_115" with charaId
        // "1" pads to "001" and matches the second segment. An ID with no underscore has no later
        // segment and returns false. A charaId longer than three characters is not truncated, so
        // it only matches an equally long segment.
        string[] args = eventId.Split('_');

        for (int i = 1; i < args.Length; i++) {
            if (args[i] == charaId.PadLeft(3, '0')) {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// イベント画面のシーンコルーチンを開始する。
    /// </summary>
    /// <param name="ev">イベントデータ</param>
    /// <param name="autoSave">プレイ後にオートセーブをするかどうか</param>
    /// <param name="skipCurtainFade">幕が上がるまで待たないかどうか</param>
    /// <returns></returns>
    public IEnumerator PlayEvent(Event ev, bool autoSave = false, bool skipCurtainFade = false) {

        // Runs before the registration check below, so the marker is disabled even for IDs that
        // are not registered.
        OffScreenArrowMarker.Instance.SetMoveCenterMarkEnable(false, true);

        // An unregistered ID still reaches PlayEventRequest below. It just doesn't update
        // CurrentEvent or skip the guide.
        if (eventExist(ev.Id)) {
            CurrentEvent = ev;
            DebugMenu.PutTMPLog(string.Format("イベント {0} ({1}) を再生します", ev.Id,ev.EngineId));

            SimpleGuideController.Instance.SkipShowGuideOnce();
        }
        // If the talent plan page is open, its shop shortcut is closed before the drama starts.
        if (Browser.ExistPage(PageID.TalentPlanGame)) {
            FindObjectOfType<TalentPlanGame>().CloseShopShortCut();
        }
        // The results of two card bag checks are forwarded as the second and third arguments of
        // PlayEventRequest.
        var mew = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CheckCardInCardBag(18);
        var rex = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CheckCardInCardBag(12);

        // Stays None if the request promise is rejected, because the Then callback never runs; the
        // switch below then takes the default branch.
        DraEventDramaView.RequestResult result = DraEventDramaView.RequestResult.None;
        // AsCoroutine lets this coroutine wait on the request promise. The Then callback stores
        // the view's result for the switch below.
        yield return DraEventDramaView.PlayEventRequest(ev.Id, 
            mew, 
            rex, 
            GiveUpBattleFlag, 
            autoSave, 
            false)
            .Then(res => result = res).AsCoroutine();
        // The curtain is handled only after the request has completed. Either the fade is cut
        // short, or the coroutine waits until IsCurtainFading turns false.
        if (skipCurtainFade) {
            MonoSingleton<AppBrowser>.Instance.SkipCurtainFade();
        } else {
            yield return new WaitUntil(() => !MonoSingleton<AppBrowser>.Instance.IsCurtainFading);
        }

        GiveUpBattleFlag = false;

        switch (result) {
            case DraEventDramaView.RequestResult.DrNativeDisabled:
                DebugMenu.PutTMPLog("エンジンは起動していません");
                break;
            case DraEventDramaView.RequestResult.EngineNotReady:
                DebugMenu.PutTMPLog("エンジンは初期化していません");
                break;
            case DraEventDramaView.RequestResult.HashNotFound:
                DebugMenu.PutTMPLog("イベント：" + ev.Id + " は見つかりませんでした");
                break;
            case DraEventDramaView.RequestResult.Pause:
                DebugMenu.PutTMPLog(string.Format("イベント {0} ({1}) を一時停止しました", ev.Id, ev.EngineId));
                break;
            // Only a successful play frees memory: the sprite cache is cleared, unused assets are
            // released with a delay, and then a full managed collection runs. Pause and failure
            // results only log.
            case DraEventDramaView.RequestResult.Success:
                DebugMenu.PutTMPLog(string.Format("イベント {0} ({1}) を再生しました", ev.Id, ev.EngineId));
                DebugMenu.PutTMPLog("イベント素材関連廃棄");
                SpriteManager.Instance.ClearCache();
                GameManager.Instance.ReleaseUnusedAssetDelay();
                Debug.Log("[EventManager]Sytem.GC");
                System.GC.Collect();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// イベントの勝敗フラグをゲットする
    /// </summary>
    /// <remarks>
    /// プレイ完了前に呼ぶとだめです。"Pause"で元に戻します。
    /// </remarks>
    public Msg.DraEventDrama.Types.Result EventResult => DraEventDramaView.Result;
    /// <summary>
    /// Serialized as "1" or "0" by GetVsMonokumaVictory and restored by SetVsMonokumaVictory.
    /// </summary>
    public bool VsMonokumaVictory;

    private bool eventExist(string id) {
        // True when the ID is a key in any of the eight dictionaries. PlayEvent uses it to decide
        // whether CurrentEvent and the guide skip are updated.
        return IndividualEvents.ContainsKey(id) || StoryEvents.ContainsKey(id) || FriendEvents.ContainsKey(id) || SrEvents.ContainsKey(id) || UrEvents.ContainsKey(id) || SeasonEvents.ContainsKey(id) || HappenEvents.ContainsKey(id) || TutorialEvents.ContainsKey(id);
    }
    #endregion

    /// <summary>
    /// イベントギャラリーで再生できるイベント群を取得する
    /// </summary>
    public List<IEventGalleryEvent> GetCharacterEventGalleryDataBySpriteId(string charaId) {
        // Gathers friend, season, SR and UR events featuring the character, in that order, with
        // each dictionary's entries in its own enumeration order. Individual, story, happening and
        // tutorial events are never included.
        var r = FriendEvents.Where(data => IsCharaInEvent(data.Key, charaId))
            .Select(data => data.Value as IEventGalleryEvent)
            .Concat(SeasonEvents.Where(data => IsCharaInEvent(data.Key, charaId))
                .Select(data => data.Value as IEventGalleryEvent))
            .Concat(SrEvents.Where(data => IsCharaInEvent(data.Key, charaId))
                .Select(data => data.Value as IEventGalleryEvent))
            .Concat(UrEvents.Where(data => IsCharaInEvent(data.Key, charaId))
                .Select(data => data.Value as IEventGalleryEvent));
        return r.ToList();
    }

    /// <summary>
    /// キャラのイベントを再生した個数を取得する
    /// </summary>
    public int GetCharacterPlayedEventCount(string charaSpriteId) {
        // Counts by gallery ownership in EventGallerySaveData, not by the played sets kept in this
        // class. The result can therefore differ from what the played-event files hold.
        var friendEventCount = FriendEvents.Where(data => IsCharaInEvent(data.Key, charaSpriteId) && Singleton<EventGallerySaveData>.Instance.OwnGalleryEvent(data.Key)).Count();
        var seasonEventCount = SeasonEvents.Where(data => IsCharaInEvent(data.Key, charaSpriteId) && Singleton<EventGallerySaveData>.Instance.OwnGalleryEvent(data.Key)).Count();
        var srEventCount = SrEvents.Where(data => IsCharaInEvent(data.Key, charaSpriteId) && Singleton<EventGallerySaveData>.Instance.OwnGalleryEvent(data.Key)).Count();
        var urEventCount = UrEvents.Where(data => IsCharaInEvent(data.Key, charaSpriteId) && Singleton<EventGallerySaveData>.Instance.OwnGalleryEvent(data.Key)).Count();

        return friendEventCount + seasonEventCount + srEventCount + urEventCount;
    }

    public int GetPlayedTrainingcampEventCount() {
        // Friend events listed in FriendEvent.GeneralEvents are excluded. Season, SR and UR events
        // count whenever they are owned in the gallery, with no character filter.
        var friendEventCount = FriendEvents.Where(data => FriendEvent.GeneralEvents.Contains(data.Key) == false && Singleton<EventGallerySaveData>.Instance.OwnGalleryEvent(data.Key)).Count();
        var seasonEventCount = SeasonEvents.Where(data => Singleton<EventGallerySaveData>.Instance.OwnGalleryEvent(data.Key)).Count();
        var srEventCount = SrEvents.Where(data => Singleton<EventGallerySaveData>.Instance.OwnGalleryEvent(data.Key)).Count();
        var urEventCount = UrEvents.Where(data => Singleton<EventGallerySaveData>.Instance.OwnGalleryEvent(data.Key)).Count();
        return friendEventCount + seasonEventCount + srEventCount + urEventCount;
    }

    public Dictionary<string, Event> GetAllEventGalleryEvents() {
        // Each table is copied into a dictionary and the four are concatenated. The final
        // ToDictionary throws ArgumentException if the same ID appears in more than one of those
        // tables.
        return FriendEvents.ToDictionary(e => e.Key, e => e.Value as Event)
                .Concat(SrEvents.ToDictionary(e => e.Key, e => e.Value as Event))
                .Concat(UrEvents.ToDictionary(e => e.Key, e => e.Value as Event))
                .Concat(SeasonEvents.ToDictionary(e => e.Key, e => e.Value as Event)).ToDictionary(e => e.Key, e => e.Value);
    }

    #region 友人
    #region フィールド
    /// <summary>
    /// The friend and Danran tables are parsed together into FriendEvents. Only FriendTable is
    /// emptied afterwards.
    /// </summary>
    public string FriendTable = string.Empty;
    public string DanranTable = string.Empty;

    public Dictionary<string, FriendEvent> FriendEvents { get; } = new Dictionary<string, FriendEvent>();
    /// <summary>
    /// Holds stat changes for general friend events only, keyed by event ID and filled from columns
    /// 9 to 14 of their table rows.
    /// </summary>
    public Dictionary<string, EventPropertyData> GeneralFriendProperties = new Dictionary<string, EventPropertyData>();
    #region 特別イベント
    private HashSet<int> playedFriendEvents = new HashSet<int>();
    #endregion
    #region キャラID
    /// <summary>
    /// GetFriendEvents returns an event featuring any of these three character IDs only when that
    /// same ID is the one requested.
    /// </summary>
    private readonly string ENOSHIMA = "115";
    private readonly string KAMUKURA = "136";
    private readonly string VELLALIX = "138";
    #endregion
    #endregion

    /// <summary>
    /// 友人イベントの初期化。
    /// </summary>
    public void InitializeFriendEvent() {
        // Line count of FriendTable alone. In the joined rows array, this index is the first line
        // of DanranTable, its header, which the check below skips. Example: a FriendTable with a
        // header and two events has three lines, so rows 1 and 2 are friend events and row 3 is
        // the Danran header.
        int friendEventCount = FriendTable.Split('\n').Length;
        var rows = FriendTable.Split('\n').Concat(DanranTable.Split('\n')).ToArray();
        for (int i = 1; i < rows.Length; i++) {
            var args = rows[i].Split(',');
            string Flag = args[0];
            string Id = args[1];

            // Rows whose first or second field is empty are skipped. Every row still needs at
            // least two comma-separated fields, or args[1] throws.
            if (Flag.Equals(string.Empty) || Id.Equals(string.Empty) || i == friendEventCount) {
                continue;
            }
            // A duplicate ID keeps the first row's event and logs an error. This holds across the
            // friend and Danran tables too.
            if (FriendEvents.ContainsKey(Id)) {
                Debug.LogError(string.Format("ID: {0} は既に登録した", Id));
                continue;
            }


            string title = args[2];
            // Trimmed so trailing whitespace at the line end doesn't become part of the last
            // character ID. A value containing '|' yields several fixed IDs, e.g. "001|002"
            // becomes ["001", "002"].
            string factore = args[3].Trim();
            int engineId = DraEventDramaView.GetEventHash(Id);
            // The second underscore-separated segment of the ID, or empty when the ID has no
            // underscore.
            string subId = (Id.Split('_').Length > 1) ? Id.Split('_')[1] : string.Empty;
            List<string> charaFixedId;
            if (factore.Contains("|")) {
                charaFixedId = factore.Split('|').ToList();
            } else {
                charaFixedId = new List<string>();
                charaFixedId.Add(factore);
            }

            FriendEvent friendEvent = new FriendEvent(Id, engineId, title, subId, charaFixedId);

            FriendEvents.Add(Id, friendEvent);

            if (FriendEvent.GeneralEvents.Contains(Id)) {
                // A failed parse leaves that stat at 0, but the columns must exist or indexing
                // args throws. The duplicate check above keeps GeneralFriendProperties.Add from
                // seeing the same ID twice.
                int.TryParse(args[9], out int eStr);
                int.TryParse(args[10], out int eVit);
                int.TryParse(args[11], out int eInt);
                int.TryParse(args[12], out int eEnd);
                int.TryParse(args[13], out int eAgi);
                int.TryParse(args[14], out int eLck);
                EventPropertyData eventPropertyData = new EventPropertyData() {
                    Property = new GrothTable() {
                        eStr = eStr,
                        eVit = eVit,
                        eInt = eInt,
                        eEnd = eEnd,
                        eAgi = eAgi,
                        eLck = eLck
                    }
                };
                GeneralFriendProperties.Add(Id, eventPropertyData);
            }
        }

        FriendTable = string.Empty;
    }

    /// <summary>
    /// 指定した条件に合致する友人イベントを返す
    /// </summary>
    /// <param name="charaId">キャラID</param>
    /// <param name="unplayed">未再生</param>
    /// <returns>イベントデータのリスト</returns>
    public List<FriendEvent> GetFriendEvents(string charaId, bool unplayed) {
        // unplayed true keeps events whose save ID is not in playedFriendEvents; false keeps only
        // played ones. Example: requesting "001" drops an event "X_001_115" because it also
        // features ENOSHIMA, while requesting "115" keeps it.
        return FriendEvents.Select(data => data.Value)
            .Where(data => IsCharaInEvent(data.Id, charaId))
            .Where(data => unplayed == (playedFriendEvents.Contains(data.SaveId) == false))
            .Where(data => charaId.Equals(ENOSHIMA) || (IsCharaInEvent(data.Id, ENOSHIMA) == false))
            .Where(data => charaId.Equals(KAMUKURA) || (IsCharaInEvent(data.Id, KAMUKURA) == false))
            .Where(data => charaId.Equals(VELLALIX) || (IsCharaInEvent(data.Id, VELLALIX) == false))
            .ToList();
    }

    /// <summary>
    /// 指定した友人イベントをランダムに取得する
    /// </summary>
    /// <param name="charaId">キャラID</param>
    /// <param name="ev">イベントデータ</param>
    /// <returns>取得に成功したら true, 失敗したら false</returns>
    public bool TryGetRandomFriendEvent(string charaId, out FriendEvent ev) {
        // When no unplayed event matches, the fallback picks from the general events without
        // checking the played set, so a general event can be returned again.
        ev = null;

        if (FriendEvents.Count == 0) {
            return false;
        }

        var list = GetFriendEvents(charaId, true);

        if (list.Count > 0) {
            // Picks uniformly among the unplayed candidates for this character.
            int index = new System.Random().Next(list.Count);
            ev = list[index];
            return true;
        } else {
            bool transitResult = TryGetRandomGeneralFriendEvent(out var eve);
            ev = eve;
            return transitResult;
        }
    }

    /// <summary>
    /// 全ての経験イベントを返す。
    /// </summary>
    /// <returns>経験イベントのリスト</returns>
    public List<FriendEvent> GetGeneralFriendEvents() {
        List<FriendEvent> list = new List<FriendEvent>();

        // Follows the order of FriendEvent.GeneralEvents. IDs listed there but absent from the
        // loaded tables are skipped.
        foreach (var item in FriendEvent.GeneralEvents) {
            if (FriendEvents.TryGetValue(item, out FriendEvent d)) {
                list.Add(d);
            }
        }

        return list;
    }

    /// <summary>
    /// 指定した経験イベントをランダムに取得する
    /// </summary>
    /// <param name="ev">イベントデータ</param>
    /// <returns>取得に成功したら true, 失敗したら false</returns>
    public bool TryGetRandomGeneralFriendEvent(out FriendEvent ev) {
        ev = null;

        if (FriendEvents.Count == 0) {
            return false;
        }

        List<FriendEvent> list = GetGeneralFriendEvents();

        if (list.Count > 0) {
            int index = new System.Random().Next(list.Count);
            ev = list[index];
            return true;
        } else {
            return false;
        }
    }

    #region セーブ
    /// <summary>
    /// Relative path under PersistentDataPath; each event category has its own file in the Event
    /// folder.
    /// </summary>
    string friendSaveData => Path.Combine("Event", "Friend.dat");

    /// <summary>
    /// 友人イベントのセーブをロードする
    /// </summary>
    public void LoadFriendSaveData() {
        // Values are added to the existing set. An empty text loads nothing, and any field that
        // int.Parse rejects throws FormatException.
        string serializedData = SimpleSaveTextFile.ReadTextFromMemory(friendSaveData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        if (!string.Equals(serializedData, string.Empty)) {
            foreach (string data in serializedData.Split(',')) {
                playedFriendEvents.Add(int.Parse(data));
            }
        }
    }

    /// <summary>
    /// プレイ済み友人イベントとして記録する
    /// </summary>
    /// <param name="hash">イベントセーブID</param>
    public void AddPlayedFriendEvent(int hash) {
        playedFriendEvents.Add(hash);
    }

    public void DebugPlayedAllFriendEvents() {
        playedFriendEvents.Clear();
        // Replaces the played set with the save ID of every loaded friend event and stocks the
        // save text.
        foreach (var item in FriendEvents.Select(e => e.Value.SaveId)) {
            playedFriendEvents.Add(item);
        }
        WriteFriendSaveData();
    }


    public void ResetPlayedFriendEvents() {
        playedFriendEvents.Clear();
        WriteFriendSaveData();
    }

    public void WriteFriendSaveData() {
        // The set's enumeration order decides the written order. Loading rebuilds a set, so the
        // order doesn't matter when reading back.
        string serializedData = string.Join(",", playedFriendEvents);
        SimpleSaveTextFile.StockTextInMemory(friendSaveData, serializedData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
    }
    #endregion
    #endregion 友人


    #region ハプニング
    /// <summary>
    /// When not None, the next CanPlayHappenEvent returns the happening with this title instead of
    /// rolling, and then resets this to None.
    /// </summary>
    public HappenEvent.Titles DebugForcePlayHappenEventNextTurn = HappenEvent.Titles.None;
    #region 再生済みフラグ
    private HashSet<int> playedHappenEvents = new HashSet<int>();
    #endregion
    #region データ
    /// <summary>
    /// happenProperties holds each rank's base, increment and cap from HappenPropertyTable.
    /// happenProbabilities holds the current values, which grow with each AddHappenProbabilities
    /// call and are compared with a 0–100 roll.
    /// </summary>
    private Dictionary<HappenEvent.Ranks, HappenProperty> happenProperties = new Dictionary<HappenEvent.Ranks, HappenProperty>();
    private Dictionary<HappenEvent.Ranks, float> happenProbabilities = new Dictionary<HappenEvent.Ranks, float>();
    public string HappenTable = string.Empty;
    public string HappenPropertyTable = string.Empty;
    #endregion
    #region イベントテーブル
    public Dictionary<string, HappenEvent> HappenEvents { get; } = new Dictionary<string, HappenEvent>();
    #endregion

    /// <summary>
    /// セーブデータを文字列にして返す。
    /// セーブデータのフォーマットは "ProbabilityA,ProbabilityB,ProbabilityC," としてリソース全て保存。
    /// </summary>
    /// <returns>セーブデータ用文字列</returns>
    public string GetHappenProbabilitiesSavedata() {
        // Produces five fields: the four probabilities in invariant culture, then 1 or 0 for
        // playedEasterSurgery. Example: A=10, B=25.5, C=40, Easter=3 with surgery played gives
        // "10,25.5,40,3,1". Probabilities follow the dictionary's enumeration order, and
        // SetHappenProbabilitiesSavedata reads them back by position.
        string saveData = "";
        foreach (var item in happenProbabilities) {
            saveData += string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},", item.Value);
        }
        saveData += this.playedEasterSurgery ? "1" : "0";
        return saveData;
    }

    /// <summary>
    /// セーブデータから発生リソースに変換する。
    /// </summary>
    /// <param name="data">セーブデータ</param>
    /// <remarks>
    /// セーブデータのフォーマットは "ProbabilityA,ProbabilityB,ProbabilityC," とすること。
    /// </remarks>
    public void SetHappenProbabilitiesSavedata(string data) {
        // en-US parsing matches the invariant-culture output of GetHappenProbabilitiesSavedata;
        // both use '.' as the decimal separator.
        var culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
        var args = data.Split(',');
        // Only the five-field layout is accepted. Any other field count resets every rank to its
        // base probability and clears playedEasterSurgery.
        if (args.Length == 5) {
            // Field i goes to rank value i + 1, so RankA to RankEaster must be values 1 to 4 in
            // the order the probabilities were written. Parsing stops at the first bad field:
            // ranks already read keep their new value and the rest keep their current one.
            for (int i = 0; i < 4; i++) {
                if (float.TryParse(
                    args[i],
                    System.Globalization.NumberStyles.Float,
                    culture,
                    out float tmp)) {
                    this.happenProbabilities[(HappenEvent.Ranks)(i + 1)] = tmp;
                } else {
                    break;
                }
            }
            // A non-numeric fifth field leaves playedEasterSurgery unchanged, and any number other
            // than 1 sets it false.
            if (int.TryParse(args[4], out int playedEasterSurgery)) {
                this.playedEasterSurgery = (playedEasterSurgery == 1);
            }
        } else {
            // 6thから間違って旧フォーマットに上書きしていたので、ここで5番目がなかったら更新
            this.ResetAllHappenProbabilities();
        }
    }

    /// <summary>
    /// ハプニング発生確率を文字列で取得
    /// </summary>
    public string GetHappenProbabilities => string.Format("A: {0:N1}％、B: {1:N1}％、C: {2:N1}％、Easter: {3:N1}%",
        happenProbabilities[HappenEvent.Ranks.RankA],
        happenProbabilities[HappenEvent.Ranks.RankB],
        happenProbabilities[HappenEvent.Ranks.RankC],
        happenProbabilities[HappenEvent.Ranks.RankEaster]);

    /// <summary>
    /// 指定したランクのハプニング発生確率を取得する
    /// </summary>
    /// <param name="rank">ランク</param>
    /// <returns>指定した確率（100が最大）</returns>
    public float GetHappenProbability(HappenEvent.Ranks rank) {
        // The indexer throws KeyNotFoundException for a rank that InitializeHappenEvent did not
        // add, such as None.
        return happenProbabilities[rank];
    }

    /// <summary>
    /// 指定したランクのハプニング発生確率をセットする
    /// </summary>
    /// <param name="rank">ランク</param>
    /// <param name="value">確率（100が最大）</param>
    public void SetHappenProbability(HappenEvent.Ranks rank, float value) {
        happenProbabilities[rank] = value;
    }

    /// <summary>
    /// 指定したランクのハプニング発生確率をリセットする
    /// </summary>
    /// <param name="rank">ランク</param>
    public void ResetHappenProbability(HappenEvent.Ranks rank) {
        // The rank must already be in happenProperties, so this only works after
        // InitializeHappenEvent.
        happenProbabilities[rank] = happenProperties[rank].BaseProbability;
    }

    /// <summary>
    /// すべてのランクのハプニング発生確率をリセットする
    /// </summary>
    public void ResetAllHappenProbabilities() {
        // Steps through every enum value from RankA to RankEaster by increment, so each value in
        // that range needs an entry in happenProperties.
        for (var r = HappenEvent.Ranks.RankA; r <= HappenEvent.Ranks.RankEaster; r++) {
            this.ResetHappenProbability(r);
        }
        this.playedEasterSurgery = false;
    }

    /// <summary>
    /// 週末発生確率をそれぞれ変動させる
    /// </summary>
    public void AddHappenProbabilities() {
        // Each rank gains its Addition. Ranks B and C gain it a second time, scaled by the
        // present's HappendEvent percentage, and then every rank is capped at MaxProbability.
        // Example: RankB at 20 with Addition 2, HappendEvent 50 and a cap of 30 gives 20 + 2 + 2 ×
        // 50 / 100 = 23.
        for (var r = HappenEvent.Ranks.RankA; r <= HappenEvent.Ranks.RankEaster; r++) {

            happenProbabilities[r] += happenProperties[r].Addition;

            if (r == HappenEvent.Ranks.RankB) {
                happenProbabilities[r] += (happenProperties[r].Addition) * MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.HappendEvent / 100f;
            }
            if (r == HappenEvent.Ranks.RankC) {
                happenProbabilities[r] += (happenProperties[r].Addition) * MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.HappendEvent / 100f;
            }

            if (happenProbabilities[r] > happenProperties[r].MaxProbability) {
                happenProbabilities[r] = happenProperties[r].MaxProbability;
            }
        }
    }

    #region 初期化
    /// <summary>
    /// ハプニングイベントを初期化する。
    /// </summary>
    public void InitializeHappenEvent() {
        // Probabilities in the property table are parsed with en-US rules, so '.' is the decimal
        // separator whatever the device culture.
        var culture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
        var rows = HappenTable.Split('\n');
        for (int i = 1; i < rows.Length; i++) {
            var args = rows[i].Split(',');
            string flag = args[0];
            string Id = args[1];

            if (flag.Equals(string.Empty) || Id.Equals(string.Empty)) {
                continue;
            }
            if (HappenEvents.ContainsKey(Id)) {
                Debug.LogError(string.Format("ID: {0} は既に登録した", Id));
                continue;
            }

            int engineId = DraEventDramaView.GetEventHash(Id);
            // The rank comes from "Rank" plus column 3, e.g. "A" gives RankA. A failed parse
            // leaves rank at the enum's default value.
            System.Enum.TryParse("Rank" + args[3], out HappenEvent.Ranks rank);
            HappenEvent happenEvent = new HappenEvent(Id, engineId, rank);

            HappenEvents.Add(Id, happenEvent);
        }

        HappenTable = string.Empty;

        rows = HappenPropertyTable.Split('\n');
        for (int i = 1; i < rows.Length; i++) {
            var args = rows[i].Split(',');
            // Rows whose first column doesn't name a rank are skipped, blank lines included.
            // TryParse failures in the other columns leave prob, add or max at 0.
            if (System.Enum.TryParse("Rank" + args[0], out HappenEvent.Ranks rank)) {
                float.TryParse(args[1], System.Globalization.NumberStyles.Float, culture, out float prob);
                float.TryParse(args[2], System.Globalization.NumberStyles.Float, culture, out float add);
                int.TryParse(args[3], out int max);
                HappenProperty happenProperty = new HappenProperty(rank, prob, add, max);

                happenProperties.Add(rank, happenProperty);
            }
        }

        HappenPropertyTable = string.Empty;

        // All four ranks need a row in the property table, otherwise this indexer throws
        // KeyNotFoundException. These Add calls also make the method fail on a second run.
        happenProbabilities.Add(HappenEvent.Ranks.RankA, happenProperties[HappenEvent.Ranks.RankA].BaseProbability);
        happenProbabilities.Add(HappenEvent.Ranks.RankB, happenProperties[HappenEvent.Ranks.RankB].BaseProbability);
        happenProbabilities.Add(HappenEvent.Ranks.RankC, happenProperties[HappenEvent.Ranks.RankC].BaseProbability);
        happenProbabilities.Add(HappenEvent.Ranks.RankEaster, happenProperties[HappenEvent.Ranks.RankEaster].BaseProbability);

        DebugForcePlayHappenEventNextTurn = HappenEvent.Titles.None;
    }
    #endregion
    /// <summary>
    /// 指定のランクのハプニングイベントが再生できるかどうかを取得する。
    /// </summary>
    /// <param name="happenEvent">イベントデータ</param>
    /// <returns>ハプニングが発生するなら true, ハプニングが無いなら false</returns>
    public bool CanPlayHappenEvent(out HappenEvent happenEvent) {

        if (DebugForcePlayHappenEventNextTurn != HappenEvent.Titles.None) {
            DebugMenu.PutTMPLog(string.Format("デバッグメニューで強制再生: {0}", DebugForcePlayHappenEventNextTurn));
            // First throws InvalidOperationException if no loaded happening has the forced title.
            // Otherwise the flag is cleared, so the force lasts one turn.
            happenEvent = HappenEvents.First(ev => ev.Value.Title == DebugForcePlayHappenEventNextTurn).Value;
            DebugForcePlayHappenEventNextTurn = HappenEvent.Titles.None;
            if (happenEvent == null || happenEvent.Rank == HappenEvent.Ranks.None) {
                return false;
            } else {
                return true;
            }
        } else {
            // One roll in [0, 100] is compared with each rank in turn, so the thresholds are not
            // additive. Example: with A=5, B=20, C=40 and a roll of 15, A fails and B passes.
            // Overall, B fires for rolls between 5 and 20, about 15 points rather than 20.
            var rnd = UnityEngine.Random.Range(0f, 100f);
            DebugMenu.PutTMPLog(string.Format("{0}、Random: {1:N2}", GetHappenProbabilities, rnd));

            // While surgery is requested and hasn't been played, the first check uses the Easter
            // probability instead of RankA's, but a success still picks a RankA event. Once that
            // branch succeeds with surgery set, playedEasterSurgery stays true until it is reset
            // or reloaded.
            bool doSurgery = MonoSingleton<DRAUserData>.Instance.IkuseiData.CharacterIkuseiPresent.SurgeryEvent;
            if ((!this.playedEasterSurgery && doSurgery) ? happenProbabilities[HappenEvent.Ranks.RankEaster] > rnd : happenProbabilities[HappenEvent.Ranks.RankA] > rnd) {
                happenEvent = pickHappen(HappenEvent.Ranks.RankA);
                this.playedEasterSurgery |= doSurgery;
            } else if (happenProbabilities[HappenEvent.Ranks.RankB] > rnd) {
                happenEvent = pickHappen(HappenEvent.Ranks.RankB);
            } else if (happenProbabilities[HappenEvent.Ranks.RankC] > rnd) {
                happenEvent = pickHappen(HappenEvent.Ranks.RankC);
            } else {
                happenEvent = null;
            }

            // pickHappen returns null when the rank has no events, so a successful roll can still
            // return false.
            if (happenEvent == null || happenEvent.Rank == HappenEvent.Ranks.None) {
                return false;
            } else {
                return true;
            }
        }
    }

    HappenEvent pickHappen(HappenEvent.Ranks rank) {
        // Shuffles all happenings by ordering on fresh GUIDs and takes the first one of the rank;
        // with no match, FirstOrDefault yields a default pair whose Value is null. A title whose
        // requirement fails triggers a new shuffle through recursion: an empty card bag, nothing
        // equipped, no ikusei coins, or RunningSpd false.
        HappenEvent happenEvent = HappenEvents.OrderBy(x => Guid.NewGuid()).FirstOrDefault(e => e.Value.Rank == rank).Value;
        if (happenEvent == null) {
            return happenEvent;
        }
        if (happenEvent.Title == HappenEvent.Titles.MonodamCopy && !CopyCardGenarete()) {
            return pickHappen(rank);
        }
        if (happenEvent.Title == HappenEvent.Titles.MonodamBlacksmith && !RepairEquipment()) {
            return pickHappen(rank);
        }
        if (happenEvent.Title == HappenEvent.Titles.MonokumaThief && DRACoinManager.Instance.GetDataByEnum(CoinType.Ikusei) == 0) {
            return pickHappen(rank);
        }
        if (happenEvent.Title == HappenEvent.Titles.MonokidRunaway && !RunningSpd()) {
            return pickHappen(rank);
        }
        return happenEvent;
    }

    /// <summary>
    /// True when the card bag holds at least one card.
    /// </summary>
    private static bool CopyCardGenarete() {
        return MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag.Count > 0;
    }

    static bool RepairEquipment() {
        // An m_ID of -1 means that slot holds nothing. The method is true if either the weapon
        // slot or the armor slot holds an item.
        var wEquip = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Weapon.m_ID != -1;
        var aEquip = MonoSingleton<DRAUserData>.Instance.IkuseiData.EquipmentInfo.Armor.m_ID != -1;
        return wEquip | aEquip;
    }

    static bool RunningSpd() {
        // All three conditions must hold: no sleep action on the talent plan game, more than one
        // remaining turn, and a FirstTimeEnterDungeon file containing exactly "1".
        bool main_panel_flg = (!TalentPlanGame.Instance.onSleepAction);
        bool day_15 = DRAGameMaster.Instance.RemainTurn > 1;
        bool first = SimpleSaveTextFile.ReadTextFromMemory("FirstTimeEnterDungeon.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte) == "1";
        return (main_panel_flg) && (day_15) && (first);
    }

    /// <summary>
    /// ハプニングイベントで増減する能力
    /// </summary>
    /// <returns></returns>
    public EventPropertyData GetHappenPropertyData() {
        // Reads the stat and fragment deltas that the drama view exposes. Each listed key must be
        // present, or the indexer throws KeyNotFoundException.
        Dictionary<Msg.DraEventDrama.Types.Param, int> parameters = DraEventDramaView.Parameters;
        Dictionary<Msg.DraEventDrama.Types.Fragment, int> fragments = DraEventDramaView.Fragments;

        EventPropertyData eventPropertyData = new EventPropertyData(new GrothTable() {
            eHp = parameters[Msg.DraEventDrama.Types.Param.ParamHp],
            eStr = parameters[Msg.DraEventDrama.Types.Param.ParamStr],
            eVit = parameters[Msg.DraEventDrama.Types.Param.ParamVit],
            eInt = parameters[Msg.DraEventDrama.Types.Param.ParamInt],
            eEnd = parameters[Msg.DraEventDrama.Types.Param.ParamEnd],
            eAgi = parameters[Msg.DraEventDrama.Types.Param.ParamAgi],
            eLck = parameters[Msg.DraEventDrama.Types.Param.ParamLck]
        }, fragments[Msg.DraEventDrama.Types.Fragment.Red], fragments[Msg.DraEventDrama.Types.Fragment.Blue], fragments[Msg.DraEventDrama.Types.Fragment.Green]);

        return eventPropertyData;
    }

    public EventPropertyData CreateHappenPropertyData(int parameter, int fragment) {
        // Puts one value into all seven stats and another into all three fragments. Example: (5,
        // 2) gives +5 to every stat and 2 of each fragment.
        EventPropertyData eventPropertyData = new EventPropertyData(new GrothTable() {
            eHp = parameter,
            eStr = parameter,
            eVit = parameter,
            eInt = parameter,
            eEnd = parameter,
            eAgi = parameter,
            eLck = parameter
        }, fragment, fragment, fragment);

        return eventPropertyData;
    }

    #region セーブ
    string happenSaveData => Path.Combine("Event", "Happen.dat");

    /// <summary>
    /// ハプニング用セーブデータをロードする。
    /// </summary>
    public void LoadHappenSaveData() {
        // Same format and rules as the friend save: comma-joined save IDs, each read with
        // int.Parse.
        string serializedData = SimpleSaveTextFile.ReadTextFromMemory(happenSaveData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        if (!string.Equals(serializedData, string.Empty)) {
            foreach (string data in serializedData.Split(',')) {
                playedHappenEvents.Add(int.Parse(data));
            }
        }
    }

    /// <summary>
    /// プレイ済みハプニングイベントとして記録する
    /// </summary>
    /// <param name="hash">イベントセーブID</param>
    public void AddPlayedHappenEvent(int hash) {
        playedHappenEvents.Add(hash);
    }

    public void ResetPlayedHappenEvents() {
        playedHappenEvents.Clear();
        WriteHappenSaveData();
    }

    public void WriteHappenSaveData() {
        string serializedData = string.Join(",", playedHappenEvents);
        SimpleSaveTextFile.StockTextInMemory(happenSaveData, serializedData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
    }

    /// <summary>
    /// Stored as the fifth field of the happening probability save text rather than in Happen.dat.
    /// </summary>
    private bool playedEasterSurgery;
    #endregion
    #endregion ハプニング


    #region 個別
    #region フィールド
    /// <summary>
    /// イベントテーブル
    /// </summary>
    public string IndividualTable = string.Empty;
    /// <summary>
    /// イベントデータ
    /// </summary>
    public Dictionary<string, IndividualEvent> IndividualEvents { get; } = new Dictionary<string, IndividualEvent>();

    #region 通常イベント
    private HashSet<int> playedIndividualEvents = new HashSet<int>();
    #endregion
    #endregion 

    /// <summary>
    /// イベント初期化を行う。
    /// </summary>
    public void InitializeIndividualEvent() {
        var rows = IndividualTable.Split('\n');
        for (int i = 1; i < rows.Length; i++) {
            var args = rows[i].Split(',');
            string flag = args[0];
            string Id = args[1];

            if (flag.Equals(string.Empty) || Id.Equals(string.Empty)) {
                continue;
            }
            if (IndividualEvents.ContainsKey(Id)) {
                Debug.LogError(string.Format("ID: {0} は既に登録した", Id));
                continue;
            }

            // Columns 2 to 4 hold the type and two result codes as integers. int.Parse throws on
            // anything else, and the numbers are cast to the enums without range checks.
            string eventTypeStr = args[2];
            string resultStr = args[3];
            string resultStrForNotKitchen = args[4];

            int engineId = DraEventDramaView.GetEventHash(Id);

            IndividualEvent.Types type = (IndividualEvent.Types)int.Parse(eventTypeStr);
            IndividualEvent.Results great = (IndividualEvent.Results)int.Parse(resultStr);
            IndividualEvent.Results notKitchen = (IndividualEvent.Results)int.Parse(resultStrForNotKitchen);

            IndividualEvent individualEvent = new IndividualEvent(Id, engineId, type, great, notKitchen);

            IndividualEvents.Add(Id, individualEvent);
        }

        IndividualTable = string.Empty;
    }

    /// <summary>
    /// 指定した条件に合致する個別イベントを返す
    /// </summary>
    /// <param name="type">イベントタイプ</param>
    /// <param name="unplayed">未再生</param>
    /// <returns>イベントデータのリスト</returns>
    public List<IndividualEvent> GetIndividualEvents(IndividualEvent.Types type, bool unplayed) {
        // unplayed true keeps events of the type that are not in playedIndividualEvents; false
        // keeps only played ones.
        return IndividualEvents.Select(data => data.Value)
            .Where(data => data.Type == type)
            .Where(data => unplayed == (playedIndividualEvents.Contains(data.SaveId) == false))
            .ToList();
    }

    /// <summary>
    /// ランダムな個別イベントからイベントを取得する
    /// </summary>
    /// <returns>イベントデータ</returns>
    /// <param name="type">イベントタイプ</param>
    public IndividualEvent GetRandomIndividualEvent(IndividualEvent.Types type) {
        if (IndividualEvents.Count == 0) {
            // With no events loaded, returns a placeholder with an empty ID, engine ID 0 and
            // Results.None instead of null.
            return new IndividualEvent(string.Empty, 0, IndividualEvent.Types.General, IndividualEvent.Results.None, IndividualEvent.Results.None);
        }

        // Candidates are the unplayed events of the requested type plus the unplayed General
        // events, so General events can appear for any type.
        var list = GetIndividualEvents(type, true)
            .Concat(GetIndividualEvents(IndividualEvent.Types.General, true))
            .ToList();

        if (list.Count > 0) {
            int index = new System.Random().Next(list.Count);
            return list[index];
        } else {
            // When no candidates are left, only General events are marked unplayed again (all
            // defaults to false) and the pick is retried. The requested type's own events stay
            // played.
            ResetPlayedIndividualEvents();
            return GetRandomIndividualEvent(type);
        }
    }

    #region セーブ
    string individualSaveData => Path.Combine("Event", "Individual.dat");

    /// <summary>
    /// 個別イベントのセーブデータを初期化する。
    /// </summary>
    public void LoadIndividualSaveData() {
        // Same comma-joined integer format as the other played-event saves; values are added to
        // the existing set.
        string serializedData = SimpleSaveTextFile.ReadTextFromMemory(individualSaveData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        if (!string.Equals(serializedData, string.Empty)) {
            foreach (string data in serializedData.Split(',')) {
                playedIndividualEvents.Add(int.Parse(data));
            }
        }
    }

    /// <summary>
    /// プレイ済み個別イベントとして登録する。
    /// </summary>
    /// <param name="hash">登録する個別イベントハッシュ値</param>
    public void AddPlayedIndividualEvent(int hash) {
        playedIndividualEvents.Add(hash);
    }

    public void DebugPlayedAllIndividualEvents() {
        playedIndividualEvents.Clear();
        foreach (var item in IndividualEvents.Select(e => e.Value.SaveId)) {
            playedIndividualEvents.Add(item);
        }
        WriteIndividualSaveData();

    }

    public void ResetPlayedIndividualEvents(bool all = false) {
        // General events are always removed. all additionally clears every played individual
        // event. Either way, the save text is stocked afterwards.
        foreach (var item in IndividualEvents.Where(e => e.Value.Type == IndividualEvent.Types.General).Select(e => e.Value.SaveId)) {
            playedIndividualEvents.Remove(item);
        }
        if (all) {
            playedIndividualEvents.Clear();
        }
        WriteIndividualSaveData();
    }

    public void WriteIndividualSaveData() {
        string serializedData = string.Join(",", playedIndividualEvents);
        SimpleSaveTextFile.StockTextInMemory(individualSaveData, serializedData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
    }
    #endregion
    #endregion 個別


    #region SEASON
    #region フィールド
    public string SeasonTable = string.Empty;
    public Dictionary<string, SeasonEvent> SeasonEvents { get; } = new Dictionary<string, SeasonEvent>();
    private HashSet<int> playedSeasonEvents = new HashSet<int>();
    #endregion
    /// <summary>
    /// 季節イベントを初期化する
    /// </summary>
    public void InitializeSeasonEvent() {
        var rows = SeasonTable.Split('\n');
        for (int i = 1; i < rows.Length; i++) {
            var args = rows[i].Split(',');
            string flag = args[0];
            string Id = args[1];

            if (flag.Equals(string.Empty) || Id.Equals(string.Empty)) {
                continue;
            }
            if (SeasonEvents.ContainsKey(Id)) {
                Debug.LogError(string.Format("ID: {0} は既に登録した", Id));
                continue;
            }

            string title = args[2];
            string element = args[3];
            string changePropaties = args[4];
            string foodPlans = args[5];

            int engineId = DraEventDramaView.GetEventHash(Id);
            // The sub-kind is the digit at the fourth character of the ID; a '2' there gives
            // SubKinds value 2. A non-digit throws FormatException, and an ID shorter than four
            // characters throws IndexOutOfRangeException.
            SeasonEvent.SubKinds subKind = (SeasonEvent.SubKinds)int.Parse(Id[3].ToString());
            // Columns 3, 4 and 5 are integer fragment codes cast to SeasonEvent.Fragment, and
            // int.Parse throws on non-numeric text.
            SeasonEvent.Fragment fragment = (SeasonEvent.Fragment)int.Parse(element);
            SeasonEvent.Fragment changePropatiesFragment = (SeasonEvent.Fragment)int.Parse(changePropaties);
            SeasonEvent.Fragment foodPlansFragment = (SeasonEvent.Fragment)int.Parse(foodPlans);

            SeasonEvent seasonEvent = new SeasonEvent(Id, engineId, subKind, title, fragment, changePropatiesFragment, foodPlansFragment);

            SeasonEvents.Add(Id, seasonEvent);
        }

        SeasonTable = string.Empty;
    }

    /// <summary>
    /// 指定した条件の季節イベントを取得する
    /// </summary>
    /// <param name="subKind">サブ種別</param>
    /// <param name="charaId">キャラID</param>
    /// <returns>イベントデータ</returns>
    public SeasonEvent GetSeasonEvent(SeasonEvent.SubKinds subKind, string charaId) {
        // First throws InvalidOperationException when no season event of that sub-kind features
        // the character. HasPlayedSeasonEvent lets that exception propagate.
        return SeasonEvents.Select(data => data.Value)
            .Where(data => data.SubKind == subKind)
            .Where(data => IsCharaInEvent(data.Id, charaId))
            .First();
    }

    /// <summary>
    /// 指定された季節・キャラのイベントを再生したことがあるか
    /// </summary>
    /// <returns>再生したことがあるかどうか</returns>
    public bool HasPlayedSeasonEvent(SeasonEvent.SubKinds subKind, string charaId) {
        var seasonEvent = GetSeasonEvent(subKind, charaId);
        return playedSeasonEvents.Contains(seasonEvent.SaveId);
    }

    #region セーブ
    string seasonSaveData => Path.Combine("Event", "Season.dat");

    /// <summary>
    /// 季節イベントセーブをロードする
    /// </summary>
    public void LoadSeasonSaveData() {
        // Same parsing rules as the other Load methods: an empty text adds nothing and each field
        // must be an integer.
        string serializedData = SimpleSaveTextFile.ReadTextFromMemory(seasonSaveData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        if (!string.Equals(serializedData, string.Empty)) {
            foreach (string data in serializedData.Split(',')) {
                playedSeasonEvents.Add(int.Parse(data));
            }
        }
    }

    /// <summary>
    /// プレイ済み季節イベントとして記録する
    /// </summary>
    /// <param name="hash">イベントセーブID</param>
    public void AddPlayedSeasonEvent(int hash) {
        playedSeasonEvents.Add(hash);
    }

    public void ResetPlayedSeasonEvents() {
        playedSeasonEvents.Clear();
        WriteSeasonSaveData();
    }

    public void WriteSeasonSaveData() {
        string serializedData = string.Join(",", playedSeasonEvents);
        SimpleSaveTextFile.StockTextInMemory(seasonSaveData, serializedData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
    }
    #endregion
    #endregion SEASON

    #region SR
    #region フィールド
    /// <summary>
    /// SRイベントのパラメーターを増減するデータテーブル
    /// </summary>
    public string SrPropertyTable = string.Empty;
    /// <summary>
    /// SRイベントテーブル
    /// </summary>
    public string SrTable = string.Empty;
    /// <summary>
    /// SRイベントのパラメーターを増減するデータ
    /// </summary>
    private Dictionary<GrowType, EventPropertyData> srProperties = new Dictionary<GrowType, EventPropertyData>();
    /// <summary>
    /// SRイベントデータ
    /// </summary>
    public Dictionary<string, SrEvent> SrEvents { get; } = new Dictionary<string, SrEvent>();
    private HashSet<int> playedSrEvents = new HashSet<int>();
    #endregion

    /// <summary>
    /// SRイベントの初期化
    /// </summary>
    public void InitializeSrEvent() {
        var rows = SrTable.Split('\n');
        for (int i = 1; i < rows.Length; i++) {
            var args = rows[i].Split(',');
            string flag = args[0];
            string Id = args[1];

            if (flag.Equals(string.Empty) || Id.Equals(string.Empty)) {
                continue;
            }
            if (SrEvents.ContainsKey(Id)) {
                Debug.LogError(string.Format("ID: {0} は既に登録した", Id));
                continue;
            }

            string title = args[2];

            int engineId = DraEventDramaView.GetEventHash(Id);
            // The element is the second underscore segment of the ID. An ID without an underscore
            // throws IndexOutOfRangeException.
            string element = Id.Split('_')[1];

            SrEvent srEvent = new SrEvent(Id, engineId, title, element);

            SrEvents.Add(Id, srEvent);
        }

        SrTable = string.Empty;

        // Every row after the header is parsed with no skip check, so each row needs integers in
        // columns 2 to 9. Column 2 is the GrowType code and columns 3 to 9 are the seven values in
        // GrothTable constructor order. A repeated GrowType makes Add throw.
        rows = SrPropertyTable.Split('\n');
        for (int i = 1; i < rows.Length; i++) {
            var args = rows[i].Split(',');
            GrowType type = (GrowType)int.Parse(args[2]);
            int hp = int.Parse(args[3]);
            int str = int.Parse(args[4]);
            int vit = int.Parse(args[5]);
            int sen = int.Parse(args[6]);
            int end = int.Parse(args[7]);
            int agi = int.Parse(args[8]);
            int luk = int.Parse(args[9]);

            GrothTable table = new GrothTable(type, hp, str, vit, sen, end, agi, luk);
            // SR property entries always carry 0 for all three fragments.
            srProperties.Add(type, new EventPropertyData(table, 0, 0, 0));
        }

        SrPropertyTable = string.Empty;
    }

    /// <summary>
    /// 指定した条件のSRイベントを取得する
    /// </summary>
    /// <param name="charaId">キャラID</param>
    /// <returns>イベントデータ</returns>
    public SrEvent GetSrEvent(string charaId) {
        // Matches MainCharacterId against the zero-padded ID, e.g. "7" becomes "007". First throws
        // when no SR event matches.
        return SrEvents.Select(data => data.Value)
            .Where(data => data.MainCharacterId == charaId.PadLeft(3, '0'))
            .First();
    }

    /// <summary>
    /// 指定されたキャラのSRイベントを再生したことがあるか
    /// </summary>
    /// <returns>再生したことがあるかどうか</returns>
    public bool HasPlayedSrEvent(string charaId) {
        // Throws through GetSrEvent when the character has no SR event.
        int saveId = GetSrEvent(charaId).SaveId;
        return playedSrEvents.Contains(saveId);
    }

    #region セーブ
    string srSaveData => Path.Combine("Event", "Sr.dat");

    public void LoadSrSaveData() {
        // Same parsing rules as the other Load methods.
        string serializedData = SimpleSaveTextFile.ReadTextFromMemory(srSaveData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        if (!string.Equals(serializedData, string.Empty)) {
            foreach (string data in serializedData.Split(',')) {
                playedSrEvents.Add(int.Parse(data));
            }
        }
    }

    /// <summary>
    /// プレイ済みSRイベントとして記録する
    /// </summary>
    /// <param name="hash">イベントセーブID</param>
    public void AddPlayedSrEvent(int hash) {
        playedSrEvents.Add(hash);
    }

    public void ResetPlayedSrEvents() {
        playedSrEvents.Clear();
        WriteSrSaveData();
    }

    public void WriteSrSaveData() {
        string serializedData = string.Join(",", playedSrEvents);
        SimpleSaveTextFile.StockTextInMemory(srSaveData, serializedData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
    }
    #endregion

    /// <summary>
    /// SRイベントごとの変動する能力を取得する。
    /// </summary>
    public EventPropertyData GetSrPropertyData(GrowType type) {
        // Returns new GrothTable and EventPropertyData objects built from the stored entry rather
        // than the stored instance. An unknown GrowType throws KeyNotFoundException.
        if (srProperties.TryGetValue(type, out var val)) {
            GrothTable table = new GrothTable();
            table.Add(val.Property);

            return new EventPropertyData(table, val.FragmentRed, val.FragmentBlue, val.FragmentGreen);
        } else {
            throw new KeyNotFoundException(type.ToString() + " が見つかりませんでした");
        }
    }
    #endregion SR

    #region Story
    #region フィールド

    public string StoryTable = string.Empty;

    public Dictionary<string, StoryEvent> StoryEvents { get; } = new Dictionary<string, StoryEvent>();

    HashSet<int> playedStoryEvents = new HashSet<int>();

    /// <summary>
    /// Maps each story title to its event ID. InitializeStoryEvent fills it, and GetStoryEvent
    /// resolves titles through it.
    /// </summary>
    Dictionary<StoryEvent.Titles, string> storyEventTitles = new Dictionary<StoryEvent.Titles, string>();

    /// <summary>
    /// Both levels are saved together in Fragment.dat as two integers.
    /// </summary>
    StoryEvent.Titles fragmentStoryEventLevel = StoryEvent.Titles.None;
    StoryEvent.Titles fragmentStoryEventMessageLevel = StoryEvent.Titles.None;
    #endregion

    public string GetVsMonokumaVictory() {
        if (!VsMonokumaVictory) {
            return "0";
        } else {
            return "1";
        }
    }

    public void SetVsMonokumaVictory(string data) {
        // Only the exact string "1" sets the flag; any other text, "true" included, clears it.
        VsMonokumaVictory = data.Equals("1");
    }

    string fragmentStoryEventSaveData => Path.Combine("Event", "Fragment.dat");
    /// <summary>
    /// ユーザーが見ている Fragment of Hope ストーリーレベル
    /// </summary>
    public StoryEvent.Titles FragmentStoryEventLevel {
        get => fragmentStoryEventLevel;
        // Example: 3 is stored as 6 and 15 as 12, while None is kept as is.
        set {
            // None以外は6～12の範囲に収める
            fragmentStoryEventLevel = (value == StoryEvent.Titles.None) ? value :
                (StoryEvent.Titles)Mathf.Clamp((int)value, 6, 12);
            // Every assignment, including those made by LoadStorySaveData, stocks Fragment.dat and
            // immediately calls StoreSaveData.
            writeFragmentStoryEventSaveData();
        }
    }
    /// <summary>
    /// ユーザーに表示した Fragment of Hope ストーリーメッセージのレベル
    /// </summary>
    /// <value></value>
    public StoryEvent.Titles FragmentStoryEventMessageLevel {
        get => fragmentStoryEventMessageLevel;
        set {
            // None以外は6～12の範囲に収める
            fragmentStoryEventMessageLevel = (value == StoryEvent.Titles.None) ? value :
                (StoryEvent.Titles)Mathf.Clamp((int)value, 6, 12);
            writeFragmentStoryEventSaveData();
        }
    }


    #region 初期化
    /// <summary>
    /// ストーリーイベントを初期化する。開始時にテーブルから初期化
    /// </summary>
    public void InitializeStoryEvent() {
        var rows = StoryTable.Split('\n');
        for (int i = 1; i < rows.Length; i++) {
            var args = rows[i].Split(',');
            string flag = args[0];
            string Id = args[1];

            if (flag.Equals(string.Empty) || Id.Equals(string.Empty)) {
                continue;
            }
            if (StoryEvents.ContainsKey(Id)) {
                Debug.LogError("ID: " + Id + " は既に登録した");
                continue;
            }

            int engineId = DraEventDramaView.GetEventHash(Id);
            StoryEvent storyEvent = new StoryEvent(Id, engineId);

            StoryEvents.Add(Id, storyEvent);

            // Add throws ArgumentException if two story rows produce the same title, because each
            // title must map to one ID.
            storyEventTitles.Add(storyEvent.Title, Id);
        }

        StoryTable = string.Empty;
    }
    #region セーブ・ロード
    #region ストーリー
    string storySaveData => Path.Combine("Event", "Story.dat");
    /// <summary>
    /// ストーリーイベント用のデータと入力からフラグを復元する。
    /// </summary>
    public void LoadStorySaveData() {
        // Played story IDs use the same comma-joined integer format as the other saves.
        string serializedData = SimpleSaveTextFile.ReadTextFromMemory(this.storySaveData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        if (!string.Equals(serializedData, string.Empty)) {
            foreach (string data in serializedData.Split(',')) {
                playedStoryEvents.Add(int.Parse(data));
            }
        }
        serializedData = SimpleSaveTextFile.ReadTextFromMemory(this.fragmentStoryEventSaveData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        // A missing or empty file, or one without exactly two fields, resets both levels to None
        // and writes them back. Two fields that aren't integers throw InvalidProgramException.
        if (string.Equals(serializedData, string.Empty)) {
            ResetFragmentStoryEvent();
        } else {
            var tmp = serializedData.Split(',');
            if (tmp.Length != 2) {
                ResetFragmentStoryEvent();
            } else {
                if (!int.TryParse(tmp[0], out int level) || !int.TryParse(tmp[1], out int messageLevel)) {
                    throw new System.InvalidProgramException("Contact kenji.");
                }
                // Assigned through the properties, so loaded values are clamped to 6–12 and each
                // assignment writes the file again.
                FragmentStoryEventLevel = (StoryEvent.Titles)level;
                FragmentStoryEventMessageLevel = (StoryEvent.Titles)messageLevel;
            }
        }
    }
    #endregion

    #endregion
    #endregion 初期化

    /// <summary>
    /// 指定したタイトルのストーリーイベント情報を取得する
    /// </summary>
    /// <returns>StoryEventデータ</returns>
    public StoryEvent GetStoryEvent(StoryEvent.Titles title) {
        // Two-step lookup, from title to ID and then from ID to event. A failed step throws
        // KeyNotFoundException naming the key that failed.
        if (storyEventTitles.TryGetValue(title, out var key)) {
            if (StoryEvents.TryGetValue(key, out var val)) {
                return val;
            }
            throw new System.Collections.Generic.KeyNotFoundException("key " + key + " is not found.");
        }
        throw new System.Collections.Generic.KeyNotFoundException(string.Format("key {0} is not found.", title));
    }

    /// <summary>
    /// ストーリーイベントレベルのフラグを0に初期化してセーブする。
    /// </summary>
    public void ResetFragmentStoryEvent() {
        // Both levels become None, and the pair is stocked and stored.
        FragmentStoryEventLevel = StoryEvent.Titles.None;
        FragmentStoryEventMessageLevel = StoryEvent.Titles.None;
        writeFragmentStoryEventSaveData();
    }

    private void writeFragmentStoryEventSaveData() {
        // Format is "level,messageLevel" as integers, e.g. "7,6". StoreSaveData runs right after
        // stocking, unlike the other Write methods.
        string saveData = string.Format("{0},{1}", (int)FragmentStoryEventLevel, (int)FragmentStoryEventMessageLevel);
        SimpleSaveTextFile.StockTextInMemory(fragmentStoryEventSaveData, saveData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        SimpleSaveTextFile.StoreSaveData();
    }

    /// <summary>
    /// Fragment of Hope ストーリーイベントのメッセージを表示するかどうか
    /// </summary>
    public bool IsShowFragmentStoryEventMessage(bool autoSet = false) {
        // Shows the message when the next reachable title is above the last title whose message
        // was shown. With autoSet, the message level advances, so the next call returns false. A
        // title below the stored message level throws InvalidProgramException.
        if (TryGetFragmentStoryEvent(out StoryEvent.Titles title)) {
            if (title > FragmentStoryEventMessageLevel) {
                if (autoSet) {
                    FragmentStoryEventMessageLevel = title;
                }
                return true;
            } else if (title < FragmentStoryEventMessageLevel) {
                throw new System.InvalidProgramException("Contact kenji.");
            }
        }
        return false;
    }

    public IEnumerator ShowFragmentStoryEventMessage() {

        YesNoDialogueOption yesNoDialogueOption = new YesNoDialogueOption() {
            yesNoWindowType = YesNoWindowType.Square,
            UesSizeMockup = YesNoSzieType.X1000_Y360,
            UseFullScreenButton = true,
            Message = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_kakera_event")
        };

        // Set by the modal's promise callback. The wait below needs both this flag and the modal's
        // removal, so the coroutine ends only once the dialog is gone, whatever the answer.
        bool isEnd = false;

        Browser.ShowModal<bool>(ModalID.YesNoDialogueModal, new ModalOption() {
            Param = yesNoDialogueOption
        }).Then(res => {
            isEnd = true;
        });

        yield return new WaitUntil(() => Browser.ExistModal(ModalID.YesNoDialogueModal) == false && isEnd);
    }

    public bool TryGetFragmentStoryEvent(out StoryEvent.Titles title) {
        // title may still hold a candidate when false is returned because the player has too few
        // fragments; it stays None only for the early returns.
        title = StoryEvent.Titles.None;

        // With no fragments of hope, no story event is available.
        int currentFragment = MonoSingleton<DRAUserData>.Instance.GetFragmentOfHopes();
        if (currentFragment <= 0) {
            return false;
        }

        // 終了
        if (FragmentStoryEventLevel == StoryEvent.Titles.AmbitionOfMonokuma) {
            return false;
        }
        // The next title is one past the current level, starting from FragmentOfMonokid when no
        // level is set. AmbitionOfMonokuma as the next title is replaced by DontWantToGraduate,
        // and a level already at AmbitionOfMonokuma ends the chain. Example: level 7 gives title
        // 8, which is available once the player's fragments reach StoryEvent.FragmentOfHope[8].
        if (FragmentStoryEventLevel == StoryEvent.Titles.None) {
            title = StoryEvent.Titles.FragmentOfMonokid;
        } else {
            title = FragmentStoryEventLevel + 1;
        }
        if (title == StoryEvent.Titles.AmbitionOfMonokuma) {
            title = StoryEvent.Titles.DontWantToGraduate;
        }
        // Every title reachable here needs a threshold in StoryEvent.FragmentOfHope, otherwise
        // KeyNotFoundException is thrown.
        if (!StoryEvent.FragmentOfHope.TryGetValue(title, out int fragment)) {
            throw new System.Collections.Generic.KeyNotFoundException(string.Format("Key {0} not found.", title));
        }


        if (currentFragment < fragment) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// プレイ済みストーリーイベントとして登録する。
    /// </summary>
    /// <param name="hash">登録するストーリーイベントハッシュ値</param>
    public void AddPlayedStoryEvent(int hash) {
        playedStoryEvents.Add(hash);
    }

    /// <summary>
    /// 指定されたタイトルのストーリーを再生したかどうか
    /// </summary>
    /// <returns>再生したかどうか（true : 再生済み）</returns>
    public bool HasPlayedStoryEvent(StoryEvent.Titles title) {
        // Throws through GetStoryEvent for a title that isn't registered.
        int hash = GetStoryEvent(title).SaveId;
        return playedStoryEvents.Contains(hash);
    }

    /// <summary>
    /// ストーリーイベントを全て再生済みにする
    /// </summary>
    public void DebugPlayedAllStoryEvents() {
        playedStoryEvents.Clear();
        foreach (var item in StoryEvents.Select(e => e.Value.SaveId)) {
            playedStoryEvents.Add(item);
        }
        WriteStorySaveData();
    }

    /// <summary>
    /// ストーリーイベントを再生済みから解除する
    /// </summary>
    public void DebugUnplayStoryEvents(StoryEvent.Titles title) {
        // Writes only when the title was actually marked played.
        int hash = GetStoryEvent(title).SaveId;
        if (playedStoryEvents.Contains(hash)) {
            playedStoryEvents.Remove(hash);
            WriteStorySaveData();
        }
    }

    /// <summary>
    /// バグワールドのストーリーイベントを再生済みから解除する。
    /// </summary>
    public void ResetPlayedBugWorldSeasonEvents() {
        // Steps through titles from AboutHackingGun up to enum value 17 inclusive. Each must be
        // registered, or GetStoryEvent throws before anything is written.
        for (var title = StoryEvent.Titles.AboutHackingGun; (int)title <= 17; title++) {
            int hash = GetStoryEvent(title).SaveId;
            playedStoryEvents.Remove(hash);
        }
        WriteStorySaveData();
    }

    public void ResetPlayedStoryEvents() {
        playedStoryEvents.Clear();
        WriteStorySaveData();
    }

    /// <summary>
    /// ストーリーイベント用のデータファイルを更新する。
    /// </summary>
    public void WriteStorySaveData() {
        string saveData = string.Join(",", playedStoryEvents);
        SimpleSaveTextFile.StockTextInMemory(storySaveData, saveData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
    }


    #endregion Story

    #region Tutorial
    #region フィールド
    private string tutorialSaveData => Path.Combine("Event", "Tutorial.dat");

    /// <summary>
    /// Tutorialイベント初期化用のテーブル
    /// </summary>
    public string TutorialTable = string.Empty;

    /// <summary>
    /// Tutorialイベントのデータ
    /// </summary>
    public Dictionary<string, TutorialEvent> TutorialEvents { get; } = new Dictionary<string, TutorialEvent>();

    /// <summary>
    /// 再生済みのTutorialイベントのハッシュ値
    /// </summary>
    HashSet<int> playedTutorialEvents = new HashSet<int>();

    /// <summary>
    /// Tutorialイベントのタイトル
    /// </summary>
    Dictionary<TutorialEvent.Titles, string> tutorialEventTitles = new Dictionary<TutorialEvent.Titles, string>();
    #endregion フィールド

    /// <summary>
    /// テーブルからTutorialフィールドを初期化する。
    /// </summary>
    public void InitializeTutorialEvent() {
        var rows = TutorialTable.Split('\n');
        for (int i = 1; i < rows.Length; i++) {
            var args = rows[i].Split(',');
            string flag = args[0];
            string Id = args[1];

            if (flag.Equals(string.Empty) || Id.Equals(string.Empty)) {
                continue;
            }
            if (TutorialEvents.ContainsKey(Id)) {
                Debug.LogError("ID: " + Id + " は既に登録した");
                continue;
            }

            int engineId = DraEventDramaView.GetEventHash(Id);
            TutorialEvent tutorialEvent = new TutorialEvent(Id, engineId);

            TutorialEvents.Add(Id, tutorialEvent);

            // Add throws ArgumentException if two tutorial rows produce the same title.
            tutorialEventTitles.Add(tutorialEvent.Title, Id);
        }

        TutorialTable = string.Empty;
    }

    /// <summary>
    /// Tutorialイベントのセーブをロードする。
    /// </summary>
    public void LoadTutorialSaveData() {
        // Same parsing rules as the other Load methods.
        string serializedData = SimpleSaveTextFile.ReadTextFromMemory(tutorialSaveData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        if (!string.Equals(serializedData, string.Empty)) {
            foreach (string data in serializedData.Split(',')) {
                playedTutorialEvents.Add(int.Parse(data));
            }
        }
    }

    /// <summary>
    /// 指定したタイトルのTutorialイベント情報を取得する
    /// </summary>
    /// <returns>TutorialEventデータ</returns>
    public TutorialEvent GetTutorialEvent(TutorialEvent.Titles title) {
        // Same two-step lookup as GetStoryEvent, throwing KeyNotFoundException on either missing
        // step.
        if (tutorialEventTitles.TryGetValue(title, out var key)) {
            if (TutorialEvents.TryGetValue(key, out var val)) {
                return val;
            }
            throw new System.Collections.Generic.KeyNotFoundException("key " + key + " is not found.");
        }
        throw new System.Collections.Generic.KeyNotFoundException(string.Format("key {0} is not found.", title));
    }

    /// <summary>
    /// TutorialイベントのHashから再生したことがあるかを取得する。
    /// </summary>
    /// <returns>再生したことがあるかどうか</returns>
    public bool HasPlayedTutorialEvent(TutorialEvent.Titles title) {
        // Throws through GetTutorialEvent for a title that isn't registered.
        int hash = GetTutorialEvent(title).SaveId;
        return playedTutorialEvents.Contains(hash);
    }

    /// <summary>
    /// プレイ済みTutorialイベントとして登録する。
    /// </summary>
    /// <param name="hash">登録するTutorialイベントハッシュ値</param>
    public void AddPlayedTutorialEvent(int hash) {
        playedTutorialEvents.Add(hash);
    }

    /// <summary>
    /// Tutorialイベントのセーブデータを初期化する。
    /// </summary>
    public void ResetPlayedTutorialEvents() {
        playedTutorialEvents.Clear();
        WriteTutorialSaveData();
    }

    /// <summary>
    /// Tutorialイベント用のデータファイルを更新する。
    /// </summary>
    public void WriteTutorialSaveData() {
        string saveData = string.Join(",", playedTutorialEvents);
        SimpleSaveTextFile.StockTextInMemory(tutorialSaveData, saveData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
    }
    #endregion Tutorial

    #region UR EVENT
    #region フィールド
    /// <summary>
    /// URイベントのパラメーターを増減するデータテーブル
    /// </summary>
    public string UrPropertyTable = string.Empty;
    /// <summary>
    /// URイベントテーブル
    /// </summary>
    public string UrTable = string.Empty;
    /// <summary>
    /// UrEventのパラメーターを増減するデータ
    /// </summary>
    private Dictionary<GrowType, EventPropertyData> urProperties = new Dictionary<GrowType, EventPropertyData>();
    /// <summary>
    /// UrEventのデータ
    /// </summary>
    public Dictionary<string, UrEvent> UrEvents { get; } = new Dictionary<string, UrEvent>();
    private HashSet<int> playedUrEvents = new HashSet<int>();
    #endregion
    /// <summary>
    /// URイベントの初期化
    /// </summary>
    public void InitializeUrEvent() {
        var rows = UrTable.Split('\n');
        for (int i = 1; i < rows.Length; i++) {
            var args = rows[i].Split(',');
            string flag = args[0];
            string Id = args[1];

            if (flag.Equals(string.Empty) || Id.Equals(string.Empty)) {
                continue;
            }
            if (UrEvents.ContainsKey(Id)) {
                Debug.LogError(string.Format("ID: {0} は既に登録した", Id));
                continue;
            }

            string title = args[2];

            int engineId = DraEventDramaView.GetEventHash(Id);
            // As with SR events, the element is the second underscore segment of the ID, and an ID
            // without an underscore throws.
            string element = Id.Split('_')[1];

            UrEvent urEvent = new UrEvent(Id, engineId, title, element);

            UrEvents.Add(Id, urEvent);
        }
        UrTable = string.Empty;

        // Same column layout and rules as the SR property table, and stored fragments are always
        // 0.
        rows = UrPropertyTable.Split('\n');
        for (int i = 1; i < rows.Length; i++) {
            var args = rows[i].Split(',');
            GrowType type = (GrowType)int.Parse(args[2]);
            int hp = int.Parse(args[3]);
            int str = int.Parse(args[4]);
            int vit = int.Parse(args[5]);
            int sen = int.Parse(args[6]);
            int end = int.Parse(args[7]);
            int agi = int.Parse(args[8]);
            int luk = int.Parse(args[9]);

            GrothTable table = new GrothTable(type, hp, str, vit, sen, end, agi, luk);
            urProperties.Add(type, new EventPropertyData(table, 0, 0, 0));
        }

        UrPropertyTable = string.Empty;
    }

    /// <summary>
    /// 指定した条件のURイベントを取得する
    /// </summary>
    /// <param name="charaId">キャラID</param>
    /// <returns>イベントデータ</returns>
    public UrEvent GetUrEvent(string charaId) {
        // Same zero-padded match as GetSrEvent. First throws when no UR event matches.
        return UrEvents.Select(data => data.Value)
            .Where(data => data.MainCharacterId == charaId.PadLeft(3, '0'))
            .First();
    }

    /// <summary>
    /// 指定されたキャラのURイベントを再生したことがあるか
    /// </summary>
    /// <returns>再生したことがあるかどうか</returns>
    public bool HasPlayedUrEvent(string charaId) {
        // Throws through GetUrEvent when the character has no UR event.
        int saveId = GetUrEvent(charaId).SaveId;
        return playedUrEvents.Contains(saveId);
    }

    #region セーブ
    string urSaveData => Path.Combine("Event", "Ur.dat");

    public void LoadUrSaveData() {
        // Same parsing rules as the other Load methods.
        string serializedData = SimpleSaveTextFile.ReadTextFromMemory(this.urSaveData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        if (!string.Equals(serializedData, string.Empty)) {
            foreach (string data in serializedData.Split(',')) {
                playedUrEvents.Add(int.Parse(data));
            }
        }
    }

    /// <summary>
    /// プレイ済みUrイベントとして記録する
    /// </summary>
    /// <param name="hash">イベントセーブID</param>
    public void AddPlayedUrEvent(int hash) {
        playedUrEvents.Add(hash);
    }

    public void ResetPlayedUrEvents() {
        playedUrEvents.Clear();
        WriteUrSaveData();
    }

    public void WriteUrSaveData() {
        string serializedData = string.Join(",", playedUrEvents);
        SimpleSaveTextFile.StockTextInMemory(urSaveData, serializedData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
    }
    #endregion

    /// <summary>
    /// URイベントごとの変動する能力を取得する。
    /// </summary>
    public EventPropertyData GetUrPropertyData(GrowType type) {
        // Builds new objects from the stored entry in the same way as GetSrPropertyData. An
        // unknown GrowType throws KeyNotFoundException.
        if (urProperties.TryGetValue(type, out var val)) {
            GrothTable table = new GrothTable();
            table.Add(val.Property);

            return new EventPropertyData(table, val.FragmentRed, val.FragmentBlue, val.FragmentGreen);
        } else {
            throw new KeyNotFoundException(type.ToString() + " が見つかりませんでした");
        }
    }
    #endregion UR EVENT
}
