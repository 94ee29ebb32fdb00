/*
 * Drives the animated UI of one screen per platform. It picks the settings block for the running
 * platform, indexes its top-level containers and low-level child groups by group key, and wires
 * Select and Deselect triggers so focused items play "fl_wait_on" and "fl_wait" with a cursor
 * sound. Start runs a fixed order: base platform changes, catcher lookup, platform pick, indexing,
 * auto fade-in, first selection, then queued play requests. Afterwards callers play named states
 * by group key, optionally cascading from a top container to its same-key child groups.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.Events;

public class SimplePlatformSubUiController : SimplePlatformObjectController {

    public enum LevelType {
        Top,
        Low
    }

    [Serializable]
    public struct PlatFromSubUiInfo {
        public string PlatformTag;
        [Header("最初選択したいボタン(UIPlayable必要)")]
        public Button FirstSelect;
        public List<RuntimePlatform> TargetPlatform;
        public List<TopLevelUiPlayableContainer> TopLevelUiContainers;
        public List<LowLevelUiPlayableChildObject> LowLevelUiPlayableChildObjcects;
    }

    [Serializable]
    public struct TopLevelUiPlayableContainer {
        public string GroupKeyName;
        public bool AutoFadeInOnStart;
        public UIPlayable Container;
    }

    [Serializable]
    public struct LowLevelUiPlayableChildObject {
        public string GroupKeyName;
        public bool AutoAddOnSelectEvent;
        public bool AutoAddDeSelectEvent;
        public List<UIPlayable> UiObjects;
        [Header("自動生成のUI系")]
        public List<UIPlayable> UiListObjects;
    }

    [HideInInspector]
    public List<TopLevelUiPlayableContainer> TopLevelUiContainers = new List<TopLevelUiPlayableContainer>();
    [HideInInspector]
    public Dictionary<string, TopLevelUiPlayableContainer> topLevelCatch = new Dictionary<string, TopLevelUiPlayableContainer>();

    [HideInInspector]
    public List<LowLevelUiPlayableChildObject> LowLevelUiPlayableChildObjcects = new List<LowLevelUiPlayableChildObject>();
    /// <summary>
    /// Child groups keyed by GroupKeyName, filled from the inspector lists in SetupUiCatches and at
    /// runtime by AddUiLowLevelUI.
    /// </summary>
    [HideInInspector]
    public Dictionary<string, LowLevelUiPlayableChildObject> lowLevelCatch = new Dictionary<string, LowLevelUiPlayableChildObject>();

    [HideInInspector]
    public Button FirstSelect;
    public UIPlayable CurrentSelect;

    [Header("UIPlayableデータはここに入れるべき")]
    public List<PlatFromSubUiInfo> PlatFromSubUiInfos;
    public SimpleGamePadCatcher SGPC;
    /// <summary>
    /// Guards CheckAndBindDefaultSe so the default sound is bound at most once, until
    /// ResetSelectSeToNoneAndAutoRebind clears it.
    /// </summary>
    public bool IsInitSelectSeEvent = false;
    /// <summary>
    /// SGPC側のSE再生Event
    /// </summary>
    [HideInInspector]
    public Action DefaultOnSelectSe;  

    /// <summary>
    /// 未セットの場合、枠の標準のEventを追加する
    /// </summary>
    public void CheckAndBindDefaultSe()
    {
        // Runs after the Select callback has tried to play the sound. After a reset, the first
        // selection is therefore silent and binds the default for the next one. A sound set by
        // BindNewSelectSe is kept, because only null is replaced.
        if (IsInitSelectSeEvent)
            return;

        IsInitSelectSeEvent = true;

        if (DefaultOnSelectSe == null)
            DefaultOnSelectSe = AudioSystem.DefaultCursorSelectSe;
    }

    /// <summary>
    /// 都度、Onのたびに自動的に再生するようにする
    /// </summary>
    public void ResetSelectSeToNoneAndAutoRebind()
    {
        // Clearing both makes the next Select trigger silent; that callback then rebinds the
        // default sound.
        IsInitSelectSeEvent = false;
        DefaultOnSelectSe = null;
    }

    /// <summary>
    /// 新しく再生SEを登録するNULL時無し。
    /// </summary>
    public void BindNewSelectSe(Action se)
    {
        // A null argument is ignored, so this cannot clear the sound;
        // ResetSelectSeToNoneAndAutoRebind does that.
        if (se == null)
            return;

        DefaultOnSelectSe = se;
    }

    /// <summary>
    /// Startイベント再生
    /// </summary>
    public void SetAfterStartPlayEvent(KeyValuePair<string, string> data, LevelType levelType)
    {
        // Key is the group key and Value the state name. Only Start plays and clears these queues,
        // so requests must be queued before Start runs.
        switch (levelType)
        {
            case LevelType.Top:
                AfterStartEvents_Top.Enqueue(data);
                break;
            case LevelType.Low:
                AfterStartEvents_Low.Enqueue(data);
                break;

        }
    }

    /// <summary>
    /// Iterates without dequeuing; Start clears both queues after the two calls. Top requests go
    /// through TopLevelDoPlay without the low-level cascade.
    /// </summary>
    private void DoPlayAfterStatEvent(Queue<KeyValuePair<string, string>> data,LevelType eventLevel)
    {
        if (data.Count > 0)
        {
            foreach (var info in data)
            {
                switch (eventLevel)
                {
                    case LevelType.Top:
                        TopLevelDoPlay(info.Key, info.Value);
                        break;
                    case LevelType.Low:
                        LowLevelDoPlay(info.Key, info.Value);
                        break;

                }
            }
        }
    }

    public Queue<KeyValuePair<string, string>> AfterStartEvents_Top = new Queue<KeyValuePair<string, string>>();
    public Queue<KeyValuePair<string, string>> AfterStartEvents_Low = new Queue<KeyValuePair<string, string>>();
    public override void Start() {
        base.Start();

        Debug.Log(gameObject.name);
        // Falls back to a SimpleGamePadCatcher on the same GameObject. If none exists, the
        // component is disabled and Start returns before any UI is indexed or any queued request
        // is played.
        if (SGPC == null) {
            Debug.LogWarning(" SGPC IS NULL!! Auto Try Get SGPC :" + gameObject.name);
            SGPC = GetComponent<SimpleGamePadCatcher>();

            if (SGPC == null) {
                enabled = false;
                Debug.LogError("Fail Get SPGC SubUi Stop Work :" + gameObject.name);
                return;
            }
        }

        // PlatformCheck must run first because it replaces the lists that SetupUiCatches indexes.
        PlatformCheck();
        SetupUiCatches();

        // Setting enabled to false does not end this method, so the remaining steps still run on
        // the empty catches.
        if (TopLevelUiContainers.Count == 0 && LowLevelUiPlayableChildObjcects.Count == 0)
            enabled = false; //まだコンポーネントが整ってないので無効化

        ChechTopLevelStartAutoPlay();

        if (FirstSelect != null && SGPC.enabled)
            SGPC.BindDefaultButtonAndAutoSelect(FirstSelect);

        //Event
        DoPlayAfterStatEvent(AfterStartEvents_Top,LevelType.Top);
        DoPlayAfterStatEvent(AfterStartEvents_Low, LevelType.Low);
        AfterStartEvents_Top.Clear();
        AfterStartEvents_Low.Clear();
    }

    public void PlatformCheck() {
        // Uses Application.platform or the debug override, not the cached platform used by the
        // base Start.
        RuntimePlatform targetPlatform = Application.platform;

        if (GameSetting.UseDebugPlatform)
            targetPlatform = GameSetting.DebugPlatform;

        // The first settings block listing the platform wins; if none match, FirstSelect and both
        // lists keep their current values.
        for (int i = 0; i < PlatFromSubUiInfos.Count; i++) {
            if (PlatFromSubUiInfos[i].TargetPlatform.Contains(targetPlatform)) {
                FirstSelect = PlatFromSubUiInfos[i].FirstSelect;
                TopLevelUiContainers = PlatFromSubUiInfos[i].TopLevelUiContainers;
                LowLevelUiPlayableChildObjcects = PlatFromSubUiInfos[i].LowLevelUiPlayableChildObjcects;
                return;
            }
        }
    }

    /// <summary>
    /// For a duplicated group key, only the first entry is indexed and wired. Auto events are added
    /// to UiObjects only, not to UiListObjects, and a second call wires nothing new because every
    /// key is already present.
    /// </summary>
    public void SetupUiCatches() {
        if (TopLevelUiContainers.Count != 0) {
            foreach (var container in TopLevelUiContainers) {
                if (!topLevelCatch.ContainsKey(container.GroupKeyName))
                    topLevelCatch.Add(container.GroupKeyName, container);
            }
        }

        if (LowLevelUiPlayableChildObjcects.Count != 0) {
            foreach (var container in LowLevelUiPlayableChildObjcects) {
                if (!lowLevelCatch.ContainsKey(container.GroupKeyName)) {
                    if (container.AutoAddOnSelectEvent | container.AutoAddDeSelectEvent) {
                        foreach (var ui in container.UiObjects) {
                            setUpAutoEvent(ui, container.AutoAddOnSelectEvent, container.AutoAddDeSelectEvent);
                        }
                    }

                    lowLevelCatch.Add(container.GroupKeyName, container);
                }
            }
        }
    }

    /// <summary>
    /// 自動でUI系を追加したいときはこちら
    /// </summary>
    public void AddUiLowLevelUI(string key,UIPlayable uiPlayable,bool autoPlayIn = false) {
        if (!uiPlayable)
            return;

        // A new key gets a group with both auto events on, an empty UiObjects and the object in
        // UiListObjects. An existing key reuses that group's event flags and appends; this works
        // through the dictionary because the struct copy shares the same List. An object
        // registered twice is appended and wired twice.
        if (!lowLevelCatch.ContainsKey(key)) {
            setUpAutoEvent(uiPlayable, true, true, autoPlayIn);
            lowLevelCatch.Add(key, new SimplePlatformSubUiController.LowLevelUiPlayableChildObject() {
                GroupKeyName = key,
                AutoAddOnSelectEvent = true,
                AutoAddDeSelectEvent = true,
                UiObjects = new List<UIPlayable>(),
                UiListObjects = new List<UIPlayable>() { uiPlayable }
            });
        } else {
            setUpAutoEvent(uiPlayable, lowLevelCatch[key].AutoAddOnSelectEvent, lowLevelCatch[key].AutoAddDeSelectEvent, autoPlayIn);
            lowLevelCatch[key].UiListObjects.Add(uiPlayable);
        }
    }


    /// <summary>
    /// Reuses an existing EventTrigger, or adds one only when an event is wanted, and appends new
    /// entries rather than replacing old ones. With no trigger and both flags false it returns
    /// false before autoPlayIn, so "fl_in" is not played.
    /// </summary>
    bool setUpAutoEvent(UIPlayable obj, bool autoSelect, bool autoDeSelect, bool autoPlayIn = false) {
        if (obj == null)
            return false;

        var trigger = obj.GetComponent<UnityEngine.EventSystems.EventTrigger>();

        if (trigger == null && (autoSelect | autoDeSelect)) {
            trigger = obj.gameObject.AddComponent<UnityEngine.EventSystems.EventTrigger>();
        }

        if (trigger == null)
            return false;

        if (autoSelect) {
            UnityEngine.EventSystems.EventTrigger.Entry entry = new UnityEngine.EventSystems.EventTrigger.Entry();
            entry.eventID = UnityEngine.EventSystems.EventTriggerType.Select;
            entry.callback.AddListener((e) => {
                // The sound is skipped while the catcher's own input lock or the global gamepad
                // lock is on, but the default binding still happens.
                CurrentSelect = obj;

                if (obj) {
                    if (SGPC == null) {
                        UnityEngine.Debug.LogError("SGPC IS NULL!!");
                    } else {
                        if (!SGPC.IsOnLockInput && !SimpleGamePadCatcher.LOCK_GAMEPAD_INPUT)
                            DefaultOnSelectSe?.Invoke();

                        CheckAndBindDefaultSe();
                    }

                    obj.Play("fl_wait_on");
                }
            });
            trigger.triggers.Add(entry);
        }

        if (autoDeSelect) {
            UnityEngine.EventSystems.EventTrigger.Entry entryDeSelect = new UnityEngine.EventSystems.EventTrigger.Entry();
            entryDeSelect.eventID = UnityEngine.EventSystems.EventTriggerType.Deselect;
            entryDeSelect.callback.AddListener((e) => {
                if (obj)
                    obj.Play("fl_wait");
            });
            trigger.triggers.Add(entryDeSelect);
        }

        if (autoPlayIn)
            obj.Play("fl_in");

        return true;
    }

    /// <summary>
    /// Defaults to a 0.5 second delay. Without an enabled catcher, the button's Select method is
    /// called by name through MonoBehaviour.Invoke after that delay.
    /// </summary>
    public void DoSelectFirest(float waitAnySecondToSelect = 0.5f) {
        if (FirstSelect == null)
            return;

        if (SGPC.enabled) {
            SGPC.BindDefaultButtonAndAutoSelect(FirstSelect, waitAnySecondToSelect);
        } else {
            FirstSelect.Invoke("Select", waitAnySecondToSelect);
        }
    }

    /// <summary>
    /// Unlike the group methods, this replays the state even when CurrentSelect is already in it;
    /// nothing happens if no item has been selected yet.
    /// </summary>
    public void CurrentSelectPlay(string stateName) {
        if (CurrentSelect != null) {
            if (CurrentSelect.states.Where(state => state.name == stateName).Count() == 0) {
                Debug.LogWarning("Not Found State Name =>" + stateName);
                return;
            }

            CurrentSelect.Play(stateName);
        }
    }

    /// <summary>
    /// 同名のステートがあれば再生　
    /// </summary>
    public void TopLevelDoPlay(string groupKeyName, string stateName, bool lowLevelAutoPlayWithSameStateName = false) {
        topLevelDoPlay(groupKeyName, stateName, lowLevelAutoPlayWithSameStateName);
    }

    /// <summary>
    /// 同名のステートがあれば再生　
    /// </summary>
    public void TopLevelDoPlayWithEndEvent(string groupKeyName, string stateName, bool lowLevelAutoPlayWithSameStateName = false,UnityAction onEndCall = null) {
        topLevelDoPlay(groupKeyName, stateName, lowLevelAutoPlayWithSameStateName,onEndCall);
    }

    /// <summary>
    /// Nothing plays when the top catch is empty, not even the cascade. An unknown key, or a
    /// container already in the state, skips only the top play; the cascade still runs when
    /// requested. For example, an unknown key "menu" with the flag set still plays the state on the
    /// "menu" child groups.
    /// </summary>
    void topLevelDoPlay(string groupKeyName, string stateName, bool lowLevelAutoPlayWithSameStateName = false, UnityAction onEndCall = null)
    {
        if (topLevelCatch.Count == 0)
            return;

        bool findTopName = topLevelCatch.ContainsKey(groupKeyName);

        bool hasCurrentState = findTopName && topLevelCatch[groupKeyName].Container.currentState != null;
        if (findTopName)
        {
            if (hasCurrentState)
            {
                if (topLevelCatch[groupKeyName].Container.currentState.name != stateName)
                {
                    doPlay();
                }
            }
            else
            {
                doPlay();
            }
        }

        // A missing state logs a warning; the end-callback overload of Play is used only when a
        // callback was given.
        void doPlay()
        {
            if (topLevelCatch[groupKeyName].Container.states.Where(state => state.name == stateName).Count() == 0)
            {
                Debug.LogWarning("Not Found State Name =>" + stateName);
                return;
            }

            if (onEndCall !=null)
            {
                topLevelCatch[groupKeyName].Container.Play(stateName,onEndCall);
            }
            else
            {
                topLevelCatch[groupKeyName].Container.Play(stateName);
            }
        }

        if (lowLevelAutoPlayWithSameStateName)
            AllLowLevelDoPlay(groupKeyName, stateName);
    }

    public void AllLowLevelDoPlay(string groupKeyName, string stateName) {
        LowLevelDoPlay(groupKeyName, stateName);
        LowLevelListDoPlay(groupKeyName, stateName);
    }

    /// <summary>
    /// 下のレベルの固定のやつ
    /// </summary>
    public void LowLevelDoPlay(string groupKeyName,string stateName) {
        if (lowLevelCatch.Count == 0)
            return;


        if (lowLevelCatch.ContainsKey(groupKeyName)) {

            // Groups created by AddUiLowLevelUI have an empty UiObjects and return here; their
            // objects are reached by LowLevelListDoPlay.
            if (lowLevelCatch[groupKeyName].UiObjects.Count == 0)
                return;

            // Objects already in the state are not restarted, and null entries are skipped. A
            // missing state ends the whole loop: with A, B, C where only B lacks the state, A
            // plays, B logs a warning and C is left untouched.
            foreach (var ui in lowLevelCatch[groupKeyName].UiObjects) {
                if(ui != null)
                {
                    if (ui.states.Where(state => state.name == stateName).Count() == 0)
                    {
                        Debug.LogWarning("Not Found State Name =>" + stateName);
                        return;
                    }


                    if (ui.currentState != null)
                    {
                        if (ui.currentState.name != stateName)
                        {
                            ui.Play(stateName);
                        }
                    }
                    else
                    {
                        ui.Play(stateName);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 下のレベルの特殊なやつ
    /// </summary>
    public void LowLevelListDoPlay(string groupKeyName, string stateName) {
        if (lowLevelCatch.Count == 0)
            return;

        if (lowLevelCatch.ContainsKey(groupKeyName)) {

            if (lowLevelCatch[groupKeyName].UiListObjects.Count == 0)
                return;

            // Same rules as LowLevelDoPlay, applied to UiListObjects, which holds the objects
            // added by AddUiLowLevelUI.
            foreach (var ui in lowLevelCatch[groupKeyName].UiListObjects) {
                if (ui != null) {
                    if (ui.states.Where(state => state.name == stateName).Count() == 0)
                    {
                        Debug.LogWarning("Not Found State Name =>" + stateName);
                        return;
                    }


                    if (ui.currentState != null)
                    {
                        if (ui.currentState.name != stateName)
                        {
                            ui.Play(stateName);
                        }
                    }
                    else
                    {
                        ui.Play(stateName);
                    }
                }
            }
        }
    }

    public void AllTopLevelPlayOut() {
        AllTopLevelPlay("fl_out");
    }

    public void AllTopLevelPlay(string stateName) {

        if (topLevelCatch.Count == 0)
            return;

        // Containers are visited in dictionary order. The first one lacking the state stops the
        // loop and leaves the rest unplayed; null containers are skipped.
        foreach (var top in topLevelCatch) {
            if(top.Value.Container != null)
            {
                if (top.Value.Container.states.Where(state => state.name == stateName).Count() == 0)
                {
                    Debug.LogWarning("Not Found State Name =>" + stateName);
                    return;
                }


                if (top.Value.Container.currentState != null)
                {
                    if (top.Value.Container.currentState.name != stateName)
                    {
                        top.Value.Container.Play(stateName);
                    }
                }
                else
                {
                    top.Value.Container.Play(stateName);
                }
            }

        }
    }

    public void ChechTopLevelStartAutoPlay() {
        if (topLevelCatch.Count == 0)
            return;

        foreach (var top in topLevelCatch) {
            // Only containers flagged AutoFadeInOnStart get "fl_in", and those already in it are
            // not restarted.
            if(top.Value.AutoFadeInOnStart && top.Value.Container != null)
            {
                if (top.Value.Container.currentState != null)
                {
                    if (top.Value.Container.currentState.name != "fl_in")
                    {
                        top.Value.Container.Play("fl_in");
                    }
                }
                else
                {
                    top.Value.Container.Play("fl_in");
                }
            }
        }
    }

    public void AllTopLevelDoNormalOut(System.Action callBack = null, bool needWaitChild = false) {
        if (topLevelCatch.Count == 0)
            return;


        // Plays "fl_out" on every container even if it is already in that state, optionally
        // cascading to same-key children. The callback is invoked as soon as the Play calls
        // return, and not at all when the catch is empty.
        foreach (var top in topLevelCatch) {
            top.Value.Container.Play("fl_out");
            if (needWaitChild)
                LowLevelDoAllChildNoramlOut(top.Value.GroupKeyName);
        }

        callBack?.Invoke();
    }

    public void TopLevelDoNormalOut(string groupKeyName, System.Action callBack = null, bool needWaitChild = false) {
        // With an empty catch this returns silently, and with an unknown key it only warns; in
        // neither case is the callback invoked.
        if (topLevelCatch.Count == 0)
            return;

        if (topLevelCatch.ContainsKey(groupKeyName)) {
            // As in AllTopLevelDoNormalOut, the top container always fades out, and its children
            // too when needWaitChild is true.
            topLevelCatch[groupKeyName].Container.Play("fl_out");
            if (needWaitChild) {
                LowLevelDoAllChildNoramlOut(groupKeyName);
            }

            callBack?.Invoke();
        } else {
            Debug.LogWarning("Target Top Not found :" + groupKeyName);
        }
    }

    public void LowLevelDoAllChildNoramlOut(string groupKeyName) {
        // Goes through AllLowLevelDoPlay, so children already in "fl_out" are skipped, and one
        // child lacking that state stops the rest of its list.
        AllLowLevelDoPlay(groupKeyName,"fl_out");
    }
}
