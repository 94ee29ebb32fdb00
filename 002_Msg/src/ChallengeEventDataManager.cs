/*
 * Downloads a sheet that maps an NPC count to a rate and answers rate lookups by count.
 * DataProcess parses only the first sheet of the payload, tracked by the persistent downloadIndex
 * counter, and logs a warning for each further sheet. GetRateByNpcCount falls back to 0 for counts
 * not in the table.
 */
using System.Collections;
using System.Collections.Generic;
using static DraIkuseiEnums;
using UnityEngine;

public class ChallengeEventDataManager : DataConvertBase<ChallengeEventDataManager>
{
    public bool useLog = false;
    protected const string dataLink = "YOUR_SPREADSHEET_ID";
    private Dictionary<int, int> RateDictionary = new Dictionary<int, int>();
    public int downloadIndex;

    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink);
    }

    public override void DataProcess(string data)
    {
        string[] allData = data.Split(new string[] { DataDownloader.DetachString }, System.StringSplitOptions.None);
        foreach (var item in allData)
        {
            if(downloadIndex == 0)
            {
                setUpRateData(item);
            }
            else
            {
                Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex);
            }

            downloadIndex++;
        }
    }

    /// <summary>
    /// Skips the header, and each later line must be "count,rate". A trailing "\r" still parses
    /// because int.Parse allows trailing white space. A blank line makes int.Parse throw, and a
    /// repeated count makes Add throw.
    /// </summary>
    private void setUpRateData(string data)
    {
        var splitText = data.Split('\n');
        
        for (var i = 1; i < splitText.Length; i++)
        {
            var rowData = splitText[i].Split(',');
            var npcCount = int.Parse(rowData[0]);
            var rate = int.Parse(rowData[1]);
            RateDictionary.Add(npcCount, rate);
        }
    }

    /// <summary>
    /// With a row 3,50 in the table, count 3 returns 50 and count 4 returns 0.
    /// </summary>
    public int GetRateByNpcCount(int count)
    {
        if (RateDictionary.ContainsKey(count))
        {
            return RateDictionary[count];
        }
        else    
        {
            return 0;
        }
    }
}
