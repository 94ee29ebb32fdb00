/*
 * Keeps every count of the CoinType, TrophyType and FragmentType enums in one string-keyed
 * dictionary and mirrors it to "CoinData.dat" through SimpleSaveTextFile. Each key is the enum
 * value's name. DoInit must run before any getter or changer, because those index the dictionary
 * directly and throw on a missing key. Every set, add and decrease clamps the result at zero and
 * then rewrites the whole save text, so a run of calls makes one write per call. Other code
 * reaches the component through the static Instance, set in Awake, and the nested IkuseiCoinData
 * packs four of the counts into JSON.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// ゲーム内の通貨
/// </summary>
public class DRACoinManager : MonoBehaviour
{
    /// <summary>
    /// Holds whichever component ran Awake last; the nested IkuseiCoinData and the Ikusei methods
    /// read and write through it rather than through this.
    /// </summary>
    public static DRACoinManager Instance;

    /// <summary>
    /// ただのいざ探帳位置情報とかで使われる通貨でゲーム内の機能とは関係ない。
    /// </summary>
    /// <param name="coin"></param>
    public Action<int> UpdateMonokumaCoinEvent;

    public Action<int> UpdateGoldMonokumaCoinEvent;
    /// <summary>
    /// もののみ、こす((ry
    /// </summary>
    /// <param name="coin"></param>
    public Action<int> UpdateMonomiCoinEvent;

    /// <summary>
    /// コロシアクオーションのプレイ回数
    /// </summary>
    /// <param name="coin"></param>
    public Action<int> UpdateKibouCoinEvent;

    public bool useLog;

    /// <summary>
    /// Keys are the names Enum.ToString gives, so a name shared by two of the three enums would
    /// make the second Add in DoInit throw an ArgumentException.
    /// </summary>
    private Dictionary<string, int> coinDictionary = new Dictionary<string, int>();

    public void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// コインデータを初期化する
    /// </summary>
    public void DoInit()
    {
        // Each call starts from an empty dictionary and reads every type from the save again;
        // every type is loaded before the one save that follows.
        coinDictionary = new Dictionary<string, int>();
        CreateDictionaryByEnum<CoinType>();
        CreateDictionaryByEnum<TrophyType>();
        CreateDictionaryByEnum<FragmentType>();
        setSaveData();
    }

    /// <summary>
    /// プレイヤーが所持可能なコイン種類の定義
    /// </summary>
    /// <typeparam name="T"></typeparam>
    private void CreateDictionaryByEnum<T>()
    {
        Dictionary<string, int> savedDictionary = new Dictionary<string, int>();

        // The save text holds one "Name:count" line per entry, as setSaveData writes it; the file
        // is read again for each enum type.
        string data = SimpleSaveTextFile.ReadTextFromMemory("CoinData.dat", SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);

        if (data != "")
        {
            // Splitting "Monokuma:5\nRed:2\n" yields "Monokuma:5", "Red:2" and a trailing empty
            // piece; the empty piece, any line without a colon and any count that does not parse
            // as an int are all skipped by the check below.
            foreach (var s in data.Split('\n'))
            {
                var dd = s.Split(':');
                int value = 0;
                if (dd.Count() > 1 && int.TryParse(dd[1], out value))
                {
                    // Add throws if the text holds a name twice; setSaveData writes each
                    // dictionary key only once.
                    savedDictionary.Add(dd[0], value);
                }
            }
        }

        Type enumType = typeof(T);
        // Every value of T gets an entry, so names missing from the save start at 0, and saved
        // names that match no enum value are not carried over and vanish at the next save.
        foreach (var value in Enum.GetValues(enumType))
        {
            var enumValue = (T)Enum.ToObject(enumType, value);
            if (savedDictionary.ContainsKey(enumValue.ToString()) == false)
            {
                coinDictionary.Add(enumValue.ToString(), 0);
               
            }
            else
            {
                coinDictionary.Add(enumValue.ToString(), savedDictionary[enumValue.ToString()]);
            }
        }
    }
    private bool checkSaveHas(string key)
    {
        return PlayerPrefs.HasKey(key);
    }
    /// <summary>
    /// Appends "Key:Value\n" for each entry in the dictionary's enumeration order and hands the
    /// result to StockTextInMemory under the same name CreateDictionaryByEnum reads.
    /// </summary>
    private void setSaveData()
    {
        string data = "";
        foreach (var coin in coinDictionary)
        {
            data += string.Format("{0}:{1}\n", coin.Key, coin.Value);
        }
        SimpleSaveTextFile.StockTextInMemory("CoinData.dat", data, SimpleDirRoot.PersistentDataPath,SimpleFileActionTypes.Byte);
    }

    /// <summary>
    /// データリストからコイン種類の個数を探す
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="key"></param>
    public void LoadDataByEnum<T>(T key)
    {
        // For a defined enum value this yields its name, matching the keys DoInit built; an
        // undefined value turns into its number text, which DoInit never added.
        var keyName = Enum.ToObject(typeof(T), key).ToString();
        // The count comes from PlayerPrefs under the same name, not from the CoinData.dat text,
        // and defaults to 0; nothing is saved here.
        coinDictionary[keyName] = PlayerPrefs.GetInt(keyName, 0);

        if (useLog)
        {
            Debug.Log(string.Format("[CoinType:{0} = {1}]", keyName, coinDictionary[keyName]));
        }
    }

    /// <summary>
    /// Tのコイン種類で任意の個数を探して返す
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="key"></param>
    public int GetDataByEnum<T>(T key)
    {
        var keyName = Enum.ToObject(typeof(T), key).ToString();
        // Throws KeyNotFoundException when DoInit has not added this name.
        return coinDictionary[keyName];
    }

    /// <summary>
    /// Tのコイン種類で任意の個数を探して返す string
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="key"></param>
    public string GetDataByEnum_S<T>(T key)
    {
        var keyName = Enum.ToObject(typeof(T), key).ToString();
        return coinDictionary[keyName].ToString();
    }

    /// <typeparam name="T">to enum</typeparam>
    /// <param name="key">key</param>
    /// <param name="amount">amount</param>
    public void SetDataByEnum<T>(T key, int amount)
    {
        var keyName = Enum.ToObject(typeof(T), key).ToString();
        // A negative amount is stored as 0, and then the whole dictionary is saved.
        coinDictionary[keyName] = Mathf.Max(amount, 0); ;
        setSaveData();
    }

    /// <summary>
    /// Tのコイン種類で任意の個数を増やす（負の数で減らす、max が 0 以上ならそれが上限）
    /// </summary>
    public void AddDataByEnum<T>(T key, int amount, int max = -1)
    {
        var keyName = Enum.ToObject(typeof(T), key).ToString();
        // Example: a count of 8 with amount 5 and max 10 gives 13, then min(13, 10) = 10; amount
        // -20 gives max(-12, 0) = 0. A negative max means no upper limit.
        var count = Mathf.Max(coinDictionary[keyName] + amount, 0);
        coinDictionary[keyName] = max < 0 ? count : Mathf.Min(count, max);
        setSaveData();
    }

    /// <summary>
    /// Tのコイン種類で任意の個数を減らす
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="key">key</param>
    /// <param name="amount">amount</param>
    public void DecreaseDataByEnum<T>(T key, int amount)
    {

        var keyName = Enum.ToObject(typeof(T), key).ToString();
        // Example: 3 minus 5 gives -2, which is stored as 0. A negative amount raises the count.
        var vv = coinDictionary[keyName] - amount;
        coinDictionary[keyName] = vv < 0 ? 0 : vv;
        setSaveData();

    }

    /// <summary>
    /// Tのコイン種類で任意の個数が持っているか
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="key">key</param>
    /// <param name="targetAmount">amount</param>
    public bool CheckEnoughDataByEnum<T>(T key, int targetAmount)
    {
        var keyName = Enum.ToObject(typeof(T), key).ToString();
        // Example: holding 3 and asking for 3 returns true.
        return (coinDictionary[keyName] >= targetAmount);
    }

    /// <summary>
    /// ただのコイン数字情報更新。いざ探帳のTOPの情報でしか使用されていない。
    /// </summary>
    /// <param name="coinType"></param>

    private void updateCoinUIByType(CoinType coinType)
    {
        // Sends the current count to the event matching the coin type; other CoinType values raise
        // nothing, and an event with no handler attached is skipped.
        switch (coinType)
        {
            case CoinType.Monokuma:
                UpdateMonokumaCoinEvent?.Invoke(GetDataByEnum(coinType));
                break;

            case CoinType.Monomi:
                UpdateMonomiCoinEvent?.Invoke(GetDataByEnum(coinType));
                break;

            case CoinType.Kibou:
                UpdateKibouCoinEvent?.Invoke(GetDataByEnum(coinType));
                break;

            case CoinType.GoldMonokuma:
                UpdateGoldMonokumaCoinEvent?.Invoke(GetDataByEnum(coinType));
                break;
        }

    }

    public void RESET_FragmentData()
    {
        // Casts each index from 0 to the value count minus one to FragmentType and zeroes it; each
        // SetDataByEnum call saves once.
        for (int i = 0; i < Enum.GetValues(typeof(FragmentType)).Length; i++)
        {
            SetDataByEnum((FragmentType)i, 0);
        }
    }

    #region いくせい用の

    /// <summary>
    /// The fields are public so JsonUtility serializes them; SetToJson copies the counts in just
    /// before serializing, and they are not kept in sync afterwards.
    /// </summary>
    public class IkuseiCoinData
    {
        public int JCoin;
        public int Rkakera;
        public int Gkakera;
        public int Bkakera;

        public string SetToJson()
        {
            JCoin = Instance.GetDataByEnum(CoinType.Ikusei);
            Rkakera = Instance.GetDataByEnum(FragmentType.Red);
            Gkakera = Instance.GetDataByEnum(FragmentType.Green);
            Bkakera = Instance.GetDataByEnum(FragmentType.Blue);

            return JsonUtility.ToJson(this);
        }
    }

    public void LoadIkuseiData(string data)
    {
        // Fields absent from the JSON stay 0 and so zero their counts; each SetDataByEnum clamps
        // negatives to 0 and saves, giving four writes.
        var d = JsonUtility.FromJson<IkuseiCoinData>(data);
        Instance.SetDataByEnum(CoinType.Ikusei, d.JCoin);
        Instance.SetDataByEnum(FragmentType.Red, d.Rkakera);
        Instance.SetDataByEnum(FragmentType.Green, d.Gkakera);
        Instance.SetDataByEnum(FragmentType.Blue, d.Bkakera);

    }

    public void ClearIkuseiData()
    {
        Instance.SetDataByEnum(CoinType.Ikusei, 0);
        Instance.SetDataByEnum(FragmentType.Red, 0);
        Instance.SetDataByEnum(FragmentType.Green, 0);
        Instance.SetDataByEnum(FragmentType.Blue, 0);

    }

    /// <summary>
    /// Zeroes the Ikusei coin, the three colored fragments and the four other named coin types,
    /// with one save per call; entries not listed here, such as TrophyType ones, keep their counts.
    /// </summary>
    public void ClearAllCoinData()
    {
        Instance.SetDataByEnum(CoinType.Ikusei, 0);
        Instance.SetDataByEnum(FragmentType.Red, 0);
        Instance.SetDataByEnum(FragmentType.Green, 0);
        Instance.SetDataByEnum(FragmentType.Blue, 0);

        Instance.SetDataByEnum(CoinType.Kibou, 0);
        Instance.SetDataByEnum(CoinType.Monokuma, 0);
        Instance.SetDataByEnum(CoinType.Monomi, 0);
        Instance.SetDataByEnum(CoinType.GoldMonokuma, 0);
    }
    #endregion
}
