/*
 * Builds debug-menu screens for game events, voice playback, unlock progress, the event gallery,
 * screen effects and assorted test tools. Each static method collects labels from
 * Game.Marker.D(...).Text and passes them to DebugMenu.OpenTree with a callback that receives the
 * index of the chosen entry. Most callbacks read the label back from the same collection by that
 * index and switch on its text, so they only act when the label equals one of the literal strings
 * in the switch. Some callbacks open further trees from inside themselves, nesting three menus
 * deep in the voice test, and ScOther acts as a hub that opens several of these menus alongside
 * other submenu builders. Every action works directly on shared singletons such as EventManager,
 * VellalixManager, EventGallerySaveData and DRAUserData, and some are followed at once by calls
 * like UpdateVellalixProgressFile or DoSaveData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CodeStage.AdvancedFPSCounter;

public partial class GameDebugMenuListener
{
    /// <summary>
    /// Menu for the happen-event system: advance one turn, scale the rank A, B or C happen
    /// probability, reset all three, or queue one specific HappenEvent title for the next turn.
    /// </summary>
    public static void HappenEvent()
    {
        List<string> list = new List<string>();
        // The list is filled only when DRAGameMaster.Instance evaluates true under Unity's object
        // truth check; without it the tree opens with an empty list.
        if (DRAGameMaster.Instance)
        {
            list.Add(Game.Marker.D("１ターン経過").Text);
            list.Add(Game.Marker.D("ランクAの確率を20倍にする").Text);
            list.Add(Game.Marker.D("ランクBの確率を20倍にする").Text);
            list.Add(Game.Marker.D("ランクCの確率を20倍にする").Text);
            list.Add(Game.Marker.D("突発イベントの確率を元に戻す").Text);
            list.Add(Game.Marker.D("モノクマーズ手術を次のターンで再生").Text);
            list.Add(Game.Marker.D("３つの箱を次のターンで再生").Text);
            list.Add(Game.Marker.D("スリクマーズを次のターンで再生").Text);
            list.Add(Game.Marker.D("鍛冶ダムを次のターンで再生").Text);
            list.Add(Game.Marker.D("モノダムコピーを次のターンで再生").Text);
            list.Add(Game.Marker.D("お金配りクマさんモノダムコピーを次のターンで再生").Text);
            list.Add(Game.Marker.D("気まぐれモノタロウを次のターンで再生").Text);
            list.Add(Game.Marker.D("モノファニーの愛を次のターンで再生").Text);
            list.Add(Game.Marker.D("暴走モノキッドを次のターンで再生").Text);
        }
        DebugMenu.OpenTree(Game.Marker.D("突発イベント"), list, delegate(int n) {
            // The label is looked up by the index OpenTree passes in and compared with literal
            // strings, so each case matches only when Marker.D(...).Text gives back the same text
            // it was given.
            string text = list[n];
            if (text != null)
            {
                // Shared by the three rank cases only; the other cases never read it.
                float happenProbability;
                switch (text)
                {
                    case "１ターン経過":
                        // Stops the player through DoStop and then hides the whole debug menu
                        // instead of leaving the tree open.
                        DRAGameMaster.Instance.Player.DoStop();
                        MonoSingleton<DebugMenu>.Instance.Hide();
                        break;
                    case "ランクAの確率を20倍にする":
                        // Scales the rank's current value rather than a base value, so repeated
                        // picks compound: 0.01 becomes 0.2, and a second pick makes it 4.0, until
                        // the reset entry restores it.
                        happenProbability = MonoSingleton<EventManager>.Instance.GetHappenProbability(global::HappenEvent.Ranks.RankA);
                        MonoSingleton<EventManager>.Instance.SetHappenProbability(global::HappenEvent.Ranks.RankA, happenProbability * 20f);
                        // Logs the full probability set after the change so the new value can be
                        // checked right away.
                        DebugMenu.PutTMPLog(MonoSingleton<EventManager>.Instance.GetHappenProbabilities);
                        break;
                    case "ランクBの確率を20倍にする":
                        happenProbability = MonoSingleton<EventManager>.Instance.GetHappenProbability(global::HappenEvent.Ranks.RankB);
                        MonoSingleton<EventManager>.Instance.SetHappenProbability(global::HappenEvent.Ranks.RankB, happenProbability * 20f);
                        DebugMenu.PutTMPLog(MonoSingleton<EventManager>.Instance.GetHappenProbabilities);
                        break;
                    case "ランクCの確率を20倍にする":
                        happenProbability = MonoSingleton<EventManager>.Instance.GetHappenProbability(global::HappenEvent.Ranks.RankC);
                        MonoSingleton<EventManager>.Instance.SetHappenProbability(global::HappenEvent.Ranks.RankC, happenProbability * 20f);
                        DebugMenu.PutTMPLog(MonoSingleton<EventManager>.Instance.GetHappenProbabilities);
                        break;
                    case "突発イベントの確率を元に戻す":
                        // All three ranks are reset together; there is no entry that resets just
                        // one rank.
                        MonoSingleton<EventManager>.Instance.ResetHappenProbability(global::HappenEvent.Ranks.RankA);
                        MonoSingleton<EventManager>.Instance.ResetHappenProbability(global::HappenEvent.Ranks.RankB);
                        MonoSingleton<EventManager>.Instance.ResetHappenProbability(global::HappenEvent.Ranks.RankC);
                        DebugMenu.PutTMPLog(MonoSingleton<EventManager>.Instance.GetHappenProbabilities);
                        break;
                    case "モノクマーズ手術を次のターンで再生":
                        // DebugForcePlayHappenEventNextTurn holds a single title, so each pick in
                        // this group replaces whatever was queued before, and only the last choice
                        // plays.
                        MonoSingleton<EventManager>.Instance.DebugForcePlayHappenEventNextTurn = global::HappenEvent.Titles.MonokumasSurgery;
                        break;
                    case "３つの箱を次のターンで再生":
                        MonoSingleton<EventManager>.Instance.DebugForcePlayHappenEventNextTurn = global::HappenEvent.Titles.ThreeBoxes;
                        break;
                    case "スリクマーズを次のターンで再生":
                        MonoSingleton<EventManager>.Instance.DebugForcePlayHappenEventNextTurn = global::HappenEvent.Titles.MonokumaThief;
                        break;
                    case "鍛冶ダムを次のターンで再生":
                        MonoSingleton<EventManager>.Instance.DebugForcePlayHappenEventNextTurn = global::HappenEvent.Titles.MonodamBlacksmith;
                        break;
                    case "モノダムコピーを次のターンで再生":
                        MonoSingleton<EventManager>.Instance.DebugForcePlayHappenEventNextTurn = global::HappenEvent.Titles.MonodamCopy;
                        break;
                    case "お金配りクマさんモノダムコピーを次のターンで再生":
                        MonoSingleton<EventManager>.Instance.DebugForcePlayHappenEventNextTurn = global::HappenEvent.Titles.MoneyDistributor;
                        break;
                    case "気まぐれモノタロウを次のターンで再生":
                        MonoSingleton<EventManager>.Instance.DebugForcePlayHappenEventNextTurn = global::HappenEvent.Titles.MonotarouWhimsical;
                        break;
                    case "モノファニーの愛を次のターンで再生":
                        MonoSingleton<EventManager>.Instance.DebugForcePlayHappenEventNextTurn = global::HappenEvent.Titles.MonofunnyLove;
                        break;
                    case "暴走モノキッドを次のターンで再生":
                        MonoSingleton<EventManager>.Instance.DebugForcePlayHappenEventNextTurn = global::HappenEvent.Titles.MonokidRunaway;
                        break;
                }
            }
        });
    }

    /// <summary>
    /// Single-entry menu whose only action is EventManager.ResetPlayedTutorialEvents.
    /// </summary>
    public static void TutorialEvent()
    {
        string[] array = new string[] {
            Game.Marker.D("チュートリアルイベントを再生しなかったことにする").Text
        };
        DebugMenu.OpenTree(Game.Marker.D("イベントギャラリー"), array, delegate(int n)
        {
            string a = array[n];
            if (a != null && a == "チュートリアルイベントを再生しなかったことにする")
            {
                MonoSingleton<EventManager>.Instance.ResetPlayedTutorialEvents();
            }
        });
    }

    /// <summary>
    /// Three-level voice browser: pick a language code, then a character group, then a single voice
    /// to load and play.
    /// </summary>
    public static void EventVoiceTest()
    {
        // These codes are shown and used raw, not passed through Game.Marker.D, and become the
        // first segment of the bundle path.
        List<string> list = new List<string>
        {
            "jp",
            "us"
        };
        DebugMenu.OpenTree(Game.Marker.D("Voice Test"), list, delegate(int i)
        {
            string lang = list[i];
            // Rebuilt from voiceList on every language pick; the grouping is the same for every
            // language, and only the bundle path later depends on it.
            Dictionary<string, List<string>> characterVoices = new Dictionary<string, List<string>>();
            foreach (string text in voiceList) {
                // Groups by the second underscore-separated segment, so a name "a_b_c" lands under
                // key "b". Every entry needs at least one underscore, because Split on a name
                // without one yields a single element and index 1 then throws.
                string text2 = text.Split(new char[]{'_'})[1];
                // The first name for a key creates its list; later names with the same key are
                // appended in voiceList order.
                if (characterVoices.ContainsKey(text2)) {
                    List<string> text3;
                    characterVoices.TryGetValue(text2, out text3);
                    text3.Add(text);
                }
                else {
                    characterVoices.Add(text2, new List<string>{text});
                }
            }

            List<string> characters = characterVoices.Keys.ToList();
            // The submenu title carries the chosen language, and its entries are the dictionary
            // keys.
            DebugMenu.OpenTree(Game.Marker.D("Voice Test " + lang), characters, delegate(int j)
            {
                List<string> voices;
                string key = characters[j];
                // The keys come from this same dictionary, so the lookup finds the list shown for
                // the chosen key.
                if (characterVoices.TryGetValue(key, out voices))
                {
                    DebugMenu.OpenTree(Game.Marker.D(key), voices, delegate(int k)
                    {
                        string voiceName = voices[k];
                        // Loads the bundle at "<lang>/sound/voice/<voiceName>" and, in the Done
                        // callback, the asset of the same name inside it.
                        ResourceCache.LoadBundle(lang + "/sound/voice/" + voiceName).Done(delegate(ResourceCache.Resource ab)
                        {
                            // A new GameObject is made for each play, so picking several voices
                            // quickly makes them overlap rather than cut each other off.
                            AudioSource component = new GameObject("VoicePlayer", new Type[] { typeof(AudioSource) }).GetComponent<AudioSource>();
                            component.clip = ab.LoadAsset<AudioClip>(voiceName);
                            // Volume is the default voice level times the user's voice volume
                            // times the per-voice multiplier; for example 0.8 × 0.5 × 1.2 gives
                            // 0.48.
                            component.volume = MonoSingleton<AudioSystem>.Instance.defaultV3_VoiceVolume * MonoSingleton<AudioSystem>.Instance.VoiceVolume;
                            component.volume *= VoiceManager.GetVoiceMultiplier(voiceName);
                            component.Play();
                            // The player object is destroyed one second after the clip ends, for
                            // example after 3.5 s for a 2.5 s clip, or after 1 s when no clip
                            // loaded and clip is null.
                            UnityEngine.Object.Destroy(component.gameObject, 1f + ((component.clip == null) ? 0f : component.clip.length));
                        });
                    });
                }
            });
        });
    }

    /// <summary>
    /// Unlock and progress test menu whose callback tells entries apart by how many space-separated
    /// words each label has.
    /// </summary>
    public static void GuanOther()
    {
        // Label order is two fixed entries, then one per VellalixData, then two per progress key;
        // for example 3 entries and 2 progress keys give 2 + 3 + 4 = 9 items.
        List<string> list = new List<string>();
        list.Add(Game.Marker.D("CheckMissionData").Text);
        list.Add(Game.Marker.D("Unlock All").Text);
        foreach (VellalixData vellalixData in VellalixManager.Instance.VellalixList)
        {
            // "Unlock <text> id <id>" is four words only when VellalixText contains no spaces. A text
            // with spaces shifts the count, and the label falls to the progress branch.
            list.Add(Game.Marker.D(string.Format("Unlock {0} id {1}", vellalixData.VellalixText, vellalixData.ID)).Text);
        }
        // Each progress key gets two entries, one adding 1 and one adding 10.
        foreach (KeyValuePair<int, int> keyValuePair in VellalixManager.Instance.VellalixProgressDictionary)
        {
            int key = keyValuePair.Key;
            int num = 1;
            // Runs twice: num is 1 on the first pass and 10 on the second, then grows to 100
            // unused.
            for (int i = 0; i < 2; i++)
            {
                // Splits into six words, "Performance", "Type", ":", key, "Increasing" and the
                // amount, which is why the callback reads indexes 3 and 5.
                list.Add(Game.Marker.D(string.Format("Performance Type : {0} Increasing {1}", key, num)).Text);
                num *= 10;
            }
        }
        string[] items = list.ToArray();
        DebugMenu.OpenTree(Game.Marker.D("クァンーテスト"), items, delegate(int n)
        {
            // Dispatch is by word count: one word runs the mission check, two unlock all, four
            // unlock a single ID, and any other count goes to progress parsing.
            string[] array = items[n].Split(new char[] { ' ' });
            if (array.Length == 1)
            {
                // Logs each battle's hierarchy ID with the description of its first mission, so
                // every missionList needs at least one element.
                foreach (MissionTable.BattleNameList battleNameList in DataConvertBase<MissionDataManager>.Instance.GetBattleNameDictionary())
                {
                    UnityEngine.Debug.Log(string.Format("id : {0}, mission1 : {1}", battleNameList.hierarchy_ID, battleNameList.missionList[0].mission_Description));
                }
                return;
            }
            if (array.Length == 2)
            {
                // Unlocks every entry, then writes the progress file once after the loop rather
                // than once per entry.
                foreach (VellalixData vellalixData2 in VellalixManager.Instance.VellalixList)
                {
                    vellalixData2.Unlock();
                }
                DataConvertBase<DraVellalixDataManager>.Instance.UpdateVellalixProgressFile();
                return;
            }
            if (array.Length == 4)
            {
                // Word 3 of "Unlock <text> id <id>" is the numeric ID. Only the first VellalixData
                // with that ID is unlocked.
                int num4 = int.Parse(array[3]);
                foreach (VellalixData vellalixData2 in VellalixManager.Instance.VellalixList)
                {
                    if (vellalixData2.ID == num4)
                    {
                        vellalixData2.Unlock();
                        break;
                    }
                }
                DataConvertBase<DraVellalixDataManager>.Instance.UpdateVellalixProgressFile();
                return;
            }
            // Reaching here assumes the six-word progress format: a label with fewer than six
            // words throws on array[5], and int.Parse throws on a word that is not a number.
            int num2 = int.Parse(array[3]);
            int num3 = int.Parse(array[5]);
            // For "Performance Type : 2 Increasing 10" this adds 10 to progress key 2, and the
            // file is then written.
            VellalixManager.Instance.AddVellalixProgress(num2, num3, false);
            DataConvertBase<DraVellalixDataManager>.Instance.UpdateVellalixProgressFile();
        });
    }

    /// <summary>
    /// Two-entry menu that unlocks or locks the whole event gallery and logs which one was done.
    /// </summary>
    public static void EventGallery()
    {
        string[] items = new string[]
        {
            Game.Marker.D("イベントギャラリー全解放").Text,
            Game.Marker.D("イベントギャラリー全ロック").Text
        };
        DebugMenu.OpenTree(Game.Marker.D("イベントギャラリー"), items, delegate(int n)
        {
            string a = items[n];
            if (a != null)
            {
                // The unlock label calls AddAll and returns; the lock label skips the else block
                // and reaches Clear below; any other text returns before touching save data.
                if (!(a == "イベントギャラリー全解放"))
                {
                    if (!(a == "イベントギャラリー全ロック"))
                    {
                        return;
                    }
                }
                else
                {
                    Singleton<EventGallerySaveData>.Instance.AddAll();
                    DebugMenu.PutTMPLog("イベントギャラリー全解放しました");
                    return;
                }
                Singleton<EventGallerySaveData>.Instance.Clear();
                DebugMenu.PutTMPLog("イベントギャラリー全ロックしました");
            }
        });
    }

    /// <summary>
    /// Four labels, each of which only logs its own two-digit number to the Unity console; no game
    /// state changes.
    /// </summary>
    public static void KaserOther()
    {
        string[] items = new string[]
        {
            Game.Marker.D("テクスチャ01").Text,
            Game.Marker.D("テクスチャ02").Text,
            Game.Marker.D("テクスチャ03").Text,
            Game.Marker.D("テクスチャ04").Text
        };
        DebugMenu.OpenTree(Game.Marker.D("シーザーテスト"), items, delegate(int n)
        {
            string a = items[n];
            if (a != null)
            {
                if (!(a == "テクスチャ01"))
                {
                    if (!(a == "テクスチャ02"))
                    {
                        if (a == "テクスチャ03")
                        {
                            UnityEngine.Debug.Log("03");
                            return;
                        }
                        if (a == "テクスチャ04")
                        {
                            UnityEngine.Debug.Log("04");
                        }
                    }
                    else
                    {
                        UnityEngine.Debug.Log("02");
                    }
                    return;
                }
                UnityEngine.Debug.Log("01");
            }
        });
    }

    /// <summary>
    /// Same shape as KaserOther, except each entry logs its own label text.
    /// </summary>
    public static void RyouOther()
    {
        string[] items = new string[]
        {
            Game.Marker.D("テスト01").Text,
            Game.Marker.D("テスト02").Text,
            Game.Marker.D("テスト03").Text,
            Game.Marker.D("テスト04").Text
        };
        DebugMenu.OpenTree(Game.Marker.D("リョウテスト"), items, delegate(int n)
        {
            string a = items[n];
            if (a != null)
            {
                if (!(a == "テスト01"))
                {
                    if (!(a == "テスト02"))
                    {
                        if (a == "テスト03")
                        {
                            UnityEngine.Debug.Log("テスト03");
                            return;
                        }
                        if (a == "テスト04")
                        {
                            UnityEngine.Debug.Log("テスト04");
                        }
                    }
                    else
                    {
                        UnityEngine.Debug.Log("テスト02");
                    }
                    return;
                }
                UnityEngine.Debug.Log("テスト01");
            }
        });
    }

    /// <summary>
    /// Hub menu: most entries open another debug tree, while the rest act directly on FPS display,
    /// save counters, move-path data, gamepads or the input mode.
    /// </summary>
    public static void ScOther()
    {
        string[] items = new string[]
        {
            Game.Marker.D("データ管理").Text,
            Game.Marker.D("Script Test").Text,
            Game.Marker.D("Script Setting").Text,
            Game.Marker.D("Voice Test").Text,
            Game.Marker.D("Bug世界").Text,
            Game.Marker.D("育成").Text,
            Game.Marker.D("バトル関連").Text,
            Game.Marker.D("購買部関連").Text,
            Game.Marker.D("イベントギャラリー").Text,
            Game.Marker.D("ウサミフラワー").Text,
            Game.Marker.D("育成バトル").Text,
            Game.Marker.D("FPS ON").Text,
            Game.Marker.D("FPS OFF").Text,
            Game.Marker.D("Show File Save Load Count").Text,
            Game.Marker.D("Reset File Save Load Count").Text,
            Game.Marker.D("Create Masu Data").Text,
            Game.Marker.D("Load Masu Calculate Data").Text,
            Game.Marker.D("Conver Masu Calculate Data To Simple Data").Text,
            Game.Marker.D("Show Game Pad Name").Text,
            Game.Marker.D("カーテン").Text,
            Game.Marker.D("操作ヴァージョン").Text,
            Game.Marker.D("MMY Rainbow Test").Text
        };
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, delegate(int n)
        {
            string a = items[n];
            if (a != null)
            {
                string text;
                switch (a)
                {
                    case "データ管理":
                        ScGameDataClear();
                        break;
                    case "Script Test":
                        ScriptTest();
                        break;
                    case "Script Setting":
                        ScriptSetting();
                        break;
                    case "Voice Test":
                        EventVoiceTest();
                        break;
                    case "Bug世界":
                        BugWorld();
                        break;
                    case "育成":
                        ScIkuseiData();
                        break;
                    case "バトル関連":
                        ScBattleData();
                        break;
                    case "購買部関連":
                        ScVending();
                        break;
                    case "イベントギャラリー":
                        EventGallery();
                        break;
                    case "ウサミフラワー":
                        ScVellalixFollower();
                        break;
                    case "育成バトル":
                        ScIkuseiBattle();
                        break;
                    case "FPS ON":
                        // Both FPS entries do nothing when no AFPSCounter instance exists;
                        // otherwise they switch its OperationMode between Normal and Disabled.
                        if (AFPSCounter.Instance)
                        {
                            AFPSCounter.Instance.OperationMode = OperationMode.Normal;
                        }
                        break;
                    case "FPS OFF":
                        if (AFPSCounter.Instance)
                        {
                            AFPSCounter.Instance.OperationMode = OperationMode.Disabled;
                        }
                        break;
                    case "Show File Save Load Count":
                        SimpleSaveTextFile.ShowPathSaveLoadCount();
                        break;
                    case "Reset File Save Load Count":
                        SimpleSaveTextFile.ResetLoadAndSaveCount();
                        break;
                    case "Create Masu Data":
                        // Runs only in the Windows editor with a CharacterMoveDirectionHint
                        // present; on any other platform the entry does nothing.
                        if (CharacterMoveDirectionHint.Instance && Application.platform == RuntimePlatform.WindowsEditor)
                        {
                            CharacterMoveDirectionHint.Instance.CaculateAllMasuMovePaths();
                        }
                        break;
                    case "Load Masu Calculate Data":
                        if (CharacterMoveDirectionHint.Instance)
                        {
                            // The cache is loaded before UseQuickCaculateData is set, so the flag
                            // is switched on only after the load call has returned.
                            CharacterMoveDirectionHint.Instance.LoadCacheData();
                            CharacterMoveDirectionHint.Instance.UseQuickCaculateData = true;
                        }
                        break;
                    case "Conver Masu Calculate Data To Simple Data":
                        if (CharacterMoveDirectionHint.Instance)
                        {
                            CharacterMoveDirectionHint.Instance.ConvertDataToSimpleData();
                        }
                        break;
                    case "Show Game Pad Name":
                        // Logs one line for each name Input.GetJoystickNames reports.
                        foreach (string joystickName in Input.GetJoystickNames())
                        {
                            UnityEngine.Debug.Log("game pad : " + joystickName);
                        }
                        break;
                    case "カーテン":
                        Curtain();
                        break;
                    case "操作ヴァージョン":
                        // IsTouchMode picks the touch or pad label, which is logged next to the
                        // cached platform value.
                        text = (GameSetting.IsTouchMode ? "タッチ版" : "パッド版");
                        DebugMenu.PutTMPLog(GameSetting.CurrentPlatformCache.ToString() + " : " + text);
                        break;
                    case "MMY Rainbow Test":
                        TmpTest();
                        break;
                }
            }
        });
    }

    /// <summary>
    /// Rainbow position test menu; selection handling goes to OnRainbowDebugSelected, which
    /// receives the index into items.
    /// </summary>
    public static void TmpTest() {
        string[] items = new string[] {
            Game.Marker.D("Show RainBow").Text,
            Game.Marker.D("Close RainBow").Text,
            Game.Marker.D("Move Rainbow forward").Text,
            Game.Marker.D("Move Rainbow back").Text,
            Game.Marker.D("Move Rainbow right").Text,
            Game.Marker.D("Move Rainbow left").Text,
            Game.Marker.D("Move Rainbow up").Text,
            Game.Marker.D("Move Rainbow down").Text,
            Game.Marker.D("Reset Rainbow position").Text
        };
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, OnRainbowDebugSelected);
    }

    /// <summary>
    /// Curtain, browser root, shortcut guide and debug-text tools. Only the two root entries also
    /// hide the debug menu after acting.
    /// </summary>
    public static void Curtain() 
    {
        string[] items = new string[] {
            Game.Marker.D("カーテン右に移動").Text,
            Game.Marker.D("カーテン左に移動").Text,
            Game.Marker.D("カーテンView Size Data").Text,
            Game.Marker.D("Browser View Size Data").Text,
            Game.Marker.D("Set Root visible").Text,
            Game.Marker.D("Set Root invisible").Text,
            Game.Marker.D("Set ShortCut visible").Text,
            Game.Marker.D("Set ShortCut invisible").Text,
            Game.Marker.D("Show Debug Text").Text,
            Game.Marker.D("Close Debug Text").Text
        };
        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, delegate (int n) {
            string a = items[n];
            if (a != null) {
                switch (a) {
                    case "カーテン右に移動":
                        MonoSingleton<AppBrowser>.Instance.CurtainManager.DebugMoveRight();
                        return;
                    case "カーテン左に移動":
                        MonoSingleton<AppBrowser>.Instance.CurtainManager.DebugMoveLeft();
                        return;
                    case "カーテンView Size Data":
                        MonoSingleton<CurtainView>.Instance.ShowSizeData();
                        return;
                    case "Browser View Size Data":
                        MonoSingleton<CurtainView>.Instance.ShowBrowserSizeData();
                        return;
                    case "Set Root visible":
                        MonoSingleton<Browser>.Instance.ShowPageRoot();
                        MonoSingleton<DebugMenu>.Instance.Hide();
                        return;
                    case "Set Root invisible":
                        MonoSingleton<Browser>.Instance.HidePageRoot();
                        MonoSingleton<DebugMenu>.Instance.Hide();
                        return;
                    case "Set ShortCut visible":
                        SimpleGuideController.Instance.ShowGuide();
                        return;
                    case "Set ShortCut invisible":
                        SimpleGuideController.Instance.HideGuide();
                        return;
                    case "Show Debug Text":
                        MonoSingleton<DebugText>.Instance.StartShowing();
                        return;
                    case "Close Debug Text":
                        MonoSingleton<DebugText>.Instance.StopShowing();
                        return;
                }
            }
        });
    }

    /// <summary>
    /// Unlike the rest of the class this is an instance method; it just re-runs
    /// InitializeDebugMenu.Init.
    /// </summary>
    public void Back()
    {
        InitializeDebugMenu.Init();
    }

    public static void ScData()
    {
    }

    /// <summary>
    /// Bug-world menu: full on and off switches that change saved state, plus entries that only
    /// start or stop screen effects by name.
    /// </summary>
    public static void BugWorld()
    {
        string[] items = new string[] {
            Game.Marker.D("Bug世界On").Text,
            Game.Marker.D("Bug世界Off").Text,
            Game.Marker.D("CRT Effect On").Text,
            Game.Marker.D("CRT Effect Off").Text,
            Game.Marker.D("CRT Effect Play Once").Text,
            Game.Marker.D("ScreenWave Effect On").Text,
            Game.Marker.D("ScreenWave Effect Off").Text
        };

        DebugMenu.OpenTree(Game.Marker.D("SCテスト"), items, delegate (int n) {
            string a = items[n];
            if (a != null) {
                switch (a) {
                    // Turning on starts the CRT effect, sets the state to OnBugWorld and the audio
                    // mute state to 1, saves, and only then restarts the BGM; the Off case mirrors
                    // it with None and 0.
                    case "Bug世界On":
                        BugWorldEffectManager.Instance.PlayEffect("CRT");
                        MonoSingleton<DRAUserData>.Instance.bugWorldData.ChangeState(DRAUserData.BugWorldState.OnBugWorld);
                        MonoSingleton<DRAUserData>.Instance.bugWorldData.ChangeBugWorldAudioMuteState(1);
                        MonoSingleton<DRAUserData>.Instance.bugWorldData.DoSaveData();
                        AudioSystem.PlayBgm();
                        break;
                    case "Bug世界Off":
                        BugWorldEffectManager.Instance.StopEffect("CRT");
                        MonoSingleton<DRAUserData>.Instance.bugWorldData.ChangeState(DRAUserData.BugWorldState.None);
                        MonoSingleton<DRAUserData>.Instance.bugWorldData.ChangeBugWorldAudioMuteState(0);
                        MonoSingleton<DRAUserData>.Instance.bugWorldData.DoSaveData();
                        AudioSystem.PlayBgm();
                        break;
                    // These effect-only entries change what is shown but leave bugWorldData
                    // untouched and save nothing.
                    case "CRT Effect On":
                        BugWorldEffectManager.Instance.PlayEffect("CRT");
                        break;
                    case "CRT Effect Off":
                        BugWorldEffectManager.Instance.StopEffect("CRT");
                        break;
                    case "CRT Effect Play Once":
                        BugWorldEffectManager.Instance.PlayOnce("CRT");
                        break;
                    case "ScreenWave Effect On":
                        BugWorldEffectManager.Instance.PlayEffect("SceneTransitionUISetter");
                        break;
                    case "ScreenWave Effect Off":
                        BugWorldEffectManager.Instance.StopEffect("SceneTransitionUISetter");
                        break;
                }
            }

            // Placed outside the switch, so the menu hides after every selection, including a
            // label that matched no case.
            MonoSingleton<DebugMenu>.Instance.Hide();
        });
    }
}
