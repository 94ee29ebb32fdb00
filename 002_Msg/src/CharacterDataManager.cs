/*
 * Holds character master data and character art lookups. Start fills sprite and texture caches
 * from inspector-assigned arrays, keying each asset by part of its name, and the matching Get
 * methods read those caches, returning null on a miss. Downloaded text reaches DataProcess as
 * sections, and a running section counter sends each one to a parser that fills the character,
 * growth, NPC, wakuwaku, tutorial and face-position dictionaries. The two position sections write
 * into entries created by the character section, so that section must be processed first. Bust-up
 * art is loaded from an asset bundle and faded in.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static DraIkuseiEnums;
using UnityEngine.UI;
using DG.Tweening;

public class CharacterDataManager : DataConvertBase<CharacterDataManager>
{
    /// <summary>
    /// When true, each parsed character and growth row is passed to its ShowData as it is added.
    /// </summary>
    public bool useLog = false;
    /// <summary>
    /// Counts sections across every DataProcess call, so a later call carries on from the next
    /// section number instead of starting again at 0.
    /// </summary>
    public int downloadIndex = 0;
    protected const string dataLink = "YOUR_SPREADSHEET_ID";
    /// <summary>
    /// Keyed by the text after the last underscore of each sprite name.
    /// </summary>
    private Dictionary<string, Sprite> dotFaceCache = new Dictionary<string, Sprite>();
    public List<bustupSizeOffset> bustUpSize = new List<bustupSizeOffset>();
    /// <summary>
    /// Built from bustUpSize in SetupCache; the first entry for a key wins and later duplicates are
    /// ignored.
    /// </summary>
    private Dictionary<string, Vector2> bustupSizeCache = new Dictionary<string, Vector2>();

    private Dictionary<string, Texture2D> dotCache = new Dictionary<string, Texture2D>();
    /// <summary>
    /// The outer key is the rarity taken from the first letter of a thumbnail id. The inner key is
    /// the rest of that id.
    /// </summary>
    private Dictionary<CardRarity, Dictionary<string, Sprite>> characterSpriteCache = new Dictionary<CardRarity, Dictionary<string, Sprite>>();

    private Dictionary<string, Sprite> CharacterSelectBustupSpriteCache
        = new Dictionary<string, Sprite>();

    private Dictionary<int, CharacterGrothTable.CharacterList> CharacterListDictionary = new Dictionary<int, CharacterGrothTable.CharacterList>();
    private Dictionary<GrowType, Dictionary<int, CharacterGrothTable.GrothTable>> GrowthTableDataDictionary = new Dictionary<GrowType, Dictionary<int, CharacterGrothTable.GrothTable>>();
    /// <summary>
    /// NPC id to one NPCList per rarity, filled by setNPCListTableData.
    /// </summary>
    private Dictionary<int, Dictionary<CardRarity, IkuseiNPCList.NPCList>> NPCListDataDictionary
        = new Dictionary<int, Dictionary<CardRarity, IkuseiNPCList.NPCList>>();
    /// <summary>
    /// The same NPCList objects as NPCListDataDictionary, grouped by rarity in sheet row order.
    /// </summary>
    private Dictionary<CardRarity, List<IkuseiNPCList.NPCList>> NPCListDataDictionaryByRarity
        = new Dictionary<CardRarity, List<IkuseiNPCList.NPCList>>();
    public Sprite[] AllDotFaceSprite;
    public Texture2D[] AllDotTextures;
    public Sprite[] AllCharacterSprite;
    public Sprite[] CharacterSelectBustupSprite;
    private Dictionary<string, int> spriteIdToMID = new Dictionary<string, int>();
    private Dictionary<string, string> WakuwakuDataDictionary = new Dictionary<string, string>();
    private Dictionary<int, TutorialMemberList.TutorialCharacter> TutorialMemberListDictionary = new Dictionary<int, TutorialMemberList.TutorialCharacter>();
    private Dictionary<int, TutorialMemberList.TutorialCharacterPartySet> TutorialCharacterPartySetListDictionary = new Dictionary<int, TutorialMemberList.TutorialCharacterPartySet>();

    private void Start()
    {
        SetupCache();
    }

    /// <summary>
    /// Must run only once, because Dictionary.Add throws on a key that is already present. The same
    /// happens if two assets in one array share a key suffix. Null entries are skipped only for
    /// AllDotTextures.
    /// </summary>
    public void SetupCache()
    {
        for (int i = 0; i < AllDotFaceSprite.Length; i++)
        {
            // A sprite named with underscores, such as a_b_012, is stored under 012.
            dotFaceCache.Add(AllDotFaceSprite[i].name.Split('_').Last(), AllDotFaceSprite[i]);
        }

        foreach (var item in bustUpSize)
        {
            if (!bustupSizeCache.ContainsKey(item.key))
            {
                bustupSizeCache.Add(item.key, item.value);
            }
        }

        for (int i = 0; i < AllDotTextures.Length; i++)
        {
            if (AllDotTextures[i] != null)
            {
                dotCache.Add(AllDotTextures[i].name.Split('_').Last(), AllDotTextures[i]);
            }
        }

        for (int i = 0; i < AllCharacterSprite.Length; i++)
        {
            // A thumbnail named CardThumbnailR012 gives id R012. The R selects the rarity, and
            // Substring(1) stores the sprite under 012.
            string id = AllCharacterSprite[i].name.Replace("CardThumbnail","");

            // Ids starting with T, or with any letter not listed, keep this N default, so they
            // share the N dictionary with real N thumbnails.
            CardRarity rare = CardRarity.IKUSEI_CARD_RARITY_N;
            switch (id[0])
            {
                case 'R':
                    rare = CardRarity.IKUSEI_CARD_RARITY_R;
                    break;
                case 'N':
                    rare = CardRarity.IKUSEI_CARD_RARITY_N;
                    break;
                case 'S':
                    rare = CardRarity.IKUSEI_CARD_RARITY_S;
                    break;
                case 'U':
                    rare = CardRarity.IKUSEI_CARD_RARITY_U;
                    break;
                case 'T':
                    break;
                default:
                    break;
            }

            if (!characterSpriteCache.ContainsKey(rare))
            {
                Dictionary<string, Sprite> ToDic = new Dictionary<string, Sprite>();                
                ToDic.Add(id.Substring(1), AllCharacterSprite[i]);
                characterSpriteCache.Add(rare, ToDic);
            }
            else
            {
                characterSpriteCache[rare].Add(id.Substring(1), AllCharacterSprite[i]);
            }
        }

        for (int i = 0; i < CharacterSelectBustupSprite.Length; i++)
        {
            // The key is whatever follows the last capital U in the sprite name. A name with no U
            // is stored under its whole name.
            CharacterSelectBustupSpriteCache
                .Add(CharacterSelectBustupSprite[i].name.Split('U').Last(), CharacterSelectBustupSprite[i]);
        }
    }

    /// <summary>
    /// Returns a fresh list each call, in the dictionary's enumeration order.
    /// </summary>
    public List<CharacterGrothTable.CharacterList> GetCharacterListDictionary()
    {
        return CharacterListDictionary.Values.ToList();
    }

    public List<CharacterGrothTable.CharacterList> GetCharacterListByTitle(ProductTag tag)
    {
        return CharacterListDictionary.Values.ToList().FindAll(item => item.Tag == tag);
    }

    /// <summary>
    /// Matches Name exactly. If no character matches, it logs a warning and returns the entry for
    /// the first key. It throws if no character data has loaded yet.
    /// </summary>
    public CharacterGrothTable.CharacterList GetCharacterByName(string name)
    {
        List<CharacterGrothTable.CharacterList> characterList =
            CharacterListDictionary.Values.ToList().Where(item => item.Name == name).ToList();

        if (characterList.Count == 0)
        {
            Debug.LogWarning("Debug　キャラ存在していないから、データ中に一番目のキャラを返す");
            return CharacterListDictionary[CharacterListDictionary.Keys.First()];
        }
        return characterList.First();
    }
    /// <summary>
    /// Missing ids fall back to the entry for the first key, like GetCharacterByName, rather than
    /// returning null.
    /// </summary>
    public CharacterGrothTable.CharacterList GetCharacterById(int id)
    {
        if (CharacterListDictionary.ContainsKey(id))
        {
            return CharacterListDictionary[id];
        }
        else
        {
            Debug.LogWarning("Debug　キャラ存在していないから、データ中に一番目のキャラを返す");
            return CharacterListDictionary[CharacterListDictionary.Keys.First()];
        }
    }
    /// <summary>
    /// Compares by reference, so only an object taken from this dictionary is found. A miss returns
    /// 0, which can also be a real id.
    /// </summary>
    public int GetCharacterInFromDictionary(CharacterGrothTable.CharacterList data)
    {
        foreach (var item in CharacterListDictionary.Keys)
        {
            if (CharacterListDictionary[item] == data)
            {
                return item;
            }
        }
        Debug.LogWarning("Debug　キャラ存在していないから、データ中に一番目のキャラを返す");
        return 0;
    }

    /// <summary>
    /// Returns the first match in enumeration order and falls back to the first entry when nothing
    /// matches.
    /// </summary>
    public CharacterGrothTable.CharacterList GetCharacterBySpriteId(string spriteId)
    {
        var resultQuery =
         from i in CharacterListDictionary.Values
         where i.SpriteId == spriteId
         select i;

        if (resultQuery.Count() > 0)
        {
            return resultQuery.ElementAt<CharacterGrothTable.CharacterList>(0);
        }

        Debug.LogWarning("Debug　キャラ存在していないから、データ中に一番目のキャラを返す");
        return CharacterListDictionary[CharacterListDictionary.Keys.First()];
    }

    /// <summary>
    /// Dictionary indexers throw KeyNotFoundException for a grow type or rarity that no loaded row
    /// produced.
    /// </summary>
    public Dictionary<int, CharacterGrothTable.GrothTable> GetGrowthTableByGrowType(GrowType tag)
    {
        return GrowthTableDataDictionary[tag];
    }

    public List<IkuseiNPCList.NPCList> GetNPCListByCardRarity(CardRarity cardRarity)
    {
        return NPCListDataDictionaryByRarity[cardRarity];
    }


    public Sprite GetDotFaceTextureById(string id)
    {
        if (!dotFaceCache.ContainsKey(id))
        {
            return null;
        }
        return dotFaceCache[id];
    }

    public Texture2D GetDotTextureById(string id)
    {
        if (!dotCache.ContainsKey(id))
        {
            return null;
        }
        return dotCache[id];
    }

    /// <summary>
    /// The bundle path combines a number chosen from title with a file name built from id and
    /// faceId. For example, V2 with id 005 and face 000 gives
    /// all/minigame/rsc/illust_chara/2/bustup_005_000. Any ProductTag outside the four mapped
    /// values throws at the lookup.
    /// </summary>
    public void GetBustupSpriteById(Image image, ProductTag title, string id, string faceId = "000", resizeType resetSize = resizeType.None)
    {
        string fileName = $"bustup_{id}_{faceId}";
        Dictionary<ProductTag, int> getGameDataDictionary 
            = new Dictionary<ProductTag, int>() {
                { ProductTag.V1, 1 },
                { ProductTag.V2, 2 },
                { ProductTag.V3, 3 },
                { ProductTag.ZZS, 4 }
            };
        // Character 020 is always loaded from the V3 folder, whatever title was passed.
        if(id == "020")
        {
            title = ProductTag.V3;
        }
        string stringUrl = $"all/minigame/rsc/illust_chara/{getGameDataDictionary[title]}/{fileName}";

        Debug.Log(stringUrl);
        // A CanvasGroup on the image is hidden now and faded back in once the texture arrives, so
        // the old sprite does not show while the bundle loads.
        var fade = image.GetComponent<CanvasGroup>();
        if (fade != null)
        {
            fade.alpha = 0f;
        }
        // Everything inside Then runs only after the bundle has loaded, so this method returns
        // before the sprite is set.
        ResourceCache.LoadBundle(stringUrl).Then((ab) =>
        {
            ab.IncRef();
            Debug.Log("Loaded =>" + fileName);

            var tex = ab.LoadAsset<Texture2D>(fileName);
            // Makes a sprite covering the whole texture with a centred pivot.
            Sprite s = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            image.sprite = s;

            if (fade != null)
            {
                DOTween.To(() => fade.alpha, x => fade.alpha = x, 1f, 0.25f);
            }

            // UseData takes its size from bustupSizeCache, using id_faceId for a non-default face
            // and plain id for face 000. UseNativeSize uses the texture's own size. None leaves
            // the RectTransform unchanged.
            switch (resetSize)
            {
                case resizeType.UseData:
                    if (faceId != "000")
                    {
                        bustupResize(image, $"{id}_{faceId}");
                    }
                    else
                    {
                        bustupResize(image, $"{id}");
                    }
                    break;
                case resizeType.UseNativeSize:
                    image.SetNativeSize();
                    break;
                default:
                    break;
            }
        });
    }

    /// <summary>
    /// Leaves the size unchanged when the key has no entry in bustUpSize.
    /// </summary>
    public void bustupResize(Image image, string key)
    {
        if(bustupSizeCache.ContainsKey(key))
        {
            image.rectTransform.sizeDelta = bustupSizeCache[key];
        }
    }

    public Sprite GetCharacterSelectRankUBustupSpriteById(string id)
    {
        if (!CharacterSelectBustupSpriteCache.ContainsKey(id))
        {
            return null;
        }
        return CharacterSelectBustupSpriteCache[id];
    }

    public Sprite GetCharacterByRareAndId(CardRarity rare, string id)
    {
        if (characterSpriteCache.ContainsKey(rare))
        {
            if (characterSpriteCache[rare].ContainsKey(id))
            {
                return characterSpriteCache[rare][id];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the effect strings only, not their keys, or an empty list with a warning when
    /// nothing has loaded.
    /// </summary>
    public List<string> GetAllWakuWakuEffect()
    {
        if (WakuwakuDataDictionary.Values.Any())
        {
            return WakuwakuDataDictionary.Values.ToList();
        }
        Debug.LogWarning("try to get empty Dictionary thay called 【WakuwakuDataDictionary】");
        return new List<string>();
    }

    /// <summary>
    /// A missing key gives an empty string, not null, after a warning.
    /// </summary>
    public string GetWakuWakuEffect(string characterNameWithWakuwakuId)
    {
        if (WakuwakuDataDictionary.ContainsKey(characterNameWithWakuwakuId))
        {
            return WakuwakuDataDictionary[characterNameWithWakuwakuId];
        }
        else
        {
            Debug.LogWarning("Not Found Key=" + characterNameWithWakuwakuId + " Return \"\"");
            return "";
        }
    }

    /// <summary>
    /// Returns the first party set whose eventId equals eventNo exactly. The id is read from the
    /// sheet untrimmed, so spaces in a cell stop it matching.
    /// </summary>
    public TutorialMemberList.TutorialCharacterPartySet GetTutorialCharacterPartySetByEventName(string eventNo)
    {
        List<TutorialMemberList.TutorialCharacterPartySet> foundData =
            TutorialCharacterPartySetListDictionary.Values.ToList().Where(item => item.eventId == eventNo).ToList();
        if (foundData.Count > 0)
        {
            return foundData.First();
        }
        return null;
    }

    public TutorialMemberList.TutorialCharacterPartySet GetTutorialCharacterPartySetById(int id)
    {
        if (TutorialCharacterPartySetListDictionary.ContainsKey(id))
        {
            return TutorialCharacterPartySetListDictionary[id];
        }
        return null;
    }

    public TutorialMemberList.TutorialCharacter GetTutorialMemberListById(int id)
    {
        if (TutorialMemberListDictionary.ContainsKey(id))
        {
            return TutorialMemberListDictionary[id];
        }
        return null;
    }

    /// <summary>
    /// Ids with no entry are skipped, so the result can be shorter than ids. The order of the
    /// remaining ids is kept.
    /// </summary>
    public List<TutorialMemberList.TutorialCharacter> GetTutorialMemberListById(List<int> ids)
    {
        List<TutorialMemberList.TutorialCharacter> returnValue = new List<TutorialMemberList.TutorialCharacter>();
        foreach (var item in ids)
        {
            if (TutorialMemberListDictionary.ContainsKey(item))
            {
                returnValue.Add(TutorialMemberListDictionary[item]);
            }
        }
        return returnValue;
    }
    /// <summary>
    /// Passes AfterDownload and DataLink to DataDownloader.Downloader and waits on it. The
    /// downloaded text then reaches DataProcess.
    /// </summary>
    public override IEnumerator LoadData()
    {
        yield return DataDownloader.Downloader(AfterDownload, DataLink, true);
    }

    /// <summary>
    /// Splits the payload on DataDownloader.DetachString. The section number, counted by
    /// downloadIndex, picks the parser: 0 characters, 1 growth, 2 NPCs, 3 wakuwaku, 4 tutorial
    /// members, 5 tutorial parties, 6 and 7 face positions. Sections 6 and 7 index
    /// CharacterListDictionary by id, so section 0 must already have run.
    /// </summary>
    public override void DataProcess(string data)
    {

        string[] dataArray =
            data.Split(new string[] { DataDownloader.DetachString }
            , System.StringSplitOptions.None);

        for (int i = 0; i < dataArray.Length; i++, downloadIndex++)
        {
            string item = dataArray[i];
            switch (downloadIndex)
            {
                case 0:
                    //キャラデータ
                    setUpCharacterListData(item);

                    break;
                case 1:
                    //成長テーブル
                    setCharacterGrothTableData(item);
                    break;
                case 2:
                    //NPCリスト
                    setNPCListTableData(item);
                    break;
                case 3:
                    //ワクワク
                    setWakuwakuData(item);
                    break;
                case 4:
                    //チュートリアルメンバー
                    setTutorialMemberListData(item);
                    break;

                case 5:
                    //チュートリアルパーティ
                    setTutorialCharacterPartySetListData(item);
                    break;
                case 6:
                    //BattleMemberSelect UI表示座標ーデータ
                    setBattleMemberSelectPosition(item);
                    break;
                case 7:
                    //Battle UI表示座標ーデータ
                    setBattleModePosition(item);

                    break;
                // A section numbered 8 or above is logged and dropped. downloadIndex is never
                // reset, so a second full download lands here entirely.
                default:
                    Debug.LogWarning("Skill Data Index was Out of range " + downloadIndex);
                    break;
            }
        }
    }

    /// <summary>
    /// Row 0 is a header. Columns 0 to 8 hold id, name, short name, inclination, grow type, card,
    /// product tag number, sprite id and slash-separated face ids. Columns 9 to 12 hold four face
    /// positions. Every row needs at least 13 columns, and a repeated id throws.
    /// </summary>
    private void setUpCharacterListData(string data)
    {
        string[] downloadDataArray = data.Split('\n');
        for (int i = 1; i < downloadDataArray.Length; i++)
        {
            string[] itemArray = downloadDataArray[i].Split(',');
            List<Vector2> positionArray = new List<Vector2>();
            for (int boxIndex = 9; boxIndex < 13; boxIndex++)
            {
                // A blank position cell becomes (0, -100) so that each character always has
                // exactly four positions.
                if (itemArray[boxIndex].Length == 0)
                {
                    positionArray.Add(new Vector2(0, -100));
                    continue;
                }
                positionArray.Add(SimpleGuideController.stringToVecter4Checker(itemArray[boxIndex], 2));
            }


            CharacterGrothTable.CharacterList sample = new CharacterGrothTable.CharacterList();
            sample.m_ID = int.Parse(itemArray[0]);
            sample.Name = itemArray[1];
            sample.NameShort = itemArray[2];
            sample.InclinationType = GetInclinationTypeByString(itemArray[3]);
            sample.growType = GetGrowTypeByString(itemArray[4]);
            sample.GiveCard = itemArray[5];
            sample.Tag = (ProductTag)(int.Parse(itemArray[6]));
            sample.SpriteId = itemArray[7];
            sample.BustupFaceIds = itemArray[8].Split('/');
            sample.BustupFacePositions = positionArray.ToArray();
            if (useLog)
            {
                sample.ShowData();
            }
            CharacterListDictionary.Add(sample.m_ID, sample);
        }
    }
    /// <summary>
    /// Rows 0 to 2 are headers. Each data row starts with a level in column 0, followed by
    /// 10-column groups, one per grow type. In a group starting at column k, k+1 is HP, k+2 CP, k+3
    /// CP recovery and k+4 to k+9 Str, Vit, Int, End, Agi and Lck. The row length must be a
    /// multiple of 10, or the last group reads past the end.
    /// </summary>
    private void setCharacterGrothTableData(string data)
    {
        string[] downloadDataArray = data.Split('\n');
        int lvTemp = 0;
        int cp = 0;
        int cpRecover = 0;

        for (int i = 3; i < downloadDataArray.Length; i++)
        {
            string[] itemArray = downloadDataArray[i].Split(',');

            lvTemp = int.Parse(itemArray[0]);

            for (int indexer = 0; indexer < itemArray.Length; indexer = indexer + 10)
            {
                if (itemArray[indexer + 2].Length > 0)
                {
                    cp = int.Parse(itemArray[indexer + 2]);
                }
                else
                {
                    cp = -1;
                }
                if (itemArray[indexer + 3].Length > 0)
                {
                    cpRecover = int.Parse(itemArray[indexer + 3]);
                }
                else
                {
                    cpRecover = -1;
                }
                CharacterGrothTable.GrothTable sample = new CharacterGrothTable.GrothTable()
                {
                    tableType = (GrowType)(indexer / 10 + 1),
                    eLv = lvTemp,
                    eHp = int.Parse(itemArray[indexer + 1]),
                    eCp = cp,
                    eCpRecover = cpRecover,
                    eStr = int.Parse(itemArray[indexer + 4]),
                    eVit = int.Parse(itemArray[indexer + 5]),
                    eInt = int.Parse(itemArray[indexer + 6]),
                    eEnd = int.Parse(itemArray[indexer + 7]),
                    eAgi = int.Parse(itemArray[indexer + 8]),
                    eLck = int.Parse(itemArray[indexer + 9])
                };

                // A blank CP or CP recovery cell copies the value from level lvTemp - 1 of the
                // same table. The first level in each group therefore needs both cells filled, and
                // levels must run consecutively.
                if (cp == -1)
                {
                    sample.eCp = GrowthTableDataDictionary[sample.tableType][lvTemp - 1].eCp;
                }
                if (cpRecover == -1)
                {
                    sample.eCpRecover = GrowthTableDataDictionary[sample.tableType][lvTemp - 1].eCpRecover;
                }

                // Each grow type gets its own level-keyed dictionary the first time it appears. A
                // repeated level within one type throws.
                if (GrowthTableDataDictionary.ContainsKey(sample.tableType))
                {
                    GrowthTableDataDictionary[sample.tableType].Add(sample.eLv, sample);
                }
                else
                {
                    Dictionary<int, CharacterGrothTable.GrothTable> temp = new Dictionary<int, CharacterGrothTable.GrothTable>();
                    temp.Add(sample.eLv, sample);
                    GrowthTableDataDictionary.Add(sample.tableType, temp);
                }

                if (useLog)
                {
                    sample.ShowData();
                }
            }
        }
    }
    /// <summary>
    /// Row 0 is a header. Column 0 is the NPC id and column 1 its name. After that come nine blocks
    /// of four columns, one column per rarity 0 to 3, starting at columns 2, 6, 10 and so on up to
    /// 34.
    /// </summary>
    private void setNPCListTableData(string data)
    {
        string[] downloadDataArray = data.Split('\n');
        for (int i = 1; i < downloadDataArray.Length; i++)
        {
            string[] itemArray = downloadDataArray[i].Split(',');
            Dictionary<CardRarity, IkuseiNPCList.NPCList> temp
                = new Dictionary<CardRarity, IkuseiNPCList.NPCList>();
            int id = int.Parse(itemArray[0]);
            for (int index = 0; index < 4; index++)
            {
                // Rarity index r reads column 2 + r for the constructor's number and columns 6 + r
                // to 34 + r for SetNpcGrow. For example, r = 1 reads columns 3, 7, 11 and so on up
                // to 35.
                CardRarity rare = (CardRarity)index;

                CharacterPropertyBase.CharacterBaseProperty baseProperty = new CharacterPropertyBase.CharacterBaseProperty();
                temp.Add(rare, new IkuseiNPCList.NPCList(id, itemArray[1].TrimEnd(), int.Parse(itemArray[2 + index]),
                    baseProperty.SetNpcGrow(int.Parse(itemArray[6 + index])
                    , int.Parse(itemArray[10 + index])
                    , int.Parse(itemArray[14 + index])
                    , int.Parse(itemArray[18 + index])
                    , int.Parse(itemArray[22 + index])
                    , int.Parse(itemArray[26 + index])
                    , int.Parse(itemArray[30 + index])
                    , int.Parse(itemArray[34 + index])
                    )));
                // The same NPCList object goes into both the by-rarity list and, below, the by-id
                // dictionary.
                if (!NPCListDataDictionaryByRarity.ContainsKey(rare))
                {
                    NPCListDataDictionaryByRarity.Add(rare, new List<IkuseiNPCList.NPCList>() { temp[rare] });
                }
                else
                {
                    NPCListDataDictionaryByRarity[rare].Add(temp[rare]);
                }
            }
            NPCListDataDictionary.Add(id, temp);
        }
    }
    /// <summary>
    /// Row 0 is a header. Column 0 is the trimmed key and column 1 the trimmed effect. For a
    /// repeated key, an error is logged and the first value is kept.
    /// </summary>
    private void setWakuwakuData(string data)
    {
        string[] downloadDataArray = data.Split('\n');
        for (int i = 1; i < downloadDataArray.Length; i++)
        {
            string[] itemArray = downloadDataArray[i].Split(',');

            string key = itemArray[0].Trim();
            if (!WakuwakuDataDictionary.ContainsKey(key))
            {
                WakuwakuDataDictionary.Add(key, itemArray[1].Trim());
            }
            else
            {
                Debug.LogError("Same Key at WakuWaku Data =>" + key + "Row:" + i);
            }
        }
    }

    private void setTutorialMemberListData(string data)
    {
        string[] downloadDataArray = data.Split('\n');
        for (int i = 1; i < downloadDataArray.Length; i++)
        {
            string[] itemArray = downloadDataArray[i].Split(',');
            // The id is the row's position, so row 1 becomes id 0. Reordering the sheet renumbers
            // members, and column 0 is not used as the id.
            int id = i - 1;
            if (!TutorialMemberListDictionary.ContainsKey(id))
            {
                List<int> skills = new List<int>();
                // Skill ids are read from columns 4, 6, 8 and 10. A blank, non-numeric, zero or
                // negative cell is left out, so a member can have fewer than four skills.
                for (int index = 4; index < 12; index = index + 2)
                {
                    if (itemArray[index].Length > 0)
                    {
                        int temp = 0;
                        int.TryParse(itemArray[index].Trim(), out temp);
                        if (temp > 0)
                        {
                            skills.Add(temp);
                        }
                    }
                }
                TutorialMemberListDictionary.Add(id, new TutorialMemberList.TutorialCharacter()
                {
                    m_Id = id,
                    engName = itemArray[1].Trim(),
                    CardRarity = (CardRarity)int.Parse(itemArray[2].Trim()),
                    Level = int.Parse(itemArray[3].Trim()),
                    Skills = skills,
                    weaponKey = itemArray[13],
                    armKey = itemArray[14]
                });
            }
            else
            {
                Debug.LogError("Same Key at TutorialMemberList Data =>" + id + "Row:" + i);
            }
        }
    }

    /// <summary>
    /// Row 0 is a header, and ids come from row position as in setTutorialMemberListData. Columns 1
    /// to 4 are party member ids, 5 the event id, 6 one or more battle ids separated by slashes, 7
    /// the battle mode and 8 the background path.
    /// </summary>
    private void setTutorialCharacterPartySetListData(string data)
    {
        string[] downloadDataArray = data.Split('\n');
        for (int i = 1; i < downloadDataArray.Length; i++)
        {
            string[] itemArray = downloadDataArray[i].Split(',');
            int id = i - 1;
            if (!TutorialCharacterPartySetListDictionary.ContainsKey(id))
            {
                List<int> party = new List<int>();
                for (int index = 1; index < 5; index++)
                {
                    // TryParse sets itemData to 0 when parsing fails, so its result is checked
                    // and a blank or non-numeric party cell is skipped.
                    int itemData = -1;
                    bool parsed = int.TryParse(itemArray[index], out itemData);

                    // Zero is accepted as a member id, and only negative values are skipped.
                    if (parsed && itemData > -1)
                    {
                        party.Add(itemData);
                    }
                }
                List<int> battle = new List<int>();
                // A cell such as 3/4 gives battles [3, 4], and a single number gives a one-item
                // list. Any non-numeric part throws in int.Parse.
                if (itemArray[6].Contains('/'))
                {
                    battle = itemArray[6].Trim().Split('/').Select(t => int.Parse(t)).ToList();
                }
                else
                {
                    battle.Add(int.Parse(itemArray[6].Trim()));
                }

                TutorialCharacterPartySetListDictionary.Add(id, new TutorialMemberList.TutorialCharacterPartySet()
                {
                    m_Id = id,
                    partyMemberMid = party,
                    eventId = itemArray[5],
                    battleId = battle,
                    battleMode = int.Parse(itemArray[7]),
                    battleBackgroundFilePath = itemArray[8].Trim(),
                });
            }
            else
            {
                Debug.LogError("Same Key at TutorialCharacterPartySet Data =>" + id + "Row:" + i);
            }
        }
    }
    /// <summary>
    /// Row 0 is a header. Column 0 is a character id, which must already exist from the character
    /// section. Columns 4 to 7 are four 3D face positions, and a blank cell gives the zero vector.
    /// </summary>
    private void setBattleMemberSelectPosition(string data)
    {
        string[] downloadDataArray = data.Split('\n');
        for (int i = 1; i < downloadDataArray.Length; i++)
        {
            string[] itemArray = downloadDataArray[i].Split(',');

            List<Vector3> positionArray = new List<Vector3>();

            for (int boxIndex = 4; boxIndex < 8; boxIndex++)
            {
                if (itemArray[boxIndex].Length == 0)
                {
                    positionArray.Add(new Vector3(0, 0));
                    continue;
                }
                positionArray.Add(SimpleGuideController.stringToVecter4Checker(itemArray[boxIndex], 3));
            }

            int mid = int.Parse(itemArray[0]);
            CharacterListDictionary[mid].BattleMemberSelectFacePositions = positionArray.ToArray();

        }
    }

    /// <summary>
    /// Uses the same layout as setBattleMemberSelectPosition, but fills BattleModeFacePositions
    /// instead.
    /// </summary>
    private void setBattleModePosition(string data)
    {
        string[] downloadDataArray = data.Split('\n');
        for (int i = 1; i < downloadDataArray.Length; i++)
        {
            string[] itemArray = downloadDataArray[i].Split(',');

            List<Vector3> positionArray = new List<Vector3>();
            for (int boxIndex = 4; boxIndex < 8; boxIndex++)
            {
                if (itemArray[boxIndex].Length == 0)
                {
                    positionArray.Add(new Vector3(0, 0));
                    continue;
                }
                positionArray.Add(SimpleGuideController.stringToVecter4Checker(itemArray[boxIndex], 3));
            }

            int mid = int.Parse(itemArray[0]);
            CharacterListDictionary[mid].BattleModeFacePositions = positionArray.ToArray();
        }
    }

    /// <summary>
    /// Throws if the id or the rarity was not loaded, because both lookups use the dictionary
    /// indexer.
    /// </summary>
    public IkuseiNPCList.NPCList GetNPCList(int id, DraIkuseiEnums.CardRarity rarity)
    {
        return NPCListDataDictionary[id][rarity];
    }

    /// <summary>
    /// Trims the input and maps one of three sheet labels to an inclination. Any other text gives
    /// InclinationType.None rather than an error.
    /// </summary>
    public InclinationType GetInclinationTypeByString(string input)
    {
        switch (input.Trim())
        {
            case "スポーツ":
                return InclinationType.Sports;
            case "インテリ":
                return InclinationType.Intelligence;
            case "バラエティ":
                return InclinationType.Variety;
        }
        return InclinationType.None;
    }
    /// <summary>
    /// Trims the input and maps a sheet label to a grow type. Unrecognised text gives
    /// GROW_TYPE_NONE, which GetGrowthTableByGrowType cannot then find unless a table of that type
    /// was loaded.
    /// </summary>
    public GrowType GetGrowTypeByString(string input)
    {
        switch (input.Trim())
        {
            case "腕力":
                return GrowType.GROW_TYPE_STRENGTH;
            case "体力":
                return GrowType.GROW_TYPE_VITALITY;
            case "素早さ":
                return GrowType.GROW_TYPE_AGILITY;
            case "知力":
                return GrowType.GROW_TYPE_INTELLIGENCE;
            case "知力腕力":
                return GrowType.GROW_TYPE_INT_STR;
            case "知力素早さ":
                return GrowType.GROW_TYPE_INT_AGL;
            case "忍耐":
                return GrowType.GROW_TYPE_ENDURANCE;
            case "バランス":
                return GrowType.GROW_TYPE_BALANCE;
            case "幸運":
                return GrowType.GROW_TYPE_LUCK;
            default:
                break;
        }
        return GrowType.GROW_TYPE_NONE;
    }

    /// <summary>
    /// Serializable so bustUpSize can be edited in the inspector. The key follows the id or
    /// id_faceId form that GetBustupSpriteById builds.
    /// </summary>
    [System.Serializable]
    public struct bustupSizeOffset
    {
        public string key;
        public Vector2 value;
    }

    /// <summary>
    /// Chooses how GetBustupSpriteById sizes the image once its sprite is set.
    /// </summary>
    public enum resizeType
    {
        None,
        UseData,
        UseNativeSize
    }
}
