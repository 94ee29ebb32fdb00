/*
 * Parses each downloaded page into numbered rows of cell strings. Each page is stored in dataCore
 * under the MapName whose numeric value equals the page's downloadIndex. Processing a page also
 * takes one item off DataDownloader.GetDownloadDataQueue. GetDataByKey indexes dataCore directly,
 * so it throws KeyNotFoundException for a map that has not been loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// データベースからマップで使う地図を読み込む機能
/// </summary>
public class MapDataManager : DataConvertBase<MapDataManager>
{
    public bool useLog;

    protected const string dataLink = "YOUR_MAP_SHEET_ID";

    /// <summary>
    /// Counts pages across calls and picks each page's MapName key.
    /// </summary>
    public int downloadIndex = 0;

    /// <summary>
    /// （高次元辞書　キー：マップの列挙　識別子用キー：文の列
    /// </summary>
    public Dictionary<MapName, Dictionary<int, List<string>>> dataCore = new Dictionary<MapName, Dictionary<int, List<string>>>();

    public Dictionary<int, List<string>> GetDataByKey(MapName key)
    {
        return dataCore[key];
    }

    // データ読み出し
    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    // データ処理
    public override void DataProcess(string data)
    {
        string[] downloadDataList = data.Split(new string[] { DataDownloader.DetachString }, System.StringSplitOptions.None);

        foreach (string pageData in downloadDataList)
        {
            setUpMapData(pageData);
            downloadIndex++;
        }
    }

    void setUpMapData(string data)
    {
        string[] splitData = data.Split(new char[] { LINE_BREAK_CHANGER });

        int cnt = 0;

        // One queue entry is removed per page processed.
        DataDownloader.GetDownloadDataQueue.Dequeue();

        var pageDic = new Dictionary<int, List<string>>();

        foreach (string element in splitData)
        {
            List<string> tmpStringList = new List<string>();
            string[] splitDataArray = element.Split(new char[] { SEPALATE_CHARACTOR });

            for (int i = 0; i < splitDataArray.Length; i++)
            {
                // Every empty cell after the first column becomes "-", while column 0 is kept as
                // it is: "a,,b" gives [a, -, b] and ",x" gives ["", x].
                if (i > 0 && i < splitDataArray.Length && splitDataArray[i].Length < 1)
                {
                    tmpStringList.Add("-");
                }
                else
                {
                    tmpStringList.Add(splitDataArray[i]);
                }
            }
            // Rows are numbered from 0, including any header row.
            pageDic.Add(cnt, tmpStringList);
            cnt++;
        }
        // Add throws when that MapName already holds a page.
        dataCore.Add((MapName)downloadIndex, pageDic);
    }
}
