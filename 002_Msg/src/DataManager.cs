/*
 * Splits one downloaded text blob into named tables and stores them for lookup. The blob holds
 * several tables separated by DataDownloader.DetachString, and each chunk takes its name from
 * DataDownloader.GetDownloadDataQueue, so the chunk order must match the queue order. Names listed
 * in allParameterTables become key-to-ParameterStruct dictionaries in parameterCore, and every
 * other table becomes a row-index-to-cells dictionary in dataCore. Once all chunks are stored,
 * GameMainParameter.Instance.DoDataInit is called, and it reads the values back through
 * DataParameterConverter. Start must run before DataProcess, because the parameter-table list is
 * created there.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataManager : DataConvertBase<DataManager>
{
    // 整體資料連結
    protected const string dataLink = "YOUR_SPREADSHEET_ID";

    // 子資料表的名稱
    private List<string> allParameterTables;
    /// <summary>
    /// The parameter-table list uses this name, and GetMainParameter indexes parameterCore with it.
    /// It must match the name dequeued for that chunk exactly.
    /// </summary>
    protected const string MainParameterTableName = "GameParameter";
    protected const string UsamifuroaTableName = "Usamifuroa";

    // 是否使用Log
    public static bool useLog = false;

    // 每筆完成的表資料的下載index
    public int downloadIndex = 0;

    /// <summary>
    /// DataProcess calls allParameterTables.Contains, so processing data before Start has run
    /// throws a NullReferenceException. DontDestroyOnLoad keeps the stored tables alive across
    /// scene loads.
    /// </summary>
    void Start()
    {
        DataLink = dataLink;
        DontDestroyOnLoad(gameObject);

        // 分類資料表
        SetUpParameterTables();
    }

    /// <summary>
    /// 分類資料表
    /// </summary>
    public void SetUpParameterTables()
    {
        // 參數資料表列表
        allParameterTables = new List<string>
        {
            //帶Parameter的都只是一張兩欄的表, 為方便撰寫因此改成Dictionary
            MainParameterTableName,
            UsamifuroaTableName,
        };
    }

    /// <summary>
    /// 分離成每個Table各自的
    /// </summary>
    /// <param name="data"></param>
    public override void DataProcess(string data)
    {
        // 分割各各子題的字串
        var subDatas = data.Split(new string[] { DataDownloader.DetachString }, System.StringSplitOptions.None);

        // Each chunk dequeues exactly one name, and Queue.Dequeue throws if there are fewer names
        // than chunks. For example, with a queue of [GameParameter, X], the first chunk is parsed
        // as a parameter table and the second as a row table stored under X.
        for (int i = 0; i < subDatas.Length; i++)
        {
            // 分割的格子(每一行)
            var newString = subDatas[i].Split('\n');
            // 新的字串階層
            List<string> newListString;
            // 資料字表
            Dictionary<int, List<string>> data_core = new Dictionary<int, List<string>>();
            // 行數記數
            int index = 0;
            // 取得資料類型
            string dataName = DataDownloader.GetDownloadDataQueue.Dequeue();

            // 如果是加值式參數的
            if (allParameterTables.Contains(dataName))
            {
                // 參數 
                Dictionary<string, ParameterStruct> data_parameter = new Dictionary<string, ParameterStruct>();

                //讀資料
                foreach (var item in newString)
                {
                    // skip 第一行
                    if (index == 0)
                    {
                        // The first line is the header row and is dropped. In this branch, index
                        // serves only to detect that first line.
                        ++index;
                        continue;
                    }

                    // Every remaining line needs at least three cells (key, type, value); a
                    // shorter line, such as a trailing empty line, is skipped.
                    var parameters = item.Split(',');
                    if (parameters.Length < 3)
                    {
                        continue;
                    }

                    // 增加參數(足夠參數)
                    if (!data_parameter.ContainsKey(parameters[0]))
                    {
                        // When a key repeats, the first row wins and later rows are silently
                        // ignored. Cells after the third are also ignored, so
                        // "Speed,Float,0.5,note" stores only Speed, Float and 0.5. The constructor
                        // parses the type cell, so an unknown type name throws at this point.
                        data_parameter.Add(parameters[0], new ParameterStruct(parameters[0], parameters[1], parameters[2]));
                    }
                }

                // 紀錄
                this.parameterCore.Add(dataName, data_parameter);
            }
            // 行式的資料
            else
            {
                //讀資料
                foreach (var item in newString)
                {
                    //準備空間
                    newListString = new List<string>();

                    //切排資料
                    var parameters = item.Split(',');

                    // The header row is kept as row 0. Empty cells after the first become "-" so
                    // that column positions keep a visible placeholder. For example, "5,,abc"
                    // becomes ["5","-","abc"]. The first cell is copied as is even when it is
                    // empty, so a blank line becomes a one-cell row containing "".
                    for (int j = 0; j < parameters.Length; j++)
                    {
                        //空白的格子
                        if (j > 0 && j < parameters.Length && parameters[j].Length < 1)
                        {
                            //新增一個字串進去
                            newListString.Add("-");
                        }
                        else
                        {
                            newListString.Add(parameters[j]);
                        }
                    }
                    //加進去
                    data_core.Add(index, newListString);

                    //增加記數
                    ++index;
                }

                // Both this Add and the parameterCore Add throw ArgumentException if the same
                // table name arrives a second time while the dictionaries still hold it.
                this.dataCore.Add(dataName, data_core);
            }

            //增加下載記數
            ++downloadIndex;
        }

        // 終於下載完成一輪所有的資料開始初始化
        GameMainParameter.Instance.DoDataInit();

        // 在所有下載完成後才Debug.log 
        if (useLog)
        {
            foreach (var keyName in dataCore.Keys)
            {

                if (useLog)
                    Debug.Log(keyName + "  " + this.dataCore[keyName].Count);

                // Row keys were assigned 0, 1, 2 and so on without gaps, so counting up to
                // Keys.Count visits every row in its original order.
                for (int index_line = 0; index_line < this.dataCore[keyName].Keys.Count; index_line++)
                {
                    var tmp = "";
                    for (int index_row = 0; index_row < this.dataCore[keyName][index_line].Count; index_row++)
                    {
                        // Each row is rebuilt as comma-joined text. The cells cannot contain
                        // commas, because they were produced by splitting on commas, so the
                        // TrimEnd only strips the trailing separator.
                        tmp += dataCore[keyName][index_line][index_row] + ",";
                    }
                    //修除字串最後的dot
                    tmp = tmp.TrimEnd(',');

                    if (useLog)
                        Debug.Log(tmp);
                }
            }
        }
    }

    //存取系統
    public Dictionary<int, List<string>> GetDataByKey(MasterSubDataKeys key)
    {
        // 找到存在key的資料
        if (dataCore.ContainsKey(key.ToString()))
        {
            // The key's ToString() text must equal a stored table name. On a miss the method logs
            // an error and returns null, so callers need a null check.
            return dataCore[key.ToString()];
        }
        else
        {
            Debug.LogError("Not Found Any Match Data Key =>" + key.ToString());
            return null;
        }
    }

    // 內部資料表字典
    public Dictionary<string, Dictionary<int, List<string>>> dataCore = new Dictionary<string, Dictionary<int, List<string>>>();

    //參數資料表核心字典
    public Dictionary<string, Dictionary<string, ParameterStruct>> parameterCore = new Dictionary<string, Dictionary<string, ParameterStruct>>();


    /// <summary>
    /// Holds one row of a parameter table. The type cell is resolved to a DataType once, at
    /// construction, so later reads only convert Value.
    /// </summary>
    public class ParameterStruct
    {
        public string Key;
        public DataParameterConverter.DataType Type;
        public string Value;

        public ParameterStruct(string newKey, string newType, string newValue)
        {
            Key = newKey;
            // Enum.Parse with this overload is case-sensitive. The text must exactly match a
            // DataType member name, such as "Float"; otherwise an ArgumentException is thrown.
            Type = DataParameterConverter.GetTypeByString(newType);
            Value = newValue;
        }
    }

    /// <summary>
    /// 取得參數資料表全部
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public Dictionary<string, ParameterStruct> GetTargetParameterDictionaryByKey(string key)
    {
        // Returns null for an unknown name. The two fixed-name getters below index the dictionary
        // directly and instead throw KeyNotFoundException when their table has not been processed
        // yet.
        if (parameterCore.ContainsKey(key))
        {
            return parameterCore[key];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Main資料表
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, ParameterStruct> GetMainParameter()
    {
        // Throws KeyNotFoundException if the GameParameter table has not been stored yet. Every
        // GetMainGameDataByDataKey call depends on this.
        return parameterCore[MainParameterTableName];
    }

    /// <summary>
    /// Usamifuroa資料表
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, ParameterStruct> GetUsamifuroaParameter()
    {
        return parameterCore[UsamifuroaTableName];
    }
}
