/// <summary>
/// イベント用の数値を管理するScript
/// </summary>
using static DraIkuseiEnums;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Routes each downloaded chunk by downloadIndex, matched against SpreadSheetType values. Most
/// chunks are stored as raw text on the EventManager singleton. The thumbnail chunk goes to
/// EventThumbnail, and the friend property chunk is parsed here into FriendPropertyDictionary.
/// </summary>
public class EventSheetManager : DataConvertBase<EventSheetManager>
{
    //データレベルのログを表示するか
    public bool useLog = false;

    protected const string dataLink = "EVENT_SHEET_ID";

    //友達キャラ用ステータスDictionary
    Dictionary<CardRarity, Dictionary<GrowType, EventPropertyData>> FriendPropertyDictionary = new Dictionary<CardRarity, Dictionary<GrowType, EventPropertyData>>();

    /// <summary>
    /// コンバートデータの読み込み開始
    /// </summary>
    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    /// <summary>
    /// A running chunk count kept across calls and compared with SpreadSheetType values, so chunks
    /// must arrive in that enum's order.
    /// </summary>
    public int downloadIndex;
    public override void DataProcess(string data)
    {
        string[] lineInfo = data.Split(new string[] { DataDownloader.DetachString }, System.StringSplitOptions.None);
        for (int i = 0; i < lineInfo.Length; i++)
        {
            string line = lineInfo[i];
            // An index that matches no case is skipped but still advances downloadIndex.
            switch (downloadIndex)
            {
                case (int)SpreadSheetType.Ssheet_EVENT_INDIVIDUAL_TABLE:
                    {
                        MonoSingleton<EventManager>.Instance.IndividualTable = line;
                    }
                    break;

                case (int)SpreadSheetType.Ssheet_EVENT_STORY_TABLE:
                    {
                        MonoSingleton<EventManager>.Instance.StoryTable = line;
                    }
                    break;

                case (int)SpreadSheetType.Ssheet_EVENT_FRIEND_TABLE:
                    {
                        MonoSingleton<EventManager>.Instance.FriendTable = line;
                    }
                    break;

                case (int)SpreadSheetType.Ssheet_EVENT_DANRAN_TABLE:
                    {
                        MonoSingleton<EventManager>.Instance.DanranTable = line;
                    }
                    break;

                case (int)SpreadSheetType.Ssheet_EVENT_SR_TABLE:
                    {
                        MonoSingleton<EventManager>.Instance.SrTable = line;
                    }
                    break;

                case (int)SpreadSheetType.Ssheet_EVENT_UR_TABLE:
                    {
                        MonoSingleton<EventManager>.Instance.UrTable = line;
                    }
                    break;

                case (int)SpreadSheetType.Ssheet_EVENT_SEASON_TABLE:
                    {
                        MonoSingleton<EventManager>.Instance.SeasonTable = line;
                    }
                    break;

                case (int)SpreadSheetType.Ssheet_EVENT_HAPPEN_TABLE:
                    {
                        MonoSingleton<EventManager>.Instance.HappenTable = line;
                    }
                    break;

                case (int)SpreadSheetType.Ssheet_EVENT_TUTORIAL_TABLE:
                    {
                        MonoSingleton<EventManager>.Instance.TutorialTable = line;
                    }
                    break;

                case (int)SpreadSheetType.Ssheet_EVENT_THUMBNAIL_TABLE:
                    {
                        EventThumbnail.InitializeEventThumbnailData(line);
                    }
                    break;

                case (int)SpreadSheetType.Ssheet_EVENT_FRIEND_PROPERTY_TABLE:
                    {
                        SetupFriendPropertyData(line);
                    }
                    break;

                case (int)SpreadSheetType.Ssheet_EVENT_SR_PROPERTY_TABLE:
                    {
                        MonoSingleton<EventManager>.Instance.SrPropertyTable = line;
                    }
                    break;

                case (int)SpreadSheetType.Ssheet_EVENT_UR_PROPERTY_TABLE:
                    {
                        MonoSingleton<EventManager>.Instance.UrPropertyTable = line;
                    }
                    break;

                case (int)SpreadSheetType.Ssheet_EVENT_HAPPEN_PROPERTY_TABLE:
                    {
                        MonoSingleton<EventManager>.Instance.HappenPropertyTable = line;
                    }
                    break;
            }
            ++downloadIndex;
        }

        // Initialize runs once per call, after every chunk in the call has been stored, and only
        // when DrNativeEnabled is false.
        if (!GameSetting.DrNativeEnabled)
        {
            MonoSingleton<EventManager>.Instance.Initialize();
        }
    }

    #region//友達能力値
    /// <summary>
    /// Each row from index 3 on becomes one CardRarity: row 3 becomes (CardRarity)0, row 4 becomes
    /// 1, and so on, so row order must follow the enum. A rarity that is already present makes Add
    /// throw.
    /// </summary>
    private void SetupFriendPropertyData(string data)
    {
        string[] lineInfo = data.Split('\n');

        // Level, CP and CP recovery are not read from the sheet and stay 0 in every entry.
        int eLv = 0;
        int eCp = 0;
        int eCpRecover = 0;
        for (int i = 3; i < lineInfo.Length; ++i)
        {
            string[] info = lineInfo[i].Split(',');

            Dictionary<GrowType, EventPropertyData> PropertyDic = new Dictionary<GrowType, EventPropertyData>();

            // Each row holds blocks of ten columns, one per GrowType: the block at j=0 becomes
            // GrowType 1 and j=10 becomes GrowType 2. Inside a block, j+1 is HP, j+2 to j+7 are
            // Str, Vit, Int, End, Agi and Lck, and j+8 to j+10 are the red, blue and green
            // fragments. The green cell is therefore the same column that starts the next block.
            // The loop stops once column j+1 does not exist.
            for (int j = 0; j < info.Length; j += 10)
            {
                if (j + 1 >= info.Length) break;

                EventPropertyData propertyData = new EventPropertyData()
                {
                    Property = new CharacterGrothTable.GrothTable()
                    {
                        tableType = (GrowType)((j / 10) + 1),
                        eLv = eLv,
                        eHp = int.Parse(info[j + 1]),
                        eCp = eCp,
                        eCpRecover = eCpRecover,
                        eStr = int.Parse(info[j + 2]),
                        eVit = int.Parse(info[j + 3]),
                        eInt = int.Parse(info[j + 4]),
                        eEnd = int.Parse(info[j + 5]),
                        eAgi = int.Parse(info[j + 6]),
                        eLck = int.Parse(info[j + 7])
                    },
                    FragmentRed = int.Parse(info[j + 8]),
                    FragmentBlue = int.Parse(info[j + 9]),
                    FragmentGreen = int.Parse(info[j + 10])
                };

                PropertyDic.Add(propertyData.Property.tableType, propertyData);
            }

            FriendPropertyDictionary.Add((CardRarity)(i - 3), PropertyDic);
        }
    }

    /// <summary>
    /// カードの指定データを渡す
    /// </summary>
    public EventPropertyData GetFriendPropertyData(CharacterGrothTable.CharacterList characterList)
    {
        // Looks up by the card's own rarity and grow type.
        return GetFriendPropertyData(characterList.CardRarity, characterList.growType);
    }

    /// <summary>
    /// 情報からパラメータ取得
    /// </summary>
    public EventPropertyData GetFriendPropertyData(CardRarity cardRarity, GrowType growType)
    {
        // Indexes directly, so an unloaded rarity or grow type throws KeyNotFoundException.
        return FriendPropertyDictionary[cardRarity][growType];
    }
    #endregion

}

/// <summary>
/// イベントデータ
/// </summary>
public class EventPropertyData
{
    /// <summary>
    /// Fragment counts paired with the stat growth in Property; Multiply scales them together.
    /// </summary>
    public int FragmentRed = 0;
    public int FragmentBlue = 0;
    public int FragmentGreen = 0;
    public CharacterGrothTable.GrothTable Property = new CharacterGrothTable.GrothTable(); 

    public EventPropertyData()
    {

    }

    public EventPropertyData(CharacterGrothTable.GrothTable property, int red, int blue, int green)
    {
        Property = property;
        FragmentRed = red;
        FragmentBlue = blue;
        FragmentGreen = green;
    }

    /// <summary>
    /// Scales the stats through Property.DoMultiply and floors each fragment count. For example, 5
    /// fragments times 1.5 gives 7, and a multiplier below 1 can bring a small count down to 0.
    /// </summary>
    public void Multiply(float mul)
    {
        Property.DoMultiply(mul, false);
        FragmentRed = Mathf.FloorToInt(FragmentRed * mul);
        FragmentBlue = Mathf.FloorToInt(FragmentBlue * mul);
        FragmentGreen = Mathf.FloorToInt(FragmentGreen * mul);
    }
}
