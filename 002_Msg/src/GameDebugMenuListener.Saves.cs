/*
 * Handles the save-data submenu, dispatching on the label picked by the index. It can wipe all
 * save data or only one area: battle, character, card, present, tutorial flags or bug world
 * record. Two actions read a list of old split save file paths from the debug menu's RecoverData
 * text. One loads those files into memory and stores them together, then re-initialises the
 * managers that read them. The other deletes those files. Every selection ends with
 * PlayerSlot.Flush and hides the menu.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering;

public partial class GameDebugMenuListener
{
    internal static void OnSaveDataDebugSelected(int n)
    {
        // Dispatch is by label text, not position, so case order may differ from array order. The
        // strings must still match exactly, and an index outside 0 to 8 throws.
        var items = new[]
        {
            "データを全消去","古い分散データを全削除","古い分散データをまとめて読み込む","キャラデータを全消去","キャラカードデータを全消去",
            "プレゼントデータを全消去","バトルデータ全消去","育成チュートリアルデータを全消去","バグ世界記録リセット"
        };

        switch (items[n])
        {
            case "データを全消去":
            {
                // The full wipe covers every partial wipe below and more, including
                // PlayerPrefs.DeleteAll.
                MonoSingleton<DRAUserData>.Instance.BattleData.ClearAllData();
                //セリフのログ。
                DataConvertBase<CommonTextManager>.Instance.ClearAllData();
                //DRAオプションのセーブデータを削除
                MonoSingleton<DRAOptionDataManager>.Instance.ClearAllData();
                //ウサギデータ
                DataConvertBase<DraVellalixDataManager>.Instance.ClearAllData();
                //イベントデータ
                SimpleSaveTextFile.DeleteDir("Event", SimpleDirRoot.PersistentDataPath);
                DRACoinManager.Instance.ClearAllCoinData();
                //育成キャラ保持データ
                SimpleSaveTextFile.DeleteStockText("CurrentIkuseiCharacter.dat", SimpleDirRoot.PersistentDataPath);
                //オプション設定済みかのデータ
                SimpleSaveTextFile.DeleteStockText("FirstOptionSettings.dat", SimpleDirRoot.PersistentDataPath);
                SimpleSaveTextFile.DeleteStockText("FirstTimeIkusei.dat", SimpleDirRoot.PersistentDataPath);
                SimpleSaveTextFile.DeleteStockText("FirstTimeKillDungeonBoss.dat", SimpleDirRoot.PersistentDataPath);
                SimpleSaveTextFile.DeleteStockText("FirstTimeEnterDungeon.dat", SimpleDirRoot.PersistentDataPath);

                MonoSingleton<DRAUserData>.Instance.ClearAllCharacterData();
                GachaCardAndPresentManager.Instance.ClearAllCardData();
                GachaCardAndPresentManager.Instance.ClearAllPresentData();
                MonoSingleton<EventManager>.Instance.ResetAllEventsSaveData(true);
                Singleton<EventGallerySaveData>.Instance.Clear();
                PlayerPrefs.DeleteAll();
                // Bug world state is reset and saved after PlayerPrefs.DeleteAll, so this None
                // state is written last.
                MonoSingleton<DRAUserData>.Instance.bugWorldData.ChangeState(DRAUserData.BugWorldState.None);
                MonoSingleton<DRAUserData>.Instance.bugWorldData.ChangeBugWorldAudioMuteState(0);
                MonoSingleton<DRAUserData>.Instance.bugWorldData.DoSaveData();
                MonoSingleton<EventManager>.Instance.ResetFragmentStoryEvent();
                break;
            }
            case "バトルデータ全消去":
            {
                MonoSingleton<DRAUserData>.Instance.BattleData.ClearAllData();
                break;
            }
            case "キャラデータを全消去":
            {
                SimpleSaveTextFile.DeleteStockText("CurrentIkuseiCharacter.dat", SimpleDirRoot.PersistentDataPath);
                MonoSingleton<DRAUserData>.Instance.ClearAllCharacterData();
                // Clearing characters or cards also resets the fragment story event.
                MonoSingleton<EventManager>.Instance.ResetFragmentStoryEvent();
                break;
            }
            case "キャラカードデータを全消去":
            {
                GachaCardAndPresentManager.Instance.ClearAllCardData();
                MonoSingleton<EventManager>.Instance.ResetFragmentStoryEvent();
                break;
            }
            case "プレゼントデータを全消去":
            {
                GachaCardAndPresentManager.Instance.ClearAllPresentData();
                break;
            }
            case "育成チュートリアルデータを全消去":
            {
                // These are the same three tutorial flag files the full wipe deletes, and nothing
                // else is touched.
                SimpleSaveTextFile.DeleteStockText("FirstTimeIkusei.dat", SimpleDirRoot.PersistentDataPath);
                SimpleSaveTextFile.DeleteStockText("FirstTimeKillDungeonBoss.dat", SimpleDirRoot.PersistentDataPath);
                SimpleSaveTextFile.DeleteStockText("FirstTimeEnterDungeon.dat", SimpleDirRoot.PersistentDataPath);
                break;

            }
            case "バグ世界記録リセット":
            {
                MonoSingleton<DRAUserData>.Instance.bugWorldData.ChangeState(DRAUserData.BugWorldState.None);
                MonoSingleton<DRAUserData>.Instance.bugWorldData.ChangeBugWorldAudioMuteState(0);
                MonoSingleton<DRAUserData>.Instance.bugWorldData.DoSaveData();
                // Besides resetting bug world state, this marks the two story events as unplayed.
                MonoSingleton<EventManager>.Instance.DebugUnplayStoryEvents(global::StoryEvent.Titles.DontWantToGraduate);
                MonoSingleton<EventManager>.Instance.DebugUnplayStoryEvents(global::StoryEvent.Titles.AmbitionOfMonokuma);
                break;
            }
            case "古い分散データをまとめて読み込む":
            {
                // RecoverData holds one path per line. Trim also removes a trailing '\r' left by
                // CRLF line endings.
                var split = MonoSingleton<DebugMenu>.Instance.RecoverData.text.Split('\n');

                foreach (var v in split)
                {
                    var t = v.Trim();

                    if (t.Contains('#'))
                    {
                        // '#' separates path parts, e.g. "ingame#character#abc.dat" becomes
                        // ingame/character/abc.dat using the platform separator.
                        t = Path.Combine(t.Split('#'));
                    }
                    Debug.Log(t);
                    var oldData = SimpleSaveTextFile.ReadFileBase(t,SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes.Byte);
                    Debug.Log($"oldData:{oldData}");
                    // Each file is read as bytes and staged in memory under the same path. Nothing
                    // is written until StoreSaveData runs after the loop.
                    SimpleSaveTextFile.StockTextInMemory(t, oldData,SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
                    if (t == "CurrentIkuseiCharacter.dat")
                    {
                        // The current-character file's content names the character file to
                        // restore, e.g. content "12" gives ingame/character/12.dat, which is
                        // staged as well.
                        var path = Path.Combine("ingame", "character", $"{oldData}.dat");
                        var charaData = SimpleSaveTextFile.ReadFileBase(path, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
                        SimpleSaveTextFile.StockTextInMemory(path,charaData,SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
                    }

                }

                SimpleSaveTextFile.StoreSaveData();
                // These managers reload after storing, so their in-memory state matches the
                // restored files: events, gallery, coins and gacha cards.
                MonoSingleton<EventManager>.Instance.LoadAllEventsSaveData();
                Singleton<EventGallerySaveData>.Instance.Init();
                DRACoinManager.Instance.DoInit();
                GachaCardAndPresentManager.Instance.LoadGachaCardData();
                break;
            }
            case "古い分散データを全削除":
            {
                var split = MonoSingleton<DebugMenu>.Instance.RecoverData.text.Split('\n');

                foreach (var v in split)
                {
                    var t = v.Trim();

                    if (t.Contains('#'))
                    {
                        // Uses the same '#' path conversion as the load action, so both act on the
                        // same files.
                        t = Path.Combine(t.Split('#'));
                    }
                    SimpleSaveTextFile.DelectFileBase(t,SimpleDirRoot.PersistentDataPath);
                }
                break;
            }
        }

        // Runs for every selection, including an index whose label matches no case.
        PlayerSlot.Flush();

        DebugMenu.Instance.Hide();
    }
}
