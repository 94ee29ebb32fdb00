/*
 * Turns downloaded sheet text into two ID-keyed tables, one for shop and growth equipment and one
 * for battle equipment, and answers lookups against them. LoadData starts a DataDownloader
 * download with AfterDownload as its callback. DataProcess splits the payload into pages and
 * routes each page by the running downloadIndex: page 0 goes to setUpEquipmentListData and page 1
 * to setUpBattleEquipmentListData. Every query method reads only the two dictionaries those setup
 * methods fill, so until processing has run they return null, zero or empty lists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using static DraIkuseiEnums;

public class IkuseiEquipmenetDataManager : DataConvertBase<IkuseiEquipmenetDataManager>
{
    /// <summary>
    /// When true, every equipment row added by setUpEquipmentListData is printed with ShowData.
    /// </summary>
    public bool useLog;

    protected const string dataLink = "YOUR_EQUIPMENT_SHEET_ID";

    /// <summary>
    /// Keyed by column 0 of each equipment row; Dictionary.Add throws on a repeated ID.
    /// </summary>
    private readonly Dictionary<int, IkuseiEquipmentList.EquipmenetList> EquipmentListDictionary = new Dictionary<int, IkuseiEquipmentList.EquipmenetList>();

    /// <summary>
    /// Keyed by column 0 of each battle row, with the same duplicate rule.
    /// </summary>
    private readonly Dictionary<int, BattleEquipmentList> BattleEquipmentDictionary = new Dictionary<int, BattleEquipmentList>();

    /// <summary>
    /// Page counter that DataProcess advances once per page and does not reset, so a later call
    /// continues from the last value.
    /// </summary>
    public int downloadIndex = 0;
    /// <summary>
    /// Highest Rank among weapon rows (the next field does the same for armor), or 0 when no row of
    /// that type exists.
    /// </summary>
    public int TopWeaponRank = 0;
    public int TopArmorRank = 0;

    /// <summary>
    /// Indexed by the numeric EquipmentType value minus one; see GetEquipmentSprite.
    /// </summary>
    public Sprite[] EquipmentSpriteCatch = null;

    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    public override void DataProcess(string data)
    {
        // StringSplitOptions.None keeps empty pages, so each page's position still matches its
        // downloadIndex value.
        string[] downloadDataList = data.Split(new string[] { DataDownloader.DetachString }, System.StringSplitOptions.None);

        // Both i and downloadIndex advance, and the switch uses downloadIndex; if it already
        // stands at 1, the first page goes to the battle setup.
        for (int i = 0; i < downloadDataList.Length; i++, downloadIndex ++)
        {
            var pageData = downloadDataList[i];
            switch (downloadIndex)
            {
                case 0:
                    this.setUpEquipmentListData(pageData);
                    continue;
                case 1:
                    this.setUpBattleEquipmentListData(pageData);
                    continue;
                // Pages past the second are only logged, not parsed.
                default:
                    Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex);
                    continue;
            }
        }
    }

    /// <summary>
    /// Rows are split on LINE_BREAK_CHANGER and cells on SEPALATE_CHARACTOR, and row 0 is skipped
    /// as the header. Columns: 0 ID, 1 name, 2 description, 3 to 10 stats, 11 type, 12 to 17 sell
    /// locations, 18 rank, 19 price, 20 to 23 text keys.
    /// </summary>
    void setUpEquipmentListData(string data)
    {
        var splitDataList = data.Split(new char[] { LINE_BREAK_CHANGER });
        for (int i = 1; i < splitDataList.Length; i++)
        {
            var splitedData = splitDataList[i].Split(new char[] { SEPALATE_CHARACTOR });
            // A row is skipped only when both the name cell and column 7 (the m_int stat) are
            // empty.
            if (splitedData[1].Length == 0 && splitedData[7].Length == 0)
                continue;

            // An empty stat cell becomes 0; any other content must parse as an int.
            var property = new IkuseiEquipmentList.EquipmentProperty
            {
                m_hp = splitedData[3].Length > 0 ? int.Parse(splitedData[3]) : 0,
                m_cp = splitedData[4].Length > 0 ? int.Parse(splitedData[4]) : 0,
                m_str = splitedData[5].Length > 0 ? int.Parse(splitedData[5]) : 0,
                m_vit = splitedData[6].Length > 0 ? int.Parse(splitedData[6]) : 0,
                m_int = splitedData[7].Length > 0 ? int.Parse(splitedData[7]) : 0,
                m_end = splitedData[8].Length > 0 ? int.Parse(splitedData[8]) : 0,
                m_agi = splitedData[9].Length > 0 ? int.Parse(splitedData[9]) : 0,
                m_lck = splitedData[10].Length > 0 ? int.Parse(splitedData[10]) : 0,
            };

            // The six cells in columns 12 to 17 are handed together to GetSellCardLocations, and
            // the last four text cells are trimmed of surrounding whitespace.
            IkuseiEquipmentList.EquipmenetList singleData = new IkuseiEquipmentList.EquipmenetList
            {
                m_ID = int.Parse(splitedData[0]),
                m_EquipmentName = splitedData[1],
                m_Description = splitedData[2],
                property = property,
                EquipmentType = (EquipmentType)int.Parse(splitedData[11]),
                SellCardLocations = IkuseiCardDataManager.GetSellCardLocations(
                    new string[] { splitedData[12], splitedData[13], splitedData[14], splitedData[15], splitedData[16], splitedData[17] }),
                Rank = int.Parse(splitedData[18]),
                Price = int.Parse(splitedData[19]),
                BattleEffect = splitedData[20].Trim(),
                UnlockLimit = splitedData[21].Trim(),
                languageKey = splitedData[22].Trim(),
                BattleSe = splitedData[23].Trim()
            };

            // A repeated ID throws here, which stops the rest of the page.
            EquipmentListDictionary.Add(singleData.m_ID, singleData);

            if (useLog)
                singleData.ShowData();

            // Both ranks are recomputed after every row by scanning the whole dictionary, so they
            // are complete once the loop ends.
            TopWeaponRank = GetEquipmenetTopRankByEquipmentType(EquipmentType.Equipment_TYPE_WEAPON);
            TopArmorRank = GetEquipmenetTopRankByEquipmentType(EquipmentType.Equipment_TYPE_ARMOR);
        }
    }

    /// <summary>
    /// The first two rows are skipped as headers, and the column layout differs from the equipment
    /// sheet: 2 type, 3 to 10 stats, 11 description, 12 to 21 element pairs, 22 openLevel, 23 to 25
    /// text.
    /// </summary>
    void setUpBattleEquipmentListData(string data)
    {
        // With en-US, the stat cells parse with '.' as the decimal separator whatever the device
        // locale is; "1.5" gives 1.5f.
        System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
        var splitDataList = data.Split(new char[] { LINE_BREAK_CHANGER });
        for (int i = 2; i < splitDataList.Length; i++)
        {
            var splitedData = splitDataList[i].Split(new char[] { SEPALATE_CHARACTOR });

            var property = new IkuseiEquipmentList.EquipmentProperty()
            {
                m_hp = splitedData[3].Length > 0 ? float.Parse(splitedData[3], ci) : 0f,
                m_cp = splitedData[4].Length > 0 ? float.Parse(splitedData[4], ci) : 0f,
                m_str = splitedData[5].Length > 0 ? float.Parse(splitedData[5], ci) : 0f,
                m_vit = splitedData[6].Length > 0 ? float.Parse(splitedData[6], ci) : 0f,
                m_int = splitedData[7].Length > 0 ? float.Parse(splitedData[7], ci) : 0f,
                m_end = splitedData[8].Length > 0 ? float.Parse(splitedData[8], ci) : 0f,
                m_agi = splitedData[9].Length > 0 ? float.Parse(splitedData[9], ci) : 0f,
                m_lck = splitedData[10].Length > 0 ? float.Parse(splitedData[10], ci) : 0f,
            };

            var singleData = new BattleEquipmentList
            {
                m_ID = int.Parse(splitedData[0]),
                m_EquipmentName = splitedData[1],
                EquipmentType = (EquipmentType)int.Parse(splitedData[2]),
                property = property,
                m_Description = splitedData[11],
                openLevel = int.Parse(splitedData[22]),
                m_BattleEffect = splitedData[23],
                languageKey = splitedData[24].Trim(),
                m_BattleSe = splitedData[25].Trim(),
            };

            // Columns 12 to 21 hold up to five element key and value pairs, and reading stops at
            // the first empty key cell. For example, 12="3", 13="10", 14="" gives {3:10}. A
            // repeated key throws.
            Dictionary<int, int> ElementList = new Dictionary<int, int>();

            for (int j = 12; j < 22; j += 2)
            {
                if (splitedData[j] == "")
                    break;

                ElementList.Add(int.Parse(splitedData[j]), int.Parse(splitedData[j + 1]));
            }

            singleData.createElementList = ElementList;

            BattleEquipmentDictionary.Add(singleData.m_ID, singleData);
        }
    }

    /// <summary>シートのデータを取得(キーだけ)</summary>
    public List<IkuseiEquipmentList.EquipmenetList> GetEquipmenetLists() {
        // Builds a new list on each call, in dictionary enumeration order.
        return EquipmentListDictionary.Values.ToList<IkuseiEquipmentList.EquipmenetList>() ;
    }

    /// <summary>ショップなどに表示するための、言語キーが被っていないアイテムのリストを作る処理。
    /// 独自言語キーつけずに作ってしまった暴挙の解決策</summary>
    public List<IkuseiEquipmentList.EquipmenetList> GetEquipmentListWithoutSameItem( )
    {
        // Keeps the first entry met for each languageKey and drops later ones that share it. Every
        // check rescans ret, so the cost grows with the square of the entry count.
        var ret = new List<IkuseiEquipmentList.EquipmenetList>();

        foreach( var data in EquipmentListDictionary.Values )
        {
            if( !ret.Select( i => i.languageKey ).Contains( data.languageKey ) )
                ret.Add( data );
        }

        return ret;
    }
    /// <summary>シートのデータを取得（言語キーから縛る）
    /// !警告! 本来 language Key は独自Key、languageManagerに設定したキーのジャンボリーの関係があるよ</summary>
    public IkuseiEquipmentList.EquipmenetList GetEquipmenetByLanguageKey(string key) {
        // Returns the first entry in enumeration order whose languageKey matches, or null.
        var list = EquipmentListDictionary.Values.Where( i => i.languageKey == key ).ToList<IkuseiEquipmentList.EquipmenetList>();

        if( list.Count > 0 )
            return list.First();

        return null ;
    }

    /// <summary>データを取得（IDから縛る）</summary>
    public IkuseiEquipmentList.EquipmenetList GetEquipmenetById(int id)
    {
        if (EquipmentListDictionary.ContainsKey(id))
        {
            return EquipmentListDictionary[id];
        }
        else return null;
    }

    /// <summary>タイプとレアリティで計算する（ショップ用）</summary>
    public IkuseiEquipmentList.EquipmenetList GetEquipmenetByRank(EquipmentType type, int rank)
    {
        // Returns the first entry of the given type whose Rank equals rank exactly, with no
        // fallback to a nearby rank, or null.
        var result = GetEquipmenetLists()
            .FindAll(x => x.EquipmentType == type)
            .Find(x => x.Rank == rank);

        if (result != null)
            return result;
        else return null;
    }
    /// <summary> 特定の島で販売している装備の一覧を作る </summary>
    public List<IkuseiEquipmentList.EquipmenetList> GetEquipmenetListsByIsland(SellCardLocation island) {
        // Keeps the entries whose SellCardLocations include the given island.
        return EquipmentListDictionary.Values.Where(item => item.SellCardLocations.Contains(island)).ToList<IkuseiEquipmentList.EquipmenetList>();
    }

    /// <summary>
    /// タイプから、一番ランクが上の装備の値を探し出す
    /// </summary>
    private int GetEquipmenetTopRankByEquipmentType(EquipmentType type)
    {
        // Starting at 0 means a type with no rows reports 0, and a type whose ranks are all
        // negative also reports 0.
        int rank = 0;
        var list = EquipmentListDictionary.Values.ToList<IkuseiEquipmentList.EquipmenetList>();
        foreach (var data in list)
        {
            if (data.EquipmentType == type && data.Rank >= rank)
            {
                rank = data.Rank;
            }
        }
        return rank;
    }
    public List<BattleEquipmentList> GetBattleEquipmentLists()
    {
        return BattleEquipmentDictionary.Values.ToList<BattleEquipmentList>();
    }
    public BattleEquipmentList GetBattleEquipmentByID(int id)
    {
        if (BattleEquipmentDictionary.ContainsKey(id))
            return BattleEquipmentDictionary[id];
        return null;
    }

    public BattleEquipmentList GetBattleEquipmentByLangungeKey(string key)
    {
        // Linear scan that returns the first match; a miss is logged and gives null.
        var list = BattleEquipmentDictionary.Values.ToList<BattleEquipmentList>();
        foreach (var data in list)
        {
            if (data.languageKey == key)
                return data;
        }

        Debug.Log( string.Format( "{0} は知らない装備", key ) );
        return null;
    }


    /// <summary>
    ///  現在、スプライトキャッチで代用ゾ
    /// </summary>
    /// <param name="type">装備タイプに応じたマスターのsprite(データベースから引っ張っているわけではない)</param>
    public Sprite GetEquipmentSprite(EquipmentType type)
    {
        // Type value 1 maps to slot 0, so type 3 needs at least three sprites. Value 0, or an
        // index past the end of the array, logs a warning and returns null.
        int index = (int)type - 1;
        if (index >= EquipmentSpriteCatch.Count() || (int)type == 0)
        {
            Debug.LogWarning("type：" + type.ToString() + " do not have sprite");
            return null;
        }

        return EquipmentSpriteCatch[index];
    }
}
