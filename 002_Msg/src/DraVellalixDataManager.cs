/*
 * Fills a dictionary of record definitions from downloaded table text, and reads and writes three
 * encrypted save files in the "VellalixFile" folder under the persistent data path. LoadData
 * starts the download with AfterDownload as the callback. DataProcess splits the text into chunks
 * and parses only the first chunk into definitions. The writers take their state from
 * VellalixManager.Instance, join it into newline-separated text and encrypt it with DraEncoder.
 * The readers reverse this, returning an empty collection when the stored text is empty.
 * ClearAllData resets the definitions, deletes the save files and asks VellalixManager to
 * re-initialize.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.IO;
using UnityEngine;
using System;
using UnityEngine.Networking;
using System.Timers;

public class DraVellalixDataManager : DataConvertBase<DraVellalixDataManager>
{
    /// <summary>
    /// Keyed by the ID in the first column. Only SetUpVellalixDataDictionary fills it.
    /// </summary>
    private Dictionary<int, VellalixData> VellalixDataDictionary = new Dictionary<int, VellalixData>();
    private const string VellalixFileName         = "VellalixRecordFile.uf";
    private const string VellalixProgressFileName = "VellalixProgress.uf";
    private const string MonokemonoFileName    = "Monokemono.uf";

    public char FileSplitFormatMark => ',';
    public bool useLog = false;
    protected const string dataLink = "<SPREADSHEET_ID>";
    /// <summary>
    /// Counts every chunk DataProcess has handled. Nothing shown resets it, so only the first chunk
    /// ever processed fills the dictionary.
    /// </summary>
    public int downloadIndex;

    #region DataHandling

    private const string FileKey = "<FILE_KEY>";

    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(this.AfterDownload, this.DataLink, true);
    }

    public override void DataProcess(string data)
    {
        // StringSplitOptions.None keeps empty pieces, and each piece still advances downloadIndex.
        string[] Datarows = data.Split(new string[] { DataDownloader.DetachString }, StringSplitOptions.None);

        foreach (string item in Datarows)
        {
            // Chunk 0 holds the definitions. Every later chunk is only logged as a warning.
            if (downloadIndex == 0)
            {
                SetUpVellalixDataDictionary(item);
            }
            else
            {
                
                Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex);
            }
            downloadIndex += 1;
        }
    }

    private void SetUpVellalixDataDictionary(string data)
    {
        // The loop starts at 1, so the first line is treated as a header. Every later line must
        // have at least eight comma fields. A blank line, such as one after a trailing newline,
        // makes int.Parse("") throw FormatException.
        string[] SpriteCharacterInfoGroup = data.Split('\n');

        for (int spriteCharacterIndex = 1; spriteCharacterIndex < SpriteCharacterInfoGroup.Length; spriteCharacterIndex++)
        {
            string[] SingleSpriteCharacterGrothData = SpriteCharacterInfoGroup[spriteCharacterIndex].Split(',');

            // Column map: 0 ID, 2 type text, 3 multiplier, 4 trophy code, 5 coin code, 6 item
            // index, 7 info text. Column 1 is not read. The flag and cache fields always start as
            // false or 0 here.
            int ID                      = int.Parse(SingleSpriteCharacterGrothData[0]);
            string TaishoijuuType       = SingleSpriteCharacterGrothData[2];
            bool IsClearLocalArea       = false;
            TrophyType taishoTrophyType = ChangeToTrophyType(int.Parse(SingleSpriteCharacterGrothData[4]));
            CoinType taishoBonusCoin    = ChangeToCoinType(int.Parse(SingleSpriteCharacterGrothData[5]));
            int taishoItemIndex         = int.Parse(SingleSpriteCharacterGrothData[6]);
            bool IsShowCache            = false;
            int showCacheIndex          = 0;/// <see cref="VellalixData.ShowCacheLevel"/>
            // An empty field gives 1 and "3" gives 3.
            int minusMultiply = SingleSpriteCharacterGrothData[3] == "" ? 1 : int.Parse(SingleSpriteCharacterGrothData[3]);
            bool RewardBeenGetted       = false;
            bool IsCacheDataRevealed    = false;
            string SimpleInfo           = SingleSpriteCharacterGrothData[7];

            VellalixData newSpriteCharacterData = new VellalixData(ID, TaishoijuuType, IsClearLocalArea, taishoTrophyType, taishoBonusCoin, taishoItemIndex, IsShowCache, showCacheIndex, minusMultiply, RewardBeenGetted, IsCacheDataRevealed, SimpleInfo);
            // Dictionary.Add throws ArgumentException if an ID repeats.
            VellalixDataDictionary.Add(ID, newSpriteCharacterData);
        }
    }


    /// <summary>
    /// ファイル（VellalixRecordFile.uf）から獲得済みトロフィのリストを取得する
    /// </summary>
    /// <returns>獲得済みトロフィのリスト</returns>
    public List<int> GetGottedIDList()
    {
        List<int> IDList = new List<int>();

        var data = SimpleSaveTextFile.ReadTextFromMemory(Path.Combine("VellalixFile", VellalixFileName), SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        // An empty read returns the empty list without calling Decrypt.
        if (data == "")
        {
            return IDList;
        }
        data = DraEncoder.Decrypt(data);
        foreach (string item in data.Split('\n'))
        {
            // Lines that don't parse are skipped. For example, "12\n5" gives [12, 5].
            if (int.TryParse(item, out int id))
            {
                IDList.Add(int.Parse(item));
            }
        }

        return IDList;
    }

    /// <summary>
    /// ファイル（VellalixRecordFile.uf）に獲得済みトロフィのリストを書く
    /// </summary>
    public void UpdateVellalixFile()
    {
        List<string> gottedIDList = new List<string>();

        // Only entries with RewardBeenGetted are saved. IDs 3 and 7 are written as "3\n7", with no
        // trailing newline.
        foreach (VellalixData data in VellalixManager.Instance.VellalixList)
        {
            if (data.RewardBeenGetted)
            {
                gottedIDList.Add(data.ID.ToString());
            }
        }

        string writeString = "";
        for (int i = 0; i < gottedIDList.Count; i++)
        {
            writeString += gottedIDList[i];
            if (i != gottedIDList.Count - 1)
            {
                writeString += '\n';
            }
        }
        // Even an empty list is encrypted and stored. The padded ciphertext of "" is not empty,
        // and it decrypts back to "", which GetGottedIDList reads as no IDs.
        writeString = DraEncoder.Encrypt(writeString);


        SimpleSaveTextFile.StockTextInMemory(Path.Combine("VellalixFile", VellalixFileName), writeString, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
    }

    /// <summary>
    /// ファイル(VellalixProgress.uf)から武様値の辞書[ IF : 値 ]を獲得する
    /// </summary>
    /// <returns>武様値の辞書</returns>
    public Dictionary<int, int> GetVellalixProgressRecord()
    {
        Dictionary<int, int> recordDictionary = new Dictionary<int, int>();

        string fileData = SimpleSaveTextFile.ReadTextFromMemory(Path.Combine("VellalixFile", VellalixProgressFileName), SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        if (fileData == "")
        {
            return recordDictionary;
        }
        fileData = DraEncoder.Decrypt(fileData);
        foreach (string item in fileData.Split('\n'))
        {
            // The same ',' separator that UpdateVellalixProgressFile writes. Lines without exactly
            // two parts are skipped.
            string[] single = item.Split(DataConvertBase<DraVellalixDataManager>.Instance.FileSplitFormatMark);
            if (single.Length == 2)
            {
                int id = -1;
                int.TryParse(single[0], out id);
                if (id != -1)
                {
                    // The value goes through int.Parse, so a non-numeric second field throws. A
                    // repeated ID makes Add throw.
                    KeyValuePair<int, int> temp = new KeyValuePair<int, int>(key: id, value: int.Parse(single[1]));
                    recordDictionary.Add(temp.Key, temp.Value);
                }

            }
        }

        return recordDictionary;
    }

    /// <summary>
    /// 武様情報をファイル(VellalixProgress.uf)に保存する。
    /// </summary>
    public void UpdateVellalixProgressFile()
    {
        List<string> strGroup = new List<string>();

        foreach (KeyValuePair<int, int> item in VellalixManager.Instance.VellalixProgressDictionary)
        {
            // Zero values are left out, so {1:5, 2:0} is saved as "1,5" and ID 2 has no entry when
            // read back.
            if (item.Value != 0)
            {
                strGroup.Add($"{item.Key},{item.Value}");
            }
        }

        string writeString = "";
        for (int i = 0; i < strGroup.Count; i++)
        {
            writeString += strGroup[i];
            if (i != strGroup.Count - 1)
            {
                writeString += '\n';
            }
        }

        writeString = DraEncoder.Encrypt(writeString);
        SimpleSaveTextFile.StockTextInMemory(Path.Combine("VellalixFile", VellalixProgressFileName), writeString, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);



        // writeString is reused for Monokemono.uf. Each ID is followed by '\n', so the text ends
        // with a newline, unlike the other two files.
        writeString = "";

        foreach (int str in VellalixManager.Instance.KilledMonokemono)
        {
            writeString += $"{str}\n";
        }
        writeString = DraEncoder.Encrypt(writeString);
        // This is the only place in the class that writes Monokemono.uf, so it is saved together
        // with the progress file.
        SimpleSaveTextFile.StockTextInMemory(Path.Combine("VellalixFile", MonokemonoFileName), writeString, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
    }

    /// <summary>
    /// ファイル(Monokemono.uf)から獲得したものけもノハンターの辞書[ IF : 値 ]を獲得する
    /// </summary>
    /// <returns>獲得したものけもノハンターの辞書</returns>
    public List<int> GetMonokemonoRecord()
    {
        List<int> recordDict = new List<int>();

        string fileData = SimpleSaveTextFile.ReadTextFromMemory(Path.Combine("VellalixFile", MonokemonoFileName), SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
        if (fileData == "")
        {
            return recordDict;
        }
        fileData = DraEncoder.Decrypt(fileData);


        // The empty piece after the final newline fails TryParse and is skipped.
        foreach (string item in fileData.Split('\n'))
        {
            int id = 0;

            if (int.TryParse(item, out id))
            {
                recordDict.Add(id);
            }
        }

        return recordDict;
    }

    /// <summary>
    /// 武様の大荷物情報を取得する
    /// </summary>
    /// <returns>大荷物順番で拡張した武様の大荷物情報</returns>
    public List<VellalixData> GetAllVellalixData()
    {
        // ToList copies the values into a new list on each call.
        return VellalixDataDictionary.Values.ToList();
    }

    /// <summary>
    /// jsonデータ、武様情報、武様進捗情報、Monokemonoデータを削除する
    /// </summary>
    public void ClearAllData()
    {
        /// ゲームデータのリセット
        VellalixDataDictionary.Values.ToList().ForEach(i =>
        {
            // Reset runs on every definition before the files are deleted.
            i.Reset();
        });

        // Deletes the three files this class writes, then the five per-island .dat files kept in
        // the same folder.
        SimpleSaveTextFile.DeleteStockText(Path.Combine("VellalixFile", VellalixFileName), SimpleDirRoot.PersistentDataPath);
        SimpleSaveTextFile.DeleteStockText(Path.Combine("VellalixFile", VellalixProgressFileName), SimpleDirRoot.PersistentDataPath);
        SimpleSaveTextFile.DeleteStockText(Path.Combine("VellalixFile", MonokemonoFileName), SimpleDirRoot.PersistentDataPath);

        /// ものけもの関連
        SimpleSaveTextFile.DeleteStockText(Path.Combine("VellalixFile", "IKUSEI_ENEMY_ROLE_SHIMA_1_MONOKEMONO.dat"), SimpleDirRoot.PersistentDataPath);
        SimpleSaveTextFile.DeleteStockText(Path.Combine("VellalixFile", "IKUSEI_ENEMY_ROLE_SHIMA_2_MONOKEMONO.dat"), SimpleDirRoot.PersistentDataPath);
        SimpleSaveTextFile.DeleteStockText(Path.Combine("VellalixFile", "IKUSEI_ENEMY_ROLE_SHIMA_3_MONOKEMONO.dat"), SimpleDirRoot.PersistentDataPath);
        SimpleSaveTextFile.DeleteStockText(Path.Combine("VellalixFile", "IKUSEI_ENEMY_ROLE_SHIMA_4_MONOKEMONO.dat"), SimpleDirRoot.PersistentDataPath);
        SimpleSaveTextFile.DeleteStockText(Path.Combine("VellalixFile", "IKUSEI_ENEMY_ROLE_SHIMA_LAST_MONOKEMONO.dat"), SimpleDirRoot.PersistentDataPath);

        // Called last, after the definitions are reset and the files deleted.
        VellalixManager.Instance.InitVellalixData();
    }

    #endregion


    /// <summary>
    /// CSV codes 1 to 4 map to trophy types. Any other code throws, which stops
    /// SetUpVellalixDataDictionary partway, but rows already added stay in the dictionary.
    /// </summary>
    public TrophyType ChangeToTrophyType(int csvType) => csvType switch
    {
        1 => TrophyType.Bronze,
        2 => TrophyType.Sliver,
        3 => TrophyType.Gold,
        4 => TrophyType.Platinum,
        _ => throw new Exception("Invald Trophy Type in csv : " + csvType)
    };



    /// <summary>
    /// Same rule for coin codes 1 to 4.
    /// </summary>
    public CoinType ChangeToCoinType(int csvType) => csvType switch
    {
        1 => CoinType.Monokuma,
        2 => CoinType.GoldMonokuma,
        3 => CoinType.Monomi,
        4 => CoinType.Kibou,
        _ => throw new Exception("Invald Trophy coin in csv : " + csvType)
    };
}
