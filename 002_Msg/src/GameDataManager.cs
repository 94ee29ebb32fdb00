/*
 * Holds a single, lazily created instance with counter dictionaries for progress, trophies and
 * coins. The update methods add to counters that already exist and log an error for unknown keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameDataManager
{
    /// KEY - Index, Value - 進捗値
    public Dictionary<int, int> VellalixDictionary { get; private set; }
    public Dictionary<TrophyType, int> TrophyDictionary { get; private set; }
    public Dictionary<CoinType, int> CoinDictionary { get; private set; }
    private static GameDataManager _instance;
    /// <summary>
    /// Created on first access. The private constructor leaves this property as the only way to get
    /// an instance.
    /// </summary>
    public static GameDataManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameDataManager();
            }
            return _instance;
        }
    }
    private GameDataManager()
    { }
    #region セーブデータ更新処理

    public void UpdateVellalixProgressData(int index, int increasingValue)
    {
        // A missing key is logged and not added, so keys must exist beforehand. With {3:10}, (3,
        // 2) gives 12, and a negative value lowers the count.
        if (!VellalixDictionary.ContainsKey(index))
        {
            Debug.LogError($"index {index} not in Vellalix dic");
            return;
        }
        VellalixDictionary[index] += increasingValue;
        Debug.Log($"Vellalix Data : {index} increasing {increasingValue}");

    }

    public void UpdateTrophyData(TrophyType type, int increasingValue)
    {
        // Same rule as the progress update, but success is not logged.
        if (!TrophyDictionary.ContainsKey(type))
        {
            Debug.LogError($"index {type} not in Trophy dic");
            return;
        }
        TrophyDictionary[type] += increasingValue;
    }

    #endregion
}
