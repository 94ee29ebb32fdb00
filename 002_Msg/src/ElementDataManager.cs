/*
 * Parses element rows from the first downloaded section into ElementList entries keyed by id. It
 * serves them as a list, by id, or by exact name. Later sections are only logged as warnings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ElementDataManager : DataConvertBase<ElementDataManager>
{
    public bool useLog;//ログを出力するかどうか
    protected const string dataLink = "YOUR_SPREADSHEET_ID";

    public int downloadIndex;

    public override System.Collections.IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    public override void DataProcess(string data)
    {
        string[] eaches = data.Split(new[] { DataDownloader.DetachString }, StringSplitOptions.None);
        foreach (var item in eaches)
        {
            if (downloadIndex==0)
            {
                setUpElementData(item);//素材データを設定

            }
            else
            {
                Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex.ToString());
            }
            downloadIndex++;
        }
    }

    void setUpElementData(string data)
    {
        var rowDatas = data.Split('\n');

        // Rows 0 and 1 are headers, and blank lines are not skipped. Every later line needs four
        // cells with integers in columns 0 and 2, and a repeated id makes Add throw.
        for (var i = 2; i < rowDatas.Length; i++)
        {
            var elements = rowDatas[i].Split(',');

            var id = int.Parse(elements[0]);
            var name = elements[1];
            var appear_Level = int.Parse(elements[2]);
            ElementDictionary.Add(id, new ElementList
            {
                element_ID = id,
                element_Name = name,
                appear_Level = appear_Level,
                name_Key = elements[3].Trim()
            });
        }

    }

    /// <summary>
    /// 素材データを返す
    /// </summary>
    public List<ElementList> GetElementLists()
    {
        // Builds a new list on each call, in the dictionary's enumeration order.
        return ElementDictionary.Values.ToList();
    }
    /// <summary>
    /// 空の素材データが返させられる場合もある
    /// </summary>
    /// <param name="id">Identifier.</param>
    public ElementList GetElementByID(int id)
    {
        if (ElementDictionary.ContainsKey(id))
        {
            return ElementDictionary[id];
        }
        return null;
    }

    public ElementList GetElementByElementName(string name)
    {
        // A linear scan returns the first entry whose untrimmed name equals the argument exactly;
        // a miss is logged and yields null.
        foreach (var element in ElementDictionary.Values)
        {
            if (element.element_Name == name)
            {
                return element;
            }
        }
        Debug.Log(string.Format("{0} は知らない素材", name));
        return null;
    }

    Dictionary<int, ElementList> ElementDictionary = new Dictionary<int, ElementList>();

}
