/*
 * Builds the in-game debug menu and holds the handlers its entries invoke. Init turns the flat
 * DebugMenuInfos rows into a tree, where leading asterisks in each name set its depth, and opens
 * it with a new instance of this class as listener. Handlers toggle HUD, FPS and log overlays,
 * call SpDebug helpers, broadcast to every loaded MonoBehaviour that implements a debug interface,
 * or send flagged CarddessSceneMainRequest messages to GameManager. Several open a second list
 * with DebugMenu.OpenTree and act on the index chosen, such as copying save templates or browsing
 * events by category.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CodeStage.AdvancedFPSCounter;
using Master;
using Msg;
using UnityEngine;
using UnityEngine.SceneManagement;
using Game;
using TMPro;
using System;
using System.IO;

public partial class GameDebugMenuListener
{
    /// <summary>
    /// The final true argument and the instance passed as listener are handed to DebugMenu.Open;
    /// what the entries' Action values resolve against is decided there.
    /// </summary>
    public static void Init()
    {
        DebugMenu.Open(makeDebugMenuTree(Game.G.DebugMenuInfos), new GameDebugMenuListener(), true);
    }

    /// <summary>
    /// Rows must come in depth-first order, with a child directly after its parent or an earlier
    /// sibling; the returned root is an unnamed Item whose children are the top-level entries.
    /// </summary>
    private static DebugMenu.Item makeDebugMenuTree(IEnumerable<DebugMenuInfo> list)
    {
        List<DebugMenu.Item> stack = new List<DebugMenu.Item>();
        DebugMenu.Item root = new DebugMenu.Item();
        stack.Add(root);
        Regex re = new Regex("^[*]*");
        foreach (DebugMenuInfo row in list)
        {
            // The pattern always matches, possibly with an empty result, so level is one more than
            // the count of leading asterisks: "**Foo" gives level 3 and name "Foo".
            int level = re.Match(row.Name).Groups[0].Length + 1;
            string name = row.Name.Substring(level - 1);
            // stack holds the current path from root, so cutting it to level entries leaves the
            // parent at stack[level - 1]; e.g. rows "A", "*B", "**C", "*D" put D under A after the
            // stack drops from [root,A,B,C] to [root,A].
            if (stack.Count >= level)
            {
                stack.RemoveRange(level, stack.Count - level);
            }

            // Only reached when a row goes more than one level deeper than the previous row, such
            // as a first row "**X" with just root on the stack.
            if (stack.Count < level)
            {
                throw new System.Exception("Invalid DebugMenuInfo level at " + row.Name);
            }

            DebugMenu.Item item = new DebugMenu.Item()
            {
                Name = name,
                Action = row.Action,
                Shortcut = row.Shortcut,
            };
            stack[level - 1].Children.Add(item);
            // Pushed so the following row can become its child.
            stack.Add(item);
        }
        return root;
    }

    public void ShowFps()
    {
        AFPSCounter counter = AFPSCounter.Instance;
        // Any mode other than Normal, not only Disabled, switches the counter back to Normal.
        if (counter.OperationMode == OperationMode.Normal)
        {
            counter.OperationMode = OperationMode.Disabled;
        }
        else
        {
            counter.OperationMode = OperationMode.Normal;
        }
    }

    public void SaveDataFullOpen()
    {
        SpDebug.SaveDataFullOpen();
    }
    
    public void SaveDataSupplyMax()
    {
        SpDebug.SaveDataSupplyMax();
    }

    public void SaveDataSupplyZero()
    {
        SpDebug.SaveDataSupplyZero();
    }

    /// <summary>
    /// Toggle decides whether the HUD shows; the two SetActive calls then choose the file-name
    /// panel over the raycast panel either way, mirroring LogRayCast.
    /// </summary>
    public void ShowDebugHud()
    {
        DebugHud.Toggle();
        DebugHud.Instance.FileNameText.transform.parent.gameObject.SetActive(true);
        DebugHud.Instance.RaycastInfoText.transform.parent.gameObject.SetActive(false);
    }

    //レイキャスト
    public static void ShowRaycast()
    {
        // FindObjectsOfTypeAll also returns inactive objects, so ShowCollision, like EnableLogging
        // and AutoSkip below, reaches components on disabled objects too.
        foreach (ITouchable touchable in Resources.FindObjectsOfTypeAll<MonoBehaviour>().Select(v => v as ITouchable).Where(v => v != null))
        {
            touchable.ShowCollision();
        }
    }

    //EnableLogging
    public static void EnableLogging()
    {
        foreach (ILogger logger in Resources.FindObjectsOfTypeAll<MonoBehaviour>().Select(v => v as ILogger).Where(v => v != null))
        {
            logger.EnableLogging();
        }
    }

    //AutoSkip
    public static void AutoSkip()
    {
        foreach (IAutoSkip skip in Resources.FindObjectsOfTypeAll<MonoBehaviour>().Select(v => v as IAutoSkip).Where(v => v != null))
        {
            skip.AutoSkip();
        }
    }

    public static void SpRemoteDebug()
    {
        // Each item is labelled with its index, and that index is the chapter passed to GotoScene,
        // which starts it from scene 0.
        List<string> items = G.SpRemoteDebugs.Indexed().Select(v => $"{v.Item2}: {v.Item1.Name}").ToList();
        DebugMenu.OpenTree(Marker.D("シーン選択"), items, (int n) =>
        {
            SpDebug.GotoScene(n, 0);
        });
    }
    
    public void DebugLog()
    {
        // 表示を切り替え
        GameObject ui = MonoSingleton<DebugMenu>.Instance.Log.transform.parent.gameObject;
        ui.SetActive(!ui.activeSelf);
        
        // Logging is switched on each time, even when this call hides the log panel.
        Msg.DebugLog.LogEnabled = true;
    }

    public static void SaveScreenShot()
    {
        // The path is fixed, so each capture overwrites the previous one; Unity writes the file at
        // the end of the frame, after the Debug.Log line.
        ScreenCapture.CaptureScreenshot("Assets/Scenes/Dummy/Images/Screenshot.png");
        Debug.Log("Save ScreenShot: Assets/Scenes/Dummy/Images/Screenshot.png");
    }

    public static void LogRayCast()
    {
        DebugHud.Toggle();
        DebugHud.Instance.FileNameText.transform.parent.gameObject.SetActive(false);
        DebugHud.Instance.RaycastInfoText.transform.parent.gameObject.SetActive(true);
    }

    public static void SpriteManagerOptimizeToggle()
    {
        SerializedMonoSingleton<SpriteManager>.Instance.OptimizeToggle();
    }

    /// <summary>
    /// Inserting the "import all" entry at index 0 shifts every directory up by one, so dirs[n] for
    /// n &gt;= 1 in the callback is the directory that was picked.
    /// </summary>
    public void ImportSaveData()
    {
        var dirs = GetSaveDirs();
        dirs.Insert(0, "すべてインポート（※大量にインポートされる！）");
        DebugMenu.OpenTree(Marker.D("import savedata"), dirs, (int n) =>
        {
            if (n == 0)
            {
                doInportSavedata(string.Empty);
            }
            else
            {
                // The trailing slash stops a directory named "a" from also matching files under
                // "ab".
                doInportSavedata(dirs[n] + "/");
            }
        });
    }

    public static List<string> GetSaveDirs()
    {
        // Each template file yields the name of its immediate containing folder; Distinct leaves
        // one entry per folder name, in order of first appearance.
        return RogueFileSystem.Instance.GetFiles().Where(f => f.StartsWith("static/all/savedata_template/")).Select(f => Directory.GetParent(f).Name).Distinct().ToList();
    }

    private void doInportSavedata(string dirName)
    {
        var fs = RogueFileSystem.Instance;
        var files = fs.GetFiles().ToArray();
        int count = 0;
        // Files are excluded when ".txt" appears anywhere in the path, not just as the extension;
        // an empty dirName takes every template file.
        foreach (var file in files.Where(f => f.StartsWith("static/all/savedata_template/" + dirName) && !f.Contains(".txt")))
        {
            // Files are numbered in enumeration order as SAVE-DATA00.dat, SAVE-DATA01.dat and so
            // on; the format pads to two digits, so the 101st file becomes SAVE-DATA100.dat.
            var fileName = $"SAVE-DATA{count:00}.dat";
            Debug.Log("Save as " + fileName);
            // Existing files with the same name in persistentDataPath are overwritten.
            File.WriteAllBytes(Application.persistentDataPath + "/" + fileName, fs.ReadAllBytes(file));
            count++;
        }
    }

    /// <summary>
    /// This and the Carddess methods below each set one debug flag on a fresh request and hand it
    /// to GameManager.WriteMessage, leaving the effect to whatever handles that message.
    /// </summary>
    public static void CarddessCoinMax()
    {
        var msg = new Msg.CarddessSceneMainRequest();
        msg.DebugCoinMax = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(msg);
    }

    public static void CarddessCoinZero()
    {
        var msg = new Msg.CarddessSceneMainRequest();
        msg.DebugCoinZero = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(msg);
    }

    public static void CarddessTicketSMax()
    {
        var msg = new Msg.CarddessSceneMainRequest();
        msg.DebugTicketSMax = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(msg);
    }

    public static void CarddessTicketSZero()
    {
        var msg = new Msg.CarddessSceneMainRequest();
        msg.DebugTicketSZero = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(msg);
    }

    public static void CarddessTicketUMax()
    {
        var msg = new Msg.CarddessSceneMainRequest();
        msg.DebugTicketUMax = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(msg);
    }
    
    public static void CarddessTicketUZero()
    {
        var msg = new Msg.CarddessSceneMainRequest();
        msg.DebugTicketUZero = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(msg);
    }

    public static void CarddessAllCardUnlock()
    {
        var msg = new Msg.CarddessSceneMainRequest();
        msg.DebugAllCardUnlock = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(msg);
    }

    public static void CarddessAllCardInitiulize()
    {
        var msg = new Msg.CarddessSceneMainRequest();
        msg.DebugAllCardInitiulize = true;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(msg);
    }

    public static void ScriptTest()
    {
        if (!DraEventDramaView.IsActive)
        {
            // An empty list is opened only so its title can show as a message; nothing can be
            // chosen.
            DebugMenu.OpenTree(Marker.D("スクリプトが再生できない"), new List<string>(), (int n) =>
            {
            });
            return;
        }
        
        string[] categories = new[]
        {
            Marker.D("個人イベント").Text,
            Marker.D("ストーリーイベント").Text,
            Marker.D("仲良しダンランイベント").Text,
            Marker.D("SR イベント").Text,
            Marker.D("UR イベント").Text,
            Marker.D("季節イベント").Text,
            Marker.D("突発イベント").Text,
            Marker.D("チュートリアルイベント").Text,
        };

        DebugMenu.OpenTree(Marker.D("Script Test"), categories, (int n) =>
        {
            // Stays empty if the chosen text matches no case, so OpenEventTree then gets an empty
            // list.
            var events = new Dictionary<string, Event>();
            var category = categories[n];
            switch (category)
            {
                case "個人イベント":
                    // The Unity object's implicit bool check is false when DRAGameMaster has no
                    // live instance.
                    if (DRAGameMaster.Instance)
                    {
                        events = EventManager.Instance.IndividualEvents.ToDictionary(e => $"{e.Key} {e.Value.Type.ToString()}", e => e.Value as Event);
                    }
                    else
                    {
                        // Replacing category makes the empty tree's title carry the explanation
                        // instead of the category name.
                        category = "個人イベントは育成中しか見れません";
                    }
                    break;
                case "ストーリーイベント":
                    events = EventManager.Instance.StoryEvents.ToDictionary(e => $"{e.Key} {e.Value.Title.ToString()}", e => e.Value as Event);
                    break;
                case "仲良しダンランイベント":
                    events = EventManager.Instance.FriendEvents.ToDictionary(e => $"{e.Key} {e.Value.Name}", e => e.Value as Event);
                    break;
                case "SR イベント":
                    events = EventManager.Instance.SrEvents.ToDictionary(e => $"{e.Key} {e.Value.Name}", e => e.Value as Event);
                    break;
                case "UR イベント":
                    events = EventManager.Instance.UrEvents.ToDictionary(e => $"{e.Key} {e.Value.Name}", e => e.Value as Event);
                    break;
                case "季節イベント":
                    events = EventManager.Instance.SeasonEvents.ToDictionary(e => $"{e.Key} {e.Value.Name}", e => e.Value as Event);
                    break;
                case "突発イベント":
                    events = EventManager.Instance.HappenEvents.ToDictionary(e => $"{e.Key} {e.Value.Title.ToString()}", e => e.Value as Event);
                    break;
                case "チュートリアルイベント":
                    events = EventManager.Instance.TutorialEvents.ToDictionary(e => $"{e.Key} {e.Value.Kind.ToString()}", e => e.Value as Event);
                    break;
            }

            // Each label joins the event key with a category-specific field, because the
            // categories expose different fields (Type, Title, Name or Kind).
            OpenEventTree(category, events);
        });
    }

    /// <summary>
    /// Selection is dispatched by comparing the chosen item's text with the literal case labels,
    /// one helper per category.
    /// </summary>
    public static void ScriptSetting()
    {
        string[] items = {
            Marker.D("個人イベント").Text,
            Marker.D("ストーリーイベント").Text,
            Marker.D("仲良しイベント").Text,
            Marker.D("SR イベント").Text,
            Marker.D("UR イベント").Text,
            Marker.D("季節イベント").Text,
            Marker.D("突発イベント").Text,
            Marker.D("チュートリアルイベント").Text,
            Marker.D("全部再生しなかったことにする").Text,
        };

        DebugMenu.OpenTree(Marker.D("Script Setting"), items, (int n) =>
        {
            switch (items[n])
            {
                case "個人イベント":
                    IndividualEvent();
                    break;
                case "ストーリーイベント":
                    StoryEvent();
                    break;
                case "仲良しイベント":
                    FriendTest();
                    break;
                case "SR イベント":
                    SrEvent();
                    break;
                case "UR イベント":
                    UrEvent();
                    break;
                case "季節イベント":
                    SeasonEvent();
                    break;
                case "突発イベント":
                    HappenEvent();
                    break;
                case "チュートリアルイベント":
                    TutorialEvent();
                    break;
                // The last entry resets save data for all events instead of opening a category.
                case "全部再生しなかったことにする":
                    EventManager.Instance.ResetAllEventsSaveData(true);
                    break;
            }
        });
    }
}
