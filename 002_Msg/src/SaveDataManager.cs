/*
 * Singleton holding the save Cabinet, a file store under the persistent data path. Init must run
 * before Cabinet or DeleteAllSaveDate is used. KeyGen builds and parses per-slot save keys, and
 * losing application focus posts an AutoSaveRequest through GameManager.
 */
using System;
using ToydeaCabinet;
using System.IO;

public class SaveDataManager : MonoSingleton<SaveDataManager>
{
    public static bool LogEnabled = false;

    /// <summary>
    /// 自動セーブ間隔(秒)
    /// </summary>
    public static float AutoSaveInterval = 300f;

    Cabinet cabinet_;
    Cabinet.IStorage storage_;
    float lastAutosaveAt_;

    public Cabinet Cabinet => cabinet_;

    public void Init()
    {
        storage_ = new Cabinet.FileStorage(
            Path.Combine(UnityEngine.Application.persistentDataPath, "savedata.tc"),
            1048576,
            1024,
            8f,
            true);
        cabinet_ = new Cabinet(storage_);
    }

    public void DeleteAllSaveDate()
    {
        // Deletes each entry returned for the prefix key, then calls Commit once after all the
        // deletions.
        foreach(var item in cabinet_.GetPrefixed((CabinetKey)"S"))
        {
            cabinet_.Delete(item.Key);
        }
        cabinet_.Commit();
    }

    static public class KeyGen
    {
        public static int KindSaveData = 1;

        public static CabinetKey SaveDataPrefix()
        {
            var k = new CabinetKey();
            // Keys are built by chaining Store calls: the kind goes first, and SaveDataKey then
            // adds the slot.
            return k
                .Store(8, (ulong)KindSaveData)
                ;
        }

        public static CabinetKey SaveDataKey(int slot)
        {
            return SaveDataPrefix()
                .Store(16, (ulong)slot)
                ;
        }

        public static int ParseSaveDataKey(CabinetKey key)
        {
            ulong remain;
            ulong tkind;
            ulong slot;

            // Fields are unstored in the reverse of their storing order. Anything left over from
            // the first Unstore(40), or a kind other than KindSaveData, throws ArgumentException.
            var k = key.Unstore(40, out remain);
            k = k.Unstore(16, out slot);
            k.Unstore(8, out tkind);
            if(remain != 0 || (int)tkind != KindSaveData)
            {
                throw new ArgumentException();
            }

            return (int)slot;
        }
    }

    /// <summary>
    /// アプリケーションが非アクティブになったら(ホームボタンを押したら)自動セーブが要求される。
    /// スリープでもトリガーされる。
    /// </summary>
    /// <param name="hasFocus"></param>
    private void OnApplicationFocus(bool hasFocus)
    {
        // Only losing focus posts a request; regaining focus does nothing.
        if(hasFocus == false)
        {
            var request = new Msg.AutoSaveRequest();
            GameManager.Instance.WriteMessage(request);
        }
    }
}
