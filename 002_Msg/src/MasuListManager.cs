/*
 * Builds a two-level lookup from MasuType, then CardRarity, to MasuList settings, and parses only
 * page 0 of the download. Rarity is not read from the sheet but given by position: each kept row
 * takes the next value of a counter that cycles 0, 1, 2, 3. The sheet therefore has to list
 * exactly four rows per type, in rarity order.
 */
using System.Collections;
using System.Collections.Generic;
using static DraIkuseiEnums;

using UnityEngine;

public class MasuListManager : DataConvertBase<MasuListManager>
{
    public bool useLog;

    protected const string dataLink = "YOUR_MASU_SHEET_ID";

    public Dictionary<MasuType, Dictionary<CardRarity, IkuseiMasuList.MasuList>> MasuListDataDictionary = new Dictionary<MasuType, Dictionary<CardRarity, IkuseiMasuList.MasuList>>();

    public int downloadIndex = 0;

    /// <summary>
    /// Throws KeyNotFoundException when the type or the rarity was not loaded.
    /// </summary>
    public IkuseiMasuList.MasuList GetMasuListDataByMasuType( MasuType type , CardRarity cardRarity)
    {
        return MasuListDataDictionary[type][cardRarity];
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

        foreach(var pageData in downloadDataList )
        {
            // Only the first page is parsed; any later page is only logged.
            if ( downloadIndex == 0 )
                this.setUpMasuListData( pageData );
            else
                Debug.LogWarning( "Skill Data Index was Out of range " + downloadIndex);

            downloadIndex++;
        }
    }

    void setUpMasuListData(string data)
    {
        System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
        var splitDataList = data.Split(new char[] { LINE_BREAK_CHANGER });

        // Rarity given to the next kept row, cycling from 0 to 3.
        int rareCounter = 0;

        for( int i = 1; i < splitDataList.Length; i ++ )
        {
            var splitedData = splitDataList[i].Split( new char[] { SEPALATE_CHARACTOR } );

            int id = int.Parse( splitedData[0].Trim() );
            // Enum.Parse matches the trimmed cell against a MasuType name and throws for an
            // unknown name.
            MasuType type = (MasuType)System.Enum.Parse( typeof( MasuType ), splitedData[1].Trim() );

            // Skipped rows do not advance rareCounter, so they do not shift the rarity of the rows
            // that follow.
            if ( type == MasuType.Unknow || type == MasuType.None )
                continue;

            // Columns 2 and 3 are not read. Floats parse with en-US, and the two bool cells must
            // read "true" or "false", in any case and without surrounding spaces.
            var singleMasuListData = new IkuseiMasuList.MasuList
            {
                m_ID = id,
                masuType = type,
                MinValue = int.Parse( splitedData[4].Trim() ),
                MaxValue = int.Parse( splitedData[5].Trim() ),
                FragmentMagnification = float.Parse( splitedData[6].Trim(), ci ),
                NormalEventMagnification = float.Parse( splitedData[7].Trim(), ci ),
                FriendEventMagnification = float.Parse( splitedData[8].Trim(), ci ),
                AllowFriendReactionMagnification = bool.Parse( splitedData[9] ),
                PreportyDownValues = int.Parse( splitedData[10].Trim() ),
                PreportyDownAmount = int.Parse( splitedData[11].Trim() ),
                AllowSpecialEvent = bool.Parse( splitedData[12] ),
                SpecialEventMagnification = int.Parse( splitedData[13].Trim() )
            };

            // A second row with the same type and rarity makes Add throw.
            if ( MasuListDataDictionary.ContainsKey( singleMasuListData.masuType ) )
            {
                MasuListDataDictionary[singleMasuListData.masuType].Add( (CardRarity)rareCounter, singleMasuListData );
            }
            else
            {
                var newDic = new Dictionary<CardRarity, IkuseiMasuList.MasuList>();
                newDic.Add( (CardRarity)rareCounter, singleMasuListData );
                MasuListDataDictionary.Add( singleMasuListData.masuType, newDic );
            }

            // Rows 1 to 4 of a type get rarities 0 to 3. If a type had only three rows, the next
            // type's first row would get rarity 3.
            rareCounter++;
            if ( rareCounter == 4 )
                rareCounter = 0;
        }
    }
}
