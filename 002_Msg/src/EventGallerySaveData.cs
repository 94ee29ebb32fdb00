/*
 * Keeps the set of save IDs for gallery events the player has obtained. Init loads them from
 * comma-separated text in Event/EventGallery.dat. OwnGalleryEvent and Add first turn an event ID
 * string into a save ID through EventManager. Add changes only memory, so
 * WriteEventGallerySaveData must be called to stock the text, and AddAll does this and also calls
 * StoreSaveData. Clear empties the set and deletes the file.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventGallerySaveData : Singleton<EventGallerySaveData>
{
    // セーブデータ本体
    private HashSet<int> ownedGalleryEvents = new HashSet<int>();

    /// 保存先OSファイル名.
    private string eventGallerySaveDataPath => System.IO.Path.Combine("Event", "EventGallery.dat");

    // ファイルを開いてイベントIDの一覧を読み込む
    public void Init()
    {
        // The set is not cleared first, so a second Init merges the loaded IDs into the set. The
        // HashSet drops duplicates.
        string data = SimpleSaveTextFile.ReadTextFromMemory(eventGallerySaveDataPath, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        if (!string.Equals(data, ""))
        {
            // "3,10" loads {3, 10}. A non-numeric piece makes int.Parse throw.
            string[] Ids = data.Split(',');
            foreach(string id in Ids)
            {
                this.ownedGalleryEvents.Add(int.Parse(id));
            }
        }
    }

    // 入手済みイベントかを確認する
    public bool OwnGalleryEvent(string eventId)
    {
        int saveId = MonoSingleton<EventManager>.Instance.GetEventSaveId(eventId);
        return this.ownedGalleryEvents.Contains(saveId);
    }

    // ギャラリーイベントを入手済みにする
    public void Add(string eventId)
    {
        int saveId = MonoSingleton<EventManager>.Instance.GetEventSaveId(eventId);

        // ギャラリー管理対象外のイベントからの呼び出しは無視する
        if (saveId == 0) return;
        
        if (this.ownedGalleryEvents.Contains(saveId))
        {
            return;
        }
        
        this.ownedGalleryEvents.Add(saveId);
    }

    public void AddAll()
    {
        var list = MonoSingleton<EventManager>.Instance.GetAllEventGalleryEvents();

        // The key of each pair is the event ID that Add converts to a save ID.
        var idlist = list.Select(keyValue => keyValue.Key);
        
        foreach (var id in idlist)
        {
           this.Add(id);
        }
        
        // Adding only updates memory; the set is written and the stocked save data flushed so that
        // AddAll persists.
        WriteEventGallerySaveData();
        SimpleSaveTextFile.StoreSaveData();
    }

    // ファイルIOにて一時保存する
    public void WriteEventGallerySaveData()
    {
        // Order follows HashSet enumeration. An empty set writes "", which Init reads as no
        // events.
        string data = string.Join(",", this.ownedGalleryEvents);
        SimpleSaveTextFile.StockTextInMemory(this.eventGallerySaveDataPath, data, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
    }

    // セーブデータの削除 - ファイルも削除する
    public void Clear()
    {
        // Memory is cleared as well as the file, so OwnGalleryEvent returns false right away.
        this.ownedGalleryEvents.Clear();
        SimpleSaveTextFile.DeleteStockText(eventGallerySaveDataPath, SimpleDirRoot.PersistentDataPath);
    }
}
