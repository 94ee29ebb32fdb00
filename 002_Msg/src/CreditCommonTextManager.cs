/*
 * Builds per-language caster and staff credit text from a downloaded sheet split into sections by
 * DataDownloader.DetachString. DataProcess sends the first section to the caster dictionaries and
 * the second to the staff ones. For each row, setUpCommonTextData reads three column ranges, one
 * per LanguageKey 0 to 2, and formats each through fixListKeyPairString. It keeps both a per-key
 * value and one joined block per language, and getCaster and getStaff return those blocks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class CreditCommonTextManager : DataConvertBase<CreditCommonTextManager> {
    protected const string dataLink = "YOUR_SPREADSHEET_ID";
    
    public int downloadIndex;
    public LanguageKey CurrentUseLanguage {
        get { return CommonTextManager.CurrentUseLanguage; }
    }

    public override System.Collections.IEnumerator LoadData() {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }
    /// <summary>
    /// Leaving the ENUM_COUNT default selects the current language. The indexer throws
    /// KeyNotFoundException if that language has no block yet, such as before the caster section is
    /// processed.
    /// </summary>
    public string getCaster(LanguageKey languageKey = LanguageKey.ENUM_COUNT)
    {
        if(languageKey!=LanguageKey.ENUM_COUNT)
        return CasterDicSingle[languageKey];
        return CasterDicSingle[CommonTextManager.CurrentUseLanguage];
    }
    public string getStaff(LanguageKey languageKey = LanguageKey.ENUM_COUNT)
    {
        if(languageKey!=LanguageKey.ENUM_COUNT)
        return StaffDicSingle[languageKey];
        return StaffDicSingle[CommonTextManager.CurrentUseLanguage];
    }
    public override void DataProcess(string data) {
        string[] eaches = data.Split(new[] { DataDownloader.DetachString }, StringSplitOptions.None);

        // The two lists act as queues: each section takes index 0 and then removes it, so section
        // one fills caster data and section two fills staff data. A third section would index an
        // empty list and throw.
        List<Dictionary<string, Dictionary<LanguageKey, string>>> dataDics = new List<Dictionary<string, Dictionary<LanguageKey, string>>>();
        dataDics.Add(CasterDic);
        dataDics.Add(StaffDic);

        List<Dictionary<LanguageKey, string>> languageDataDics = new List<Dictionary<LanguageKey, string>>();
        languageDataDics.Add(CasterDicSingle);
        languageDataDics.Add(StaffDicSingle);

        foreach (var item in eaches)
        {

            setUpCommonTextData(item, dataDics[0], languageDataDics[0]);
            dataDics.RemoveAt(0);
            languageDataDics.RemoveAt(0);
            downloadIndex++;
        }
    }

    public Dictionary<string, Dictionary<LanguageKey, string>> CasterDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    public Dictionary<string, Dictionary<LanguageKey, string>> StaffDic = new Dictionary<string, Dictionary<LanguageKey, string>>();
    Dictionary<LanguageKey, string> CasterDicSingle = new Dictionary<LanguageKey, string>();
    Dictionary<LanguageKey, string> StaffDicSingle = new Dictionary<LanguageKey, string>();

    void setUpCommonTextData(string data, Dictionary<string, Dictionary<LanguageKey, string>> dic, Dictionary<LanguageKey, string> sigle) {
        string[] rowDatas = data.Split('\n');
        // LanguageKey 1 reads columns 4 to 6, but columns 10 to 12 on Android and iPhone.
        int japEngStart = 4;
        int japEngEnd = 6;
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            japEngStart = 10;
            japEngEnd = 12;
        }
        Debug.Log($"Credit Common Text Manager Us Start {japEngStart} , End {japEngEnd}");
        // Inclusive column range per LanguageKey, indexed by j: 0 uses columns 1 to 3, 1 uses the
        // range above, and 2 uses columns 7 to 9.
        List<KeyValuePair<int, int>> tempSettingForStartEndIndex = new List<KeyValuePair<int, int>>()
        {
           new KeyValuePair<int,int>( 1, 3),
           new KeyValuePair<int,int>( japEngStart, japEngEnd),
           new KeyValuePair<int,int>( 7, 9),
        };
        Dictionary<LanguageKey, StringBuilder> tempListSinger = new Dictionary<LanguageKey, StringBuilder>();

        int multiLanguageCount = 3;
        // Row 0 is the header, and blank rows add nothing to the joined blocks.
        for (int i = 1; i < rowDatas.Length; i++)
        {
            if (string.IsNullOrWhiteSpace(rowDatas[i]))
            {
                continue;
            }
            string[] elements = rowDatas[i].Split(',');

            string key = elements[0];

            for (int j = 0; j < multiLanguageCount; j++)
            {
                LanguageKey languageKey = (LanguageKey)j;

                var tempList = new List<KeyValuePair<int, string>>();

                int index = 0;
                // Always three entries numbered 0 to 2; a column past the end of the row becomes
                // an empty string.
                for (int a = tempSettingForStartEndIndex[j].Key; a <= tempSettingForStartEndIndex[j].Value; a++)
                {
                    tempList.Add(new KeyValuePair<int, string>(index, a < elements.Length ? elements[a].Trim('"').Replace("<comma>", ",") : ""));
                    index++;
                }
                var value = fixListKeyPairString(tempList);
                if (tempListSinger.ContainsKey(languageKey))
                {
                    tempListSinger[languageKey].Append(value);
                }
                else
                {
                    tempListSinger.Add(languageKey, new StringBuilder().Append(value));
                }
                // A value of "\n" alone marks an all-empty range and is already a line, so it gets
                // no second break.
                if (value != "\n")
                {
                    tempListSinger[languageKey].Append("\n");
                }

                if (dic.ContainsKey(key))
                {
                    // A key repeated for one language keeps the first value and turns on the OnGUI
                    // error; index in the message has counted the range, so it reads 3.
                    if (dic[key].ContainsKey(languageKey))
                    {
                        stringToEdit = $"Error Index:{i} LineData:{index}";
                        Debug.LogError(stringToEdit);
                        isError = true;
                    }
                    else
                    {
                        dic[key].Add(languageKey, value);
                    }
                }
                else
                {
                    Dictionary<LanguageKey, string> tempLangugeData = new Dictionary<LanguageKey, string>();
                    tempLangugeData.Add(languageKey, value);
                    dic.Add(key, tempLangugeData);
                }
            }
        }

        foreach (var item in tempListSinger)
        {
            // <dotcomma> becomes ".," only in the joined block, and trailing breaks are trimmed.
            // Add throws if this language already has a block, so each single dictionary can be
            // filled only once.
            string value = $"{item.Value.Replace("<dotcomma>", ".,")}".TrimEnd('\n');
            sigle.Add(item.Key, value);
        }

    }
    /// <summary>
    /// Entry 0 is used when non-empty; entry 1, after one space, is used only when entry 0 was
    /// empty; entry 2 follows a comma. So ("A","x","C") gives "A,C", ("","B","C") gives " B,C", and
    /// ("","","") gives "\n" because patternCheck reached 2.
    /// </summary>
    string fixListKeyPairString(List<KeyValuePair<int, string>> data) {
        StringBuilder sb = new StringBuilder();
        int patternCheck = 0;
        foreach (var item in data)
        {
            string trimedValue = item.Value.Trim();
            switch (item.Key)
            {
                case 0://key
                    if (trimedValue.Length == 0)
                    {
                        patternCheck += 1;
                        continue;
                    }
                    sb.Append(trimedValue);
                    break;
                case 1://start
                    if (sb.Length == 0)
                    {
                        if (trimedValue.Length == 0)
                        {
                            patternCheck += 1;
                            continue;
                        }
                        if (longCstringLength < trimedValue.Length)
                        {
                            longCstringLength = trimedValue.Length;
                        }
                        sb.Append("".PadLeft(1));
                        sb.Append(trimedValue);
                        break;
                    }
                    break;
                case 2://end

                    if (trimedValue.Length == 0)
                    {
                        if (patternCheck == 2)
                        {
                            sb.Append("\n");
                        }
                        continue;
                    }
                    sb.Append(",");
                    sb.Append(trimedValue);
                    break;
            }
        }
        return sb.ToString();
    }
    bool isError;
    int longCstringLength;
    private string stringToEdit = "";
    /// <summary>
    /// While isError is set, the error text is shown in an editable text area capped at 500
    /// characters; nothing in this class clears the flag.
    /// </summary>
    void OnGUI()
    {
        if (isError)
        {
            stringToEdit = GUILayout.TextArea(stringToEdit, 500);
        }

    }

}
