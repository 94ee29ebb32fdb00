/*
 * Runs the story-event (drama) screen from the engine's per-frame update messages. It also offers
 * static helpers that the rest of the game uses to talk to the engine. The request methods build
 * Msg.DraEventDramaRequest messages and write them through GameManager, and most of them do
 * nothing unless IsActive is true; beforeProcess refreshes IsActive on every frame. A play request
 * sets IsRunEvent and waits in LeaveEvent until the engine pauses for a battle or exitMode clears
 * IsRunEvent; exitMode also copies back the played-event record, result, parameters and fragments.
 * process fills the event name map in Ready mode and handles fades, battle start, text advance and
 * choice replies in RunEvent mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RSG;
using UnityEngine;

/// <summary>
/// ストーリーイベント用ゲームビュー
/// </summary>
public class DraEventDramaView : BaseGameView<Msg.DraEventDrama.Types.Mode>, IAutoSkip
{

    /// <summary>
    /// 演出データが実行中か否か
    /// </summary>
    public static bool IsRunEvent { get; private set; } = false;

    /// <summary>
    /// 名称マップ
    /// </summary>
    public static Dictionary<string, Msg.DraEventDrama.Types.EventPair> EventNamesMap { get; } =
        new Dictionary<string, Msg.DraEventDrama.Types.EventPair>();

    /// <summary>
    /// 結果
    /// </summary>
    public static Msg.DraEventDrama.Types.Result Result { get; private set; } = Msg.DraEventDrama.Types.Result.Success;

    /// <summary>
    /// 変数ステータス
    /// </summary>
    public static Dictionary<Msg.DraEventDrama.Types.Param, int> Parameters { get; } =
        new Dictionary<Msg.DraEventDrama.Types.Param, int>();

    /// <summary>
    /// 言霊ステータス
    /// </summary>
    public static Dictionary<Msg.DraEventDrama.Types.Fragment, int> Fragments { get; } =
        new Dictionary<Msg.DraEventDrama.Types.Fragment, int>();

    /// <summary>
    /// ログ出力 有効: true
    /// </summary>
    public static bool LogEnabled = false;

    /// <summary>
    /// 有効/無効ステータス
    /// </summary>
    public static bool IsActive { get; private set; } = false;

    /// <summary>
    /// テキスト自動次送り 有効: true
    /// </summary>
    public static bool AutoSkip = false;
    /// <summary>
    /// 現在選択中の選択肢
    /// </summary>
    public static int CurrentChoice { get; private set; } = 0;

    /// <summary>
    /// テキスト表示速度の既定値
    /// </summary>
    public static int DefaultTextSpeed { get; } = 4;

    /// <summary>
    /// テキスト表示速度
    /// </summary>
    static int textSpeed = 0;

    /// <summary>
    /// 戦闘シーンをスキップ設定中か？
    /// </summary>
    private static bool isSkipBattle = false;

    /// <summary>
    /// Set by the first RunEvent frame that reaches updateIsFadingFlagIfNeed and cleared only when
    /// Ready mode receives a non-empty event list, so the fade timer is armed once per event list.
    /// </summary>
    private bool isRunEventOnce_ = false;

    /// <summary>
    /// イベント終了後オートセーブを行うか
    /// </summary>
    private static bool isAutoSave = false;

    /// <summary>
    /// イベントギャラリーから再生中か
    /// </summary>
    public static bool IsEventGallery = false;

    /// <summary>
    /// 戻る操作が有効か
    /// </summary>
    public static bool IsBackActionEnable = false;

    /// <summary>
    /// In ChoiceWait, process reads RequestId from the one of these three list managers that
    /// matches the frame's EventChoiceType.
    /// </summary>
    public SuccessScriptAdvChoiceFull SuccessScriptAdvChoiceFull;
    public SuccessScriptAdvChoiceMini SuccessScriptAdvChoiceMini;
    public SuccessScriptWndChoice SuccessScriptWndChoice;

    /// <summary>
    /// ドラマ開始要求の結果
    /// </summary>
    public enum RequestResult
    {
        /// <summary>
        /// PlayEventRequest never returns None; each of the other values comes from one of its exit
        /// paths.
        /// </summary>
        None = 0,
        DrNativeDisabled = 1,
        EngineNotReady = 2,
        HashNotFound = 3,
        Pause = 4,
        Success = 5,
    }

    /// <summary>
    /// EngineのDraEventDrama準備完了を待つ
    /// </summary>        
    public static IEnumerator WaitForReady()
    {
        // Yields until beforeProcess has seen a frame whose mode is not None.
        yield return new WaitUntil(() => IsActive);
    }

    /// <summary>
    /// パッド・マウスの入力情報が送信可能か否か
    /// </summary>
    public static bool IsSendPadAndMouseData
    {
        get
        {
            // True only while the view is active, an event was started and the event is not paused
            // at a battle.
            return IsActive && IsRunEvent && !IsPaused;
        }
    }

    /// <summary>
    /// 名称からイベント情報を取得する
    /// </summary>
    /// <param name="name">イベント名</param>
    /// <returns></returns>
    public static Msg.DraEventDrama.Types.EventPair GetEventPair(string name)
    {
        // Returns null both when the view is inactive and when the name is unknown; only the
        // unknown name is logged.
        if (!IsActive)
        {
            return null;
        }

        if (EventNamesMap.TryGetValue(name, out var eventPair))
        {
            return eventPair;
        }

        // イベントが見つかりませんでした
        DebugMenu.PutTMPLog($"{name} が見つかりませんでした！");
        return null;
    }

    /// <summary>
    /// 名称からイベントハッシュを取得する
    /// </summary>
    /// <param name="name">イベント名</param>
    /// <returns></returns>
    public static int GetEventHash(string name)
    {
        // A result of 0 means either inactive or unknown; PlayEventRequest treats 0 as
        // HashNotFound.
        if (!IsActive)
        {
            return 0;
        }

        if (EventNamesMap.TryGetValue(name, out var eventPair))
        {
            return eventPair.Hash;
        }

        // ハッシュが見つかりませんでした
        return 0;
    }

    /// <summary>
    /// イベント一覧取得の要求を出す
    /// </summary>
    public static void LoadEventsDataRequest()
    {
        if (!IsActive)
        {
            return;
        }

        var gameViewRequest = new Msg.DraEventDramaRequest
        {
            EventsDataReq = true
        };
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(gameViewRequest);
    }

    /// <summary>
    /// 主人公番号の変更を要求
    /// </summary>
    /// <param name="chardId">キャラクタID</param>
    public static void SetMainCharacterRequest(int chardId)
    {
        if (!IsActive)
        {
            return;
        }

        DebugMenu.PutTMPLog($"イベント 主人公番号を {chardId} にしました");
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(new Msg.DraEventDramaRequest
        {
            EventMainCharacter = chardId
        });
    }

    /// <summary>
    /// ドラマ開始要求
    /// </summary>
    public static RSG.IPromise<RequestResult> PlayEventRequest(
            string eventId,
            bool successCardFlag = false,
            bool hopeCardFlag = false,
            bool giveUpBattleFlag = false,
            bool autoSave = false,
            bool skipBattle = false
        )
    {
        // Stored before any early return, so exitMode or the disabled-native path below uses the
        // flag from the latest call.
        isAutoSave = autoSave;

        // With native drama off, nothing is sent to the engine: the event is recorded as played
        // and added to the gallery at once, and the save data is written here.
        if (!GameSetting.DrNativeEnabled)
        {
            MonoSingleton<EventManager>.Instance.AddPlayedEvent(eventId);
            MonoSingleton<EventManager>.Instance.WriteAllEventsSaveData();
            Singleton<EventGallerySaveData>.Instance.Add(eventId);
            Singleton<EventGallerySaveData>.Instance.WriteEventGallerySaveData();
            if (isAutoSave)
            {
                SimpleSaveTextFile.StoreSaveData();
            }
            // ネイティブ機能が無効化されているので、正常終了したと見做す。
            return RSG.Promise<RequestResult>.Resolved(RequestResult.DrNativeDisabled);
        }

        if (!IsActive)
        {
            return RSG.Promise<RequestResult>.Resolved(RequestResult.EngineNotReady);
        }

        // Names come from EventNamesMap, which is filled only when Ready mode receives event data.
        int hash = GetEventHash(eventId);
        if (hash == 0)
        {
            return RSG.Promise<RequestResult>.Resolved(RequestResult.HashNotFound);
        }

        // ドラマ再生要求を送る.
        var gameViewRequest = new Msg.DraEventDramaRequest
        {
            EventPlayReq = hash,
            EventSuccessCardFlag = successCardFlag,
            EventHopeCardFlag = hopeCardFlag,
            GiveUpBattleFlag = giveUpBattleFlag
        };
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(gameViewRequest);

        // From here the event counts as running and gamepad input is locked until Pause or
        // exitMode releases it.
        IsRunEvent = true;
        isSkipBattle = skipBattle;
        SimpleGamePadCatcher.LOCK_GAMEPAD_INPUT = true;

        // The chained promise settles once LeaveEvent finishes. It resolves with Pause when the
        // wait ended because a battle paused the event, and with Success when exitMode cleared
        // IsRunEvent.
        return LeaveEvent().AsPromise()
            .Then(() => RSG.Promise<RequestResult>.Resolved(IsPaused ? RequestResult.Pause : RequestResult.Success));
    }

    /// <summary>
    /// Polls once per frame, then clears the sprite cache, asks GameManager to release unused
    /// assets and forces a garbage collection.
    /// </summary>
    public static IEnumerator LeaveEvent()
    {
        // ポーズするか動作中じゃなくなるまで待つ
        while (!IsPaused && IsRunEvent)
        {
            yield return 0;
        }

        Debug.Log("[EventManager]Sytem.GC");
        SerializedMonoSingleton<SpriteManager>.Instance.ClearCache();
        SerializedMonoSingleton<GameManager>.Instance.ReleaseUnusedAssetDelay();
        GC.Collect();
        Debug.Log("[DraEventDramaCommander]Sytem.GC");
    }

    /// <summary>
    /// ドラマ終了をエンジンに要求する時に呼び出す。
    /// </summary>
    public static void EndEventRequest()
    {
        if (!IsActive)
        {
            return;
        }

        var ev = MonoSingleton<EventManager>.Instance.CurrentEvent;
        if (ev != null)
        {
            DebugMenu.PutTMPLog($"イベント {ev.Id} ({ev.EngineId}) を再開します");
        }

        var gameViewRequest = new Msg.DraEventDramaRequest
        {
            EventEndReq = true
        };
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(gameViewRequest);
    }

    /// <summary>
    /// スキップ戦闘終了をエンジンに要求する時に呼び出す。
    /// </summary>
    public static void EndEventBattleRequest()
    {
        if (!IsActive)
        {
            return;
        }
        // Sends only while paused at a battle or when the current event was started with
        // skipBattle; otherwise the call does nothing.
        if (IsPaused || isSkipBattle)
        {
            var ev = MonoSingleton<EventManager>.Instance.CurrentEvent;
            if (ev != null)
            {
                DebugMenu.PutTMPLog($"イベント {ev.Id} ({ev.EngineId}) を停止します");
            }

            var gameViewRequest = new Msg.DraEventDramaRequest
            {
                EventEndBattleReq = true
            };
            SerializedMonoSingleton<GameManager>.Instance.WriteMessage(gameViewRequest);
        }
    }

    /// <summary>
    /// 言語切り替えを要求する
    /// </summary>
    /// <param name="lang"></param>
    public static void ChangeEventLangDramaRequest(Msg.DraEventDramaRequest.Types.Lang lang)
    {
        // Unlike the other request methods, this one does not check IsActive and always writes the
        // message.
        var gameViewRequest = new Msg.DraEventDramaRequest
        {
            EventDramaLangReq = lang
        };
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(gameViewRequest);
    }

    /// <summary>
    /// LanguageKey を Msg.DraEventDramaRequest.Types.Lang に変換する
    /// </summary>
    /// <returns></returns>
    public static Msg.DraEventDramaRequest.Types.Lang WrapToEngineLangEnum(LanguageKey key)
    {
        // Any LanguageKey other than JP, US and ZH falls back to JaJp.
        switch (key)
        {
            case LanguageKey.JP: return Msg.DraEventDramaRequest.Types.Lang.JaJp;
            case LanguageKey.US: return Msg.DraEventDramaRequest.Types.Lang.EnUs;
            case LanguageKey.ZH: return Msg.DraEventDramaRequest.Types.Lang.ZhTw;
        }
        return Msg.DraEventDramaRequest.Types.Lang.JaJp;
    }

    /// <summary>
    /// ドラマ強制終了をエンジンに要求する時に呼び出す。
    /// </summary>
    public static void CloseEventDramaRequest()
    {
        if (!IsActive)
        {
            return;
        }

        var gameViewRequest = new Msg.DraEventDramaRequest
        {
            EventDramaCloseReq = true
        };
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(gameViewRequest);
    }

    /// <summary>
    /// テキスト表示速度を要求する
    /// </summary>
    public static void ChangeEventTextSpeedRequest(int value)
    {
        if (!IsActive)
        {
            return;
        }

        var gameViewRequest = new Msg.DraEventDramaRequest
        {
            EventTextSpeed = value
        };
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(gameViewRequest);
    }

    /// <summary>
    /// テキスト表示速度
    /// </summary>
    public static int TextSpeed
    {
        get => textSpeed;
        set
        {
            // Only 1 to 8 is accepted; for example, setting 10 while the speed is 4 keeps 4, and 4
            // is still sent to the engine.
            textSpeed = (value > 0 && value <= 8) ? value : textSpeed;
            // Called even when the value is rejected; if the view is inactive, the request method
            // returns early and only the local value changes.
            ChangeEventTextSpeedRequest(textSpeed);
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public static void ResetTextSpeed()
    {
        TextSpeed = DefaultTextSpeed;
    }

    /// <summary>
    /// ドラマ終了待ち状態（ポーズ中）ステータス
    /// </summary>
    public static bool IsPaused { get; private set; }

    /// <summary>
    /// フェード中？
    /// </summary>
    public static bool IsFading { get; private set; }

    /// <summary>
    /// ドラマ終了待ち状態にするメソッド
    /// </summary>
    public static void Pause()
    {
        if (!IsActive)
        {
            return;
        }

        // While paused, process skips the RunEvent work, and LeaveEvent stops waiting, so the play
        // promise resolves with Pause.
        IsPaused = true;
        SimpleGamePadCatcher.LOCK_GAMEPAD_INPUT = false;

        NativeCameraController.OffCameraList();
        Browser.ResetUiCameraRenderingOrder();
    }

    /// <summary>
    /// ドラマ再開メソッド
    /// </summary>
    public static void Resume()
    {
        if (!IsActive)
        {
            return;
        }

        // Sent before unpausing, while IsPaused is still true, so the engine is told the battle
        // ended before event processing continues.
        EndEventBattleRequest();

        IsPaused = false;
        SimpleGamePadCatcher.LOCK_GAMEPAD_INPUT = true;

        NativeCameraController.OnCameraList();
    }

    /// <summary>
    /// Awake.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        // 変数ステータスを 0 で初期化しておく
        for (var p = Msg.DraEventDrama.Types.Param.ParamHp; (int)p < 9; p++)
        {
            // Fills every Param from ParamHp up to, but not including, the underlying value 9, so
            // exitMode only has to overwrite the keys the engine reports.
            Parameters[p] = 0;
        }

        // 言霊ステータス
        for (var f = Msg.DraEventDrama.Types.Fragment.Red; (int)f < 3; f++)
        {
            // Same for Fragment, from Red up to underlying value 3.
            Fragments[f] = 0;
        }

        LoadOptionData();
    }

    /// <summary>
    /// オプション設定値を読む
    /// </summary>
    void LoadOptionData()
    {
        // Goes through the TextSpeed setter, so a stored value outside 1 to 8 leaves the speed
        // unchanged.
        TextSpeed = MonoSingleton<DRAOptionDataManager>.Instance.GetInt("TextSpeed", DefaultTextSpeed);
    }

    void IAutoSkip.AutoSkip()
    {
        // The debug menu also finds the loaded prefab's copy: only the view in use switches the flag.
        if (gameViewState_.Active)
        {
            AutoSkip = !AutoSkip;
        }
    }


    #region Implementation of BaseGameView<Msg.DraEventDrama.Types.Mode>

    /// <summary>
    /// モードの状態を取得する
    /// </summary>
    protected override Msg.DraEventDrama.Types.Mode getMode(Msg.UpdateFrame mes)
    {
        return mes.DraEventDrama.Mode;
    }

    /// <summary>
    /// 特別な処理
    /// </summary>
    /// <remarks>
    /// フレームの最上位で必ず呼び出すこと
    /// </remarks>
    protected override void beforeProcess(Msg.UpdateFrame mes)
    {
        // Must run before the mode is handled: it refreshes the static IsActive that every request
        // method checks. logEnabled follows LogEnabled only while the mode is not None.
        gameViewState_.Active = getMode(mes) != Msg.DraEventDrama.Types.Mode.None;
        IsActive = gameViewState_.Active;
        logEnabled = gameViewState_.Active ? LogEnabled : false;
    }

    /// <summary>
    /// モードに入る処理
    /// </summary>
    protected override void enterMode(Msg.DraEventDrama.Types.Mode newMode, Msg.UpdateFrame mes)
    {
        // Entering RunEvent switches to the drama cameras, locks the pad, remembers the focused UI
        // object, hides the guide, pauses a playing CRT effect and the BGM; exitMode undoes each
        // of these.
        if (newMode == Msg.DraEventDrama.Types.Mode.RunEvent)
        {
            NativeCameraController.OnCameraList();
            SimpleGamePadCatcher.LOCK_GAMEPAD_INPUT = true;
            Browser.StoreLastSelectedGameObject();
            if (SimpleGuideController.Instance)
            {
                SimpleGuideController.Instance.HideGuide();
            }
            Browser.CheckCurtain("Event");

            if (BugWorldEffectManager.Instance && BugWorldEffectManager.Instance.CheckIsPlaying("CRT"))
            {
                BugWorldEffectManager.Instance.PauseEffect("CRT");
            }

            AudioSystem.PauseBgm();
        }
    }

    /// <summary>
    /// モードから出る処理
    /// </summary>
    protected override void exitMode(Msg.DraEventDrama.Types.Mode oldMode, Msg.UpdateFrame mes)
    {
        // ドラマ終了
        if (oldMode == Msg.DraEventDrama.Types.Mode.RunEvent)
        {
            var ev = MonoSingleton<EventManager>.Instance.CurrentEvent;
            if (ev != null)
            {
                DebugMenu.PutTMPLog($"イベント {ev.Id} ({ev.EngineId}) は停止しました");
            }
            // The played event name is taken from the frame's message, not from the request, and
            // is recorded in both the event save data and the gallery.
            string playedEventName = AppUtil.UnicodeToString(mes.DraEventDrama.PlayedEventName.Codes);
            MonoSingleton<EventManager>.Instance.AddPlayedEvent(playedEventName);
            MonoSingleton<EventManager>.Instance.WriteAllEventsSaveData();
            Singleton<EventGallerySaveData>.Instance.Add(playedEventName);
            Singleton<EventGallerySaveData>.Instance.WriteEventGallerySaveData();

            if (isAutoSave)
            {
                SimpleSaveTextFile.StoreSaveData();
            }

            // Copied only when a RunEvent ends, so Result keeps the last finished event's value
            // until the next one ends.
            Result = mes.DraEventDrama.EventResult;

            // 変数
            var parameters = mes.DraEventDrama.Parameters.ToDictionary(parameter => parameter.Param, parameter => parameter.Value);
            foreach (var kv in parameters)
            {
                Parameters[kv.Key] = kv.Value;
            }

            // 言霊
            var fragments = mes.DraEventDrama.Fragments.ToDictionary(fragment => fragment.Fragment, fragment => fragment.Value);
            foreach (var kv in fragments)
            {
                Fragments[kv.Key] = kv.Value;
            }

            // Clearing IsRunEvent ends the LeaveEvent wait, so the play promise resolves with
            // Success.
            IsRunEvent = false;
            Browser.ResetUiCameraRenderingOrder();
            MonoSingleton<Browser>.Instance.ShowPageRoot();
            NativeCameraController.OffCameraList();
            DRAGameMaster.SetMainCameraEnable(true);
            touchArea_?.Init();
            SimpleGamePadCatcher.LOCK_GAMEPAD_INPUT = false;
            if (SimpleGuideController.Instance)
            {
                SimpleGuideController.Instance.ShowGuide();
            }
            Browser.CheckCurtain();
            Browser.RestoreLastSelectedGameObject();

            if (BugWorldEffectManager.Instance && BugWorldEffectManager.Instance.CheckIsPause("CRT"))
            {
                BugWorldEffectManager.Instance.ResumeEffect("CRT");
            }

            AudioSystem.PlayBgm();
        }
    }

    /// <summary>
    /// モード状態における処理
    /// </summary>
    protected override void process(Msg.DraEventDrama.Types.Mode mode, Msg.UpdateFrame mes)
    {
        // Called on every frame, whatever the mode.
        hideBackButton();

        switch (mode)
        {
            case Msg.DraEventDrama.Types.Mode.Ready:
                {
                    // An empty list leaves the current map untouched; a non-empty list replaces
                    // it, and Dictionary.Add throws if two events decode to the same name.
                    if (mes.DraEventDrama.EventsData.Count > 0)
                    {
                        resetEventRunOnceFlag();
                        EventNamesMap.Clear();
                        foreach (var eventPair in mes.DraEventDrama.EventsData)
                        {
                            EventNamesMap.Add(AppUtil.UnicodeToString(eventPair.DraEvent.Name.Codes), eventPair);
                        }
                        MonoSingleton<EventManager>.Instance.Initialize();
                    }
                    break;
                }
            case Msg.DraEventDrama.Types.Mode.RunEvent:
                {
                    // pauseしている場合は時間を進めない
                    if (IsPaused)
                    {
                        // While paused at a battle, the rest of RunEvent handling, including fades
                        // and choices, is skipped.
                        break;
                    }

                    if (mes.DraEventDrama.StartBattle)
                    {
                        log("StartBattle");

                        // With skipBattle set, the engine is told at once that the battle is over
                        // and the rest of this frame is skipped; without it, the event pauses.
                        if (isSkipBattle)
                        {
                            EndEventBattleRequest();
                            break;
                        }

                        Pause();
                    }

                    // Escape ends the event only when it is played from the gallery and back
                    // actions are allowed.
                    if (Hid.Down(HidDefine.Key.Escape) && IsEventGallery && IsBackActionEnable)
                    {
                        Debug.Log("End Event");
                        EndEventRequest();
                    }

                    updateIsFadingFlagIfNeed(mes);

                    switch (mes.DraEventDrama.Fade)
                    {
                        case Msg.DraEventDrama.Types.Fade.Out:
                            // Fade Out with IsIndividual hides the page and enables the main
                            // camera (IsIndividual is true there); without it, the UI camera is
                            // only moved to render first.
                            if (mes.DraEventDrama.IsIndividual)
                            {
                                Browser.ResetUiCameraRenderingOrder();
                                MonoSingleton<Browser>.Instance.HidePageRoot();
                                DRAGameMaster.SetMainCameraEnable(mes.DraEventDrama.IsIndividual);
                            }
                            else
                            {
                                Browser.SetUiCameraRenderFirst();
                            }
                            break;
                        case Msg.DraEventDrama.Types.Fade.In:
                            Browser.ResetUiCameraRenderingOrder();
                            MonoSingleton<Browser>.Instance.HidePageRoot();
                            DRAGameMaster.SetMainCameraEnable(mes.DraEventDrama.IsIndividual);
                            break;
                    }

                    int selectNo;

                    switch (mes.DraEventDrama.EventChoice.Mode)
                    {
                        case Msg.SuccessScriptChoice.Types.Mode.Ready:
                            {
                                // With auto skip on, a skip is pushed on every Ready frame;
                                // otherwise a tap advances the text and a long tap skips.
                                if (AutoSkip)
                                {
                                    virtualInputManager_.PushTalkMessageSkip();
                                }
                                else
                                {
                                    if (touchArea_ != null && touchArea_.Taped)
                                    {
                                        virtualInputManager_.PushTalkMessageNext();
                                    }
                                    if (touchArea_ != null && touchArea_.LongTaped)
                                    {
                                        virtualInputManager_.PushTalkMessageSkip();
                                    }
                                }
                                break;
                            }
                        case Msg.SuccessScriptChoice.Types.Mode.ChoiceWait:
                            {
                                int requestId = 0;

                                switch (mes.DraEventDrama.EventChoiceType)
                                {
                                    case Msg.DraEventDrama.Types.SuccessScriptChoiceTpye.AdvFull:
                                        requestId = SuccessScriptAdvChoiceFull.RequestId;
                                        break;
                                    case Msg.DraEventDrama.Types.SuccessScriptChoiceTpye.AdvMini:
                                        requestId = SuccessScriptAdvChoiceMini.RequestId;
                                        break;
                                    case Msg.DraEventDrama.Types.SuccessScriptChoiceTpye.Wnd:
                                        requestId = SuccessScriptWndChoice.RequestId;
                                        break;
                                }

                                // The choice is sent to the engine only when the matching list
                                // manager reports a positive RequestId; the sent value also
                                // becomes CurrentChoice.
                                if (requestId > 0)
                                {
                                    CurrentChoice = requestId;
                                    var successScriptChoiceRequest = new Msg.SuccessScriptChoiceRequest
                                    {
                                        ChoiceSelectRes = requestId
                                    };
                                    var gameViewRequest = new Msg.DraEventDramaRequest
                                    {
                                        EventChoiceReq = successScriptChoiceRequest
                                    };
                                    sendRequest(gameViewRequest);
                                }
                                break;
                            }
                        case Msg.SuccessScriptChoice.Types.Mode.ChoiceEnd:
                            {
                                selectNo = mes.DraEventDrama.EventChoice.SelectedChoice;
                                // A SelectedChoice of 0 leaves CurrentChoice as it was.
                                if (selectNo != 0)
                                {
                                    CurrentChoice = selectNo;
                                }
                                break;
                            }
                    }
                    break;
                }
        }
    }

    #endregion

    /// <summary>
    /// イベント起動フラグ初期化
    /// </summary>
    void resetEventRunOnceFlag()
    {
        isRunEventOnce_ = false;
    }

    /// <summary>
    /// IsFading フラグの更新
    /// </summary>
    void updateIsFadingFlagIfNeed(Msg.UpdateFrame mes)
    {
        // The first call after a new event list arms FadingTimer with 50 and sets IsFading when
        // the frame's fade is not NoFade. Later calls clear IsFading once the timer reports it has
        // ended.
        if (!isRunEventOnce_)
        {
            isRunEventOnce_ = true;
            timer_.ResetTimer("FadingTimer");
            timer_.SetFrame("FadingTimer", 50);
            IsFading = mes.DraEventDrama.Fade != Msg.DraEventDrama.Types.Fade.NoFade;
        }
        else
        {
            if (timer_.Contains("FadingTimer") && timer_.IsEndFrame("FadingTimer"))
            {
                timer_.RemoveTime("FadingTimer");
                IsFading = false;
            }
        }
    }

    /// <summary>
    /// Holds only the FadingTimer entry used by updateIsFadingFlagIfNeed.
    /// </summary>
    Timer<string> timer_ = new Timer<string>();

}
