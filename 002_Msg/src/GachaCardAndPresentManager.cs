/*
 * Tracks the player's gacha collection in memory and on disk: owned character cards per rarity,
 * owned waku cards per character and present counts, plus caches of card sprites loaded from the
 * static/all image folders. Each RewardType name keys one GachaSaveData entry in SaveDic. Waku and
 * present records live in their own dictionaries. SaveGachaCardData flattens them into
 * underscore-joined strings in SaveDic, and LoadGachaCardData parses them back. DoInit must run
 * before the ownership and save methods, because they index SaveDic by RewardType name and the
 * indexer throws on a missing key. WR and PR checks read WrCardIndexDic and PrIndexList, which are
 * filled by InitWrCardIndexDic and InitPrIndexDic.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DraVending;

public class GachaCardAndPresentManager : MonoBehaviourEx
{
    #region Constant values

    /// <summary>
    /// One serializable record; JsonUtility writes its public Key and Value fields, so an entry's
    /// JSON is its int key plus its string array.
    /// </summary>
    public class GachaSaveData
    {
        public int Key;
        public string[] Value;

        public void AddValue(string newValue)
        {
            // A null array counts as empty, so the first call yields a one-element array; with two
            // values already present the array grows to three and newValue lands at index 2.
            int length = Value == null ? 0 : Value.Length;
            Array.Resize(ref Value, length + 1);
            Value.SetValue(newValue, length);
        }

        public string ToJson()
        {
            return JsonUtility.ToJson(this);
        }

        public string ToJson(int key,List<string> data)
        { 
            // Both fields are overwritten before serializing, so the instance keeps this key and
            // an array copy of the list as its new state.
            this.Key = key;
            this.Value = data.ToArray();
            return JsonUtility.ToJson(this);
        }

        public List<string> Load(string data)
        {
            GachaSaveData jsonData = JsonUtility.FromJson<GachaSaveData>(data);
            // When parsing yields null the instance keeps its current Key and Value and an empty
            // list is returned, so defaults set beforehand survive.
            if(jsonData == null)
            {
                Debug.Log("GachaCardAndPresentManager Load Data Error !!! FIX ME");
                return new List<string>();
            }
            this.Key = jsonData.Key;
            this.Value = jsonData.Value;
            return this.Value.ToList();
        }
    }

    #endregion
    #region Private values    

    /// <summary>
    /// Set in Awake; the last instance to wake is the one reached through this field.
    /// </summary>
    public static GachaCardAndPresentManager Instance;
    public bool useLog;

    // 前端暫時保存的抽卡記錄
    public Dictionary<string, GachaSaveData> SaveDic = new Dictionary<string, GachaSaveData>();
    /// <summary>
    /// Character id to owned waku ids; saved as underscore-joined strings, so id 12 owning waku 3
    /// and 5 becomes 12_3_5.
    /// </summary>
    public Dictionary<int, List<int>> gachaOwnedWakuCardListRecord = new Dictionary<int,List<int>>();
    /// <summary>
    /// Present id to owned count, held within 0..999 by SetOwnedPresentListById and saved as
    /// presentId_count.
    /// </summary>
    public Dictionary<int, int> gachaOwnedPresentListRecord = new Dictionary<int, int>();
    // Card and Present thumbnail record
    public Dictionary<string, Sprite> CharacterSpriteDic = new Dictionary<string,Sprite>();
    /// <summary>
    /// Swim detail sprites keyed by the padded sprite id alone, separate from CharacterSpriteDic
    /// whose keys carry a card_ prefix.
    /// </summary>
    public Dictionary<string,Sprite> CharacterSwimSpritelDic = new Dictionary<string,Sprite>();

    /// <summary>
    /// Keys are the padded sprite id, an underscore and the unpadded waku id, such as 007_3.
    /// </summary>
    public Dictionary<string, Sprite> WakuCardThumbnailSpriteDic = new Dictionary<string, Sprite>();

    // WR card / PR present index record
    public Dictionary<int, string> WrCardIndexDic = new Dictionary<int,string>();
    /// <summary>
    /// Ids of presents whose item rarity is rare; CheckIsPR tests membership here.
    /// </summary>
    public List<int> PrIndexList = new List<int>();


    public static bool LogEnabled = false;
    #endregion

    public void Awake()
    {
        Instance = this;
    }

    public void InitWrCardIndexDic()
    { 
        // Builds only while empty, so later calls keep the first result.
        if(WrCardIndexDic.Count <= 0)
        {
            // Only text keys containing _WR describe WR cards.
            List<string> result = DataConvertBase<CommonTextManager>.Instance.CharaWakuCardInfoDic.Keys.ToList().FindAll(x => x.Contains("_WR"));
            foreach(string ele in result)
            {
                string[] eles = ele.ToString().Split('_');
                // A key with four or more underscore parts takes its first two parts as the
                // character name and the third as the waku id; a shorter key uses the first part
                // as the name and the second as the waku id.
                if(eles.Count() >= 4)
                {
                    string value = DataConvertBase<CharacterDataManager>.Instance.GetCharacterByName(eles[0]+"_"+eles[1]).SpriteId;
                    // Maps the character's numeric sprite id to its WR waku id string; Add throws
                    // if two keys resolve to the same sprite id.
                    WrCardIndexDic.Add(int.Parse(value),eles[2]);
                }
                else
                {
                    string value = DataConvertBase<CharacterDataManager>.Instance.GetCharacterByName(eles[0]).SpriteId;
                    WrCardIndexDic.Add(int.Parse(value),eles[1]);
                }
            }
        }
    }

    public void InitPrIndexDic()
    {
        List<IkuseiCardList.PresentList> presentItemList = DataConvertBase<IkuseiCardDataManager>.Instance.GetPresentList();
        // Replaces the whole list on each call, unlike InitWrCardIndexDic, which fills only once.
        PrIndexList = presentItemList.FindAll(x => x.ItemRarity == DraIkuseiEnums.ItemRarity.IKUSEI_ITEM_RARITY_RARE).Select(x => x.m_ID).ToList();
    }


    public void DoInit()
    { 
        // Enum names come back in value order, and each index becomes both the entry's position
        // and its saved Key.
        string[] enums = System.Enum.GetNames(typeof(DraVending.RewardType));

        SaveDic = new Dictionary<string, GachaSaveData>();

        // Convert for Present, use RewardType.count to initial
        for (int i = 0; i < (int)enums.Length-1; i++)
        {
            // The loop stops one short of the name count, so the last RewardType name gets no
            // entry. Every other entry starts empty, except index 0, which is seeded with the five
            // fixed ids that ClearAllCardData also restores.
            List<int> num = new List<int>();

            if(i == 0)
            {
                num.Add(1);
                num.Add(16);
                num.Add(18);
                num.Add(35);
                num.Add(54);
            }
    
            // id_v
            SaveDic.Add(enums[i], new GachaSaveData(){ Key = i, Value = num.Select(item => item.ToString()).ToArray()});
        }

        // With checkIsExist set, defaults are written only for files whose stored text is empty,
        // so existing saves are kept.
        SaveGachaCardData(true);
        // Loading then replaces the defaults with stored data; the waku and present dictionaries
        // are not reset, so loaded entries merge into what they already hold.
        LoadGachaCardData();
    }

    #region Character Sprite Management
    public void ClearCharacterSprite()
    {
        // Walks by index with ElementAt instead of enumerating, since each value is overwritten
        // during the walk; the texture and the sprite object are both destroyed.
        void DestorySprite(Dictionary<string, Sprite> dic)
        {
            for (int i = 0; i < dic.Keys.Count; i++)
            {
                KeyValuePair<string, Sprite> pair = dic.ElementAt(i);
                Sprite sprite = pair.Value;
                dic[pair.Key] = null;
                Destroy(sprite.texture);
                Destroy(sprite);
            }
        }

        DestorySprite(CharacterSpriteDic);
        DestorySprite(CharacterSwimSpritelDic);
        CharacterSpriteDic.Clear();
        CharacterSwimSpritelDic.Clear();
    }

    /// <summary>
    /// Same destruction walk as ClearCharacterSprite, applied only to the waku thumbnail cache.
    /// </summary>
    public void ClearWakuCardThumbnailSprite()
    {
        void DestorySprite(Dictionary<string, Sprite> dic)
        {
            for (int i = 0; i < dic.Keys.Count; i++)
            {
                KeyValuePair<string, Sprite> pair = dic.ElementAt(i);
                Sprite sprite = pair.Value;
                dic[pair.Key] = null;
                Destroy(sprite.texture);
                Destroy(sprite);
            }
        }

        DestorySprite(WakuCardThumbnailSpriteDic);
        WakuCardThumbnailSpriteDic.Clear();
    }

    public void ClearAllSprite()
    {
        void DestorySprite(Dictionary<string, Sprite> dic)
        {
            for (int i = 0; i < dic.Keys.Count; i++)
            {
                KeyValuePair<string, Sprite> pair = dic.ElementAt(i);
                Sprite sprite = pair.Value;
                dic[pair.Key] = null;
                // Only the Sprite objects are destroyed here, not their textures.
                Destroy(sprite);
            }
        }

        DestorySprite(CharacterSpriteDic);
        DestorySprite(CharacterSwimSpritelDic);
        DestorySprite(WakuCardThumbnailSpriteDic);
        // Releases assets that nothing references any more once the sprites are gone.
        Resources.UnloadUnusedAssets();

        CharacterSpriteDic.Clear();
        CharacterSwimSpritelDic.Clear();
        WakuCardThumbnailSpriteDic.Clear();
    }

    /// <summary>
    /// Preloads into CharacterSpriteDic without returning anything; a missing file is skipped
    /// silently and tried again on the next call.
    /// </summary>
    public void LoadNeededCharacterSprite(CardSpriteType type, string spriteId, string wakuId = "")
    {
        Sprite result;
        string key = "";
        if (type == CardSpriteType.w)
        {
            // For the w type both ids are padded to three digits: spriteId 7 and wakuId 2 give
            // card_w_007_002.
            key = $"card_w_{spriteId.PadLeft(3, '0')}_{wakuId.PadLeft(3, '0')}";
        }
        else
        {
            key = $"card_{type.ToString()}_{spriteId.PadLeft(3, '0')}";
        }
        
        // variable image target into directory static/all
        if (!CharacterSpriteDic.ContainsKey(key))
        {
            // The folder is named after the type, so the w example loads
            // static/all/card_w_Image/card_w_007_002.png.
            string path = $"static/all/card_{type.ToString()}_Image/{key}.png";
            if (RogueFileSystem.Instance != null && RogueFileSystem.Instance.Exists(path))
            {
                result = AppUtil.LoadImageAsSprite(path);
                CharacterSpriteDic.Add(key, result);
            }
        }
    }

    /// <summary>
    /// Builds the same key and path as LoadNeededCharacterSprite and shares its cache, so a sprite
    /// preloaded there is returned without touching the file system.
    /// </summary>
    public Sprite GetCharacterCardCacheByRarityAndSpriteId(CardSpriteType type, string spriteId, string wakuId = "")
    { 
        string key = "";
        if(type == CardSpriteType.w)
        {
            key = $"card_w_{spriteId.PadLeft(3, '0')}_{wakuId.PadLeft(3, '0')}";
        }
        else
        {
            key = $"card_{type.ToString()}_{spriteId.PadLeft(3, '0')}";
        }
        
        // variable image target into directory static/all
        if (!CharacterSpriteDic.ContainsKey(key))
        {
            string path = $"static/all/card_{type.ToString()}_Image/{key}.png";
            if (RogueFileSystem.Instance != null && RogueFileSystem.Instance.Exists(path))
            {
                Sprite _image = AppUtil.LoadImageAsSprite(path);
                CharacterSpriteDic.Add(key, _image);
            }
            else
            {
                // Misses are not cached, so every later call for this key checks the file again
                // and logs again.
                Debug.Log(string.Format("File " + path + " not found."));
                return null;
            }
        }

        return CharacterSpriteDic[key];
    }

    /// <summary>
    /// The waku id is not padded here, unlike the character card key: spriteId 7 and wakuId 3 load
    /// card_thumbnail_w_007_3.png. A missing file returns null without logging.
    /// </summary>
    public Sprite GetWakuCardThumbnailCacheBySpriteIdAndWakuId(string spriteId, string wakuId)
    {
        // key is concatinating spriteIdand and wakuId first
        string key = $"{spriteId.PadLeft(3, '0')}_{wakuId}";
        // variable image target into directory static/all
        string path = $"static/all/waku_card_thumbnail/card_thumbnail_w_{key}" + ".png";
        Sprite img = null;
        
        if (!WakuCardThumbnailSpriteDic.ContainsKey(key))
        {
            if (RogueFileSystem.Instance != null && RogueFileSystem.Instance.Exists(path))
            {
                img = AppUtil.LoadImageAsSprite(path);
                WakuCardThumbnailSpriteDic.Add(key, img);
            }
        }
        else
        {
            img = WakuCardThumbnailSpriteDic[key];
        }

        return img;
    }

    public Sprite GetSwimThumbnailCacheBySpriteId(string spriteId)
    {
        // spriteId 7 gives key 007 and file card_s_details_007.png; null is returned when the file
        // is absent.
        string key = $"{spriteId.PadLeft(3, '0')}";

        // variable image target into directory static/all
        string path = $"static/all/card_s_details_Image/card_s_details_{key}.png";
        Sprite img = null;
        
        if (!CharacterSwimSpritelDic.ContainsKey(key))
        {
            if (RogueFileSystem.Instance != null && RogueFileSystem.Instance.Exists(path))
            {
                img = AppUtil.LoadImageAsSprite(path);
                CharacterSwimSpritelDic.Add(key, img);
            }
        }
        else
        {
            img = CharacterSwimSpritelDic[key];
        }

        return img;
    }

    #endregion
    #region Get Character Data function

    public List<DraIkuseiEnums.CardRarity> GetCharaCardTopRarityById(List<int> charaId)
    {
        // Applies the single-id overload to each id in order.
        return charaId.Select(item => GetCharaCardTopRarityById(item)).ToList();
    }

    // [Negative] Hasn't implement for WR card yet.
    public DraIkuseiEnums.CardRarity GetCharaCardTopRarityById(int charaId)
    {
        // Stays 0 when no rarity list holds the id.
        int outStr = 0;

        // Scans RewardType values from REWARD_CARD_U down to REWARD_CARD_N and stops at the first
        // list containing the id, so the highest value wins. Every value in that range must be a
        // SaveDic key, and the number is cast straight to CardRarity.
        for (int i = (int)RewardType.REWARD_CARD_U; i >= (int)RewardType.REWARD_CARD_N; i--)
        {
            string key = Enum.GetName(typeof(DraVending.RewardType),(DraVending.RewardType)i);
            if(SaveDic[key].Value.ToList().Find(x => x == charaId.ToString()) != null)
            {
                outStr = i;
                break;
            }
        }

        return (DraIkuseiEnums.CardRarity)outStr;
    }

    public DraVending.RewardType GetMostTopRarity(List<DraVending.RewardType> rewardTypeList)
    {
        int topRarity = 0;
        foreach(DraVending.RewardType ele in rewardTypeList)
        {
            // Present and waku types never count. Among the rest the largest numeric value wins,
            // and an empty or fully excluded list returns (RewardType)0.
            if (((ele != RewardType.REWARD_PRESENT) && (ele != RewardType.REWARD_PRESENT_RARITY) && (ele != RewardType.REWARD_WAKU_CARD) && (ele != RewardType.REWARD_WAKU_CARD_RARITY)) && ((int)ele > topRarity))
            {
                topRarity = (int)ele;
            }
        }

        return (DraVending.RewardType)topRarity;
    }

    public DraVending.RewardPermutation GetTheTopPermutation(List<DraVending.Reward> rewardList)
    {
        // Starts at REWARD_CARD_N, so an empty list returns it; rewards are ranked by
        // RewardPermutation's numeric order, not RewardType's.
        DraVending.RewardPermutation topRarity = DraVending.RewardPermutation.REWARD_CARD_N;
        foreach(DraVending.Reward ele in rewardList)
        {
            DraVending.RewardPermutation extractValue = DraVending.RewardPermutation.REWARD_CARD_N;
            if (ele.Rarity == DraVending.RewardType.REWARD_PRESENT || ele.Rarity == DraVending.RewardType.REWARD_PRESENT_RARITY)
            {
                // Presents are checked for PR by their own reward id.
                extractValue = ConvertRewardTypeToPermutation(ele.Rarity, ele.RewardID.ToString());
            }
            else
            {
                // Cards are checked by the character's sprite id, which is what WrCardIndexDic is
                // keyed on.
                string spriteId = DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(ele.RewardID).SpriteId;
                extractValue = ConvertRewardTypeToPermutation(ele.Rarity, spriteId, ele.WakuCardID);
            }

            if ((int)extractValue > (int)topRarity)
            {
                topRarity = extractValue;
            }
        }

        return topRarity;
    }

    public DraVending.RewardPermutation ConvertRewardTypeToPermutation(DraVending.RewardType type, string uid, int wakuId = -1)
    {
        // if wakuId != -1 then it's WakuCard
        if (type == DraVending.RewardType.REWARD_WAKU_CARD && wakuId != -1)
        {
            if (CheckIsWRCard(uid, wakuId.ToString()))
            {
                type = DraVending.RewardType.REWARD_WAKU_CARD_RARITY;
            }
        }
        else if(type == DraVending.RewardType.REWARD_PRESENT)
        {
            if(CheckIsPR(uid))
            {
                type = DraVending.RewardType.REWARD_PRESENT_RARITY;
            }
        }

        // Maps across enums by name, so Enum.Parse throws if the resulting RewardType name is
        // absent from RewardPermutation.
        return(DraVending.RewardPermutation)Enum.Parse(typeof(DraVending.RewardPermutation), type.ToString());
    }

    /// <summary>
    /// Counts both waku kinds and the four character rarities as cards; presents and any other
    /// value are not.
    /// </summary>
    public bool CheckIsCard( DraVending.RewardType rewardType)
    {
        switch (rewardType)
        {
            case RewardType.REWARD_WAKU_CARD:
            case RewardType.REWARD_WAKU_CARD_RARITY:
            case RewardType.REWARD_CARD_N:
            case RewardType.REWARD_CARD_R:
            case RewardType.REWARD_CARD_S:
            case RewardType.REWARD_CARD_U:
                return true;
            case RewardType.REWARD_PRESENT:
            case RewardType.REWARD_PRESENT_RARITY:
                return false;
           default:
                return false;
        }
    }

    public bool CheckIsWRCard(string spriteId, string wakuId)
    {
        bool result = false;
        // The sprite id is compared as an integer, so 007 and 7 both give 7. The waku id is
        // compared as a string, so 03 does not match 3. int.Parse throws on non-numeric text.
        int charaId = int.Parse(spriteId);

        if (WrCardIndexDic.ContainsKey(charaId))
        {
            result = WrCardIndexDic[charaId] == wakuId;
        }
        return result;
    }

    public bool CheckIsPR(string presentId)
    {
        bool result = false;
        // Throws on a non-numeric id; otherwise membership in PrIndexList alone decides.
        int rewardId = int.Parse(presentId);

        if (PrIndexList.Contains(rewardId))
        {
            result = true;
        }
        return result;
    }

    public string GetNameWithRarity(string name,string uId, string listIndex, DraVending.RewardType rarity,string WakuId)
    {
        // Two spaces separate name and suffix; a rarity not handled below leaves just the name and
        // those spaces.
        string resultWord = name + "  ";
        switch (rarity)
        {
            case DraVending.RewardType.REWARD_CARD_N:
            case DraVending.RewardType.REWARD_CARD_R:
            case DraVending.RewardType.REWARD_CARD_S:
            case DraVending.RewardType.REWARD_CARD_U:
                // Takes the last underscore segment of the enum name, so REWARD_CARD_S gives S.
                resultWord +=  rarity.ToString().Split('_').Last().ToString();
                break;
            case DraVending.RewardType.REWARD_WAKU_CARD:
            case DraVending.RewardType.REWARD_WAKU_CARD_RARITY:
                if(CheckIsWRCard(uId, WakuId.ToString()))
                {
                    resultWord +=  "WR";
                }
                else
                {
                    // A non-WR waku card shows the caller's list index padded to two digits, so 4
                    // gives W04.
                    resultWord +=  "W" + listIndex.ToString().PadLeft(2,'0');
                }
                break;
            case DraVending.RewardType.REWARD_PRESENT:
            case DraVending.RewardType.REWARD_PRESENT_RARITY:
                // PR for presents found in PrIndexList, otherwise P.
                if(CheckIsPR(uId))
                {
                    resultWord += "PR";
                }
                else
                {
                    resultWord += "P";
                }
                break;
        }

        return resultWord;
    }

    public string GetRarityText(DraVending.RewardType rarity, int wakuId, int charaId)
    {
        string outStr = "";
        // No name is prefixed, and the waku numeral comes from wakuId itself; presents and other
        // types return an empty string.
        switch (rarity)
        {
            case DraVending.RewardType.REWARD_CARD_N:
            case DraVending.RewardType.REWARD_CARD_R:
            case DraVending.RewardType.REWARD_CARD_S:
            case DraVending.RewardType.REWARD_CARD_U:
                outStr += rarity.ToString().Split('_').Last().ToString();
                break;
            case DraVending.RewardType.REWARD_WAKU_CARD:
            case DraVending.RewardType.REWARD_WAKU_CARD_RARITY:
                if(CheckIsWRCard(DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(charaId).SpriteId, wakuId.ToString()))
                {
                    outStr += "WR";
                }
                else
                {
                    // This code is still super weird
                    bool isWR = false;
                    // If a WR waku sits below this one, the displayed number drops by one. With WR
                    // at waku 3, wakuId 5 shows W04 and wakuId 2 shows W02.
                    for(int i =0; i <= wakuId; i++)
                    {
                        if(CheckIsWRCard(DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(charaId).SpriteId, i.ToString()))
                        {
                            isWR = true;
                            break;
                        }
                    }

                    if(isWR)
                    {
                        outStr += "W" + string.Format("{0:00}",(wakuId-1));
                    }
                    else
                    {
                        outStr += "W" + string.Format("{0:00}",wakuId);
                    }
                }
                break;
        }
        return outStr;
    }


    #endregion

    #region Get Gacha Player Record function

    public List<bool> CheckCharaCardEachRarityIsOwnedOrNotByCharaId(int charaId)
    {
        List<bool> resultList = new List<bool>();
        // One flag for each RewardType value from 0 up to REWARD_CARD_U, then nine flags for waku
        // ids 1 to 9, so callers read the flags by position.
        for(int id = 0; id <= (int)RewardType.REWARD_CARD_U; id++)
        {
            resultList.Add(CheckHaveOwnedCardByRarityAndCharaId((RewardType)id, charaId));
        }

        for(int i = 1; i <= 9; i ++)
        {
            resultList.Add(CheckHaveOwnedWakuCardByCharaIdAndWakuId(charaId, i));
        }
        return resultList;
    }

    public bool CheckHaveOwnedCardByRarityAndCharaId(RewardType rarity, int charaId)
    {
        // Compares the id as decimal text against the strings saved for that rarity.
        return SaveDic[rarity.ToString()].Value.ToList().Find(x => x == charaId.ToString()) != null;
    }

    public bool CheckHaveOwnedWakuCardByCharaIdAndWakuId(int charaId, int wakuId)
    {
        if(!gachaOwnedWakuCardListRecord.ContainsKey(charaId))
            return false;

        return gachaOwnedWakuCardListRecord[charaId].Contains(wakuId);
    }

    public int GetOwnedCardTotalCount()
    {
        int count = 0;
        // A character owned in several rarities counts once per rarity.
        for(int i =0; i <= (int)RewardType.REWARD_CARD_U; i++)
        {
            count += GetOwnedCardListByRarity((RewardType)i).Count;
        }

        return count;
    }

    public int GetOwnedWakuCardTotalCount()
    {
        int count  = 0;
        foreach( List<int> eles in gachaOwnedWakuCardListRecord.Values)
        {
            count += eles.Count;
        }

        return count;
    }


    public int GetRemainUnlockCardCount()
    {
        void log(int value)
        {
            if(LogEnabled == true)
            {
                // Prints the value on both sides of the equals sign, only while the static
                // LogEnabled is set.
                Debug.Log( value.ToString()+ " = " + value.ToString());
            }
        }

        int resultCount = 0;

        int charaCount = DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary().Count;
        // Four rarity slots and nine waku slots per character make up the total.
        int charaRareCount= 4;
        int e1 = charaCount * charaRareCount;
        resultCount += e1;
        log(resultCount);

        int wakuCardCount = 9;
        int e2 = charaCount * wakuCardCount;
        resultCount += e2;
        log(resultCount);

        int ownedWakuCardCount = GetOwnedWakuCardTotalCount();
        int ownedCharaCount = GetOwnedCardTotalCount();
        int ownedLeft = ownedWakuCardCount + ownedCharaCount;
        log(ownedLeft);

        // With 10 characters the total is 40 + 90 = 130; owning 5 card entries and 3 waku cards
        // leaves 122. There is no clamping, so more owned entries than slots gives a negative
        // result.
        int result =  resultCount - ownedLeft;
        log(result);

        return result;
    }

    public List<int> GetOwnedCardListByRarity(DraVending.RewardType rarity)
    {
        // Parses each saved string back to an int.
        return SaveDic[rarity.ToString()].Value.ToList().Select(x => int.Parse(x)).ToList();
    }

    public void SetOwnedCardListByRarity(DraVending.RewardType rarity, List<int> list)
    {
        // Replaces the whole saved list for that rarity.
        SaveDic[rarity.ToString()].Value = list.Select(x => x.ToString()).ToArray();
    }

    public List<int> GetOwnedWakuCardById(int charaId)
    {
        // A miss creates an empty entry, and the stored list itself is returned, so a caller's
        // changes to it alter the record and are saved by the next SaveGachaCardData.
        if(!gachaOwnedWakuCardListRecord.ContainsKey(charaId))
        {
            gachaOwnedWakuCardListRecord.Add(charaId, new List<int>());
        };

        return gachaOwnedWakuCardListRecord[charaId];
    }

    public void SetOwnedWakuCardById(int charaId, List<int> list)
    {
        if(!gachaOwnedWakuCardListRecord.ContainsKey(charaId))
        {
            gachaOwnedWakuCardListRecord.Add(charaId, new List<int>());
        }

        // Stores the caller's list itself as the record.
        gachaOwnedWakuCardListRecord[charaId] =list;
    }

    public int GetOwnedPresentCountByID(int presentId)
    {
        if(!gachaOwnedPresentListRecord.ContainsKey(presentId))
        {
            // Looking up an unknown id inserts a zero count, which SaveGachaCardData then writes
            // out as id_0.
            gachaOwnedPresentListRecord.Add(presentId, 0);

        }
        
        return gachaOwnedPresentListRecord[presentId];
    }

    public void SetOwnedPresentListById(int presentId, int add)
    {
        if(!gachaOwnedPresentListRecord.ContainsKey(presentId))
        {
            gachaOwnedPresentListRecord.Add(presentId, 0);

        }

        // Adds the signed delta and clamps to 0..999: 998 plus 5 stores 999, and 2 plus -5 stores
        // 0.
        int value = Mathf.Clamp(gachaOwnedPresentListRecord[presentId] + add,0,999);
        gachaOwnedPresentListRecord[presentId] = value;
    }
    #endregion


    // Convert the List<number> -> list of character id
    // C = 0~R = 1~S = 2~U = 3
    public List<int> Convert(RewardType rarity, List<int> list)
    {
        // Starts from every candidate id and drops each one in list, leaving the ids not yet
        // owned. With five characters and list [2,4], a card rarity returns [1,3,5];
        // REWARD_WAKU_CARD uses 1 to 9, and other types start empty.
        List<int> result = new List<int>();
        switch (rarity)
        {
            case RewardType.REWARD_CARD_N:
            case RewardType.REWARD_CARD_R:
            case RewardType.REWARD_CARD_S:
            case RewardType.REWARD_CARD_U:
                for (int i = 1; i <= DataConvertBase<CharacterDataManager>.Instance.GetCharacterListDictionary().Count; i++)
                {
                    result.Add(i);
                }

                break;
            case RewardType.REWARD_WAKU_CARD:
                for (int i = 1; i <= 9; i++)
                {
                    result.Add(i);
                }

                break;
        }

        foreach(int ele in list)
        {
            // Ids that are not among the candidates have no effect.
            result = result.Where(x => x != ele).ToList(); 
        }


        return result;
    }

    #region Save & Load gacha record function

    // Call SimpleSaveTextFile.StoreSaveData
    public void Flush()
    {
        // Refreshes the staged text for every SaveDic entry from the current records before
        // SimpleSaveTextFile.StoreSaveData is called.
        SaveGachaCardData();
        SimpleSaveTextFile.StoreSaveData();
    }

    public void ClearAllCardData()
    {
        // Deletes the four card rarity files and the waku file; the present file is left alone.
        SimpleSaveTextFile.DeleteStockText(Path.Combine("GachaAndPresentFile", DraVending.RewardType.REWARD_CARD_N.ToString() + ".data"), SimpleDirRoot.PersistentDataPath);
        SimpleSaveTextFile.DeleteStockText(Path.Combine("GachaAndPresentFile", DraVending.RewardType.REWARD_CARD_R.ToString() + ".data"), SimpleDirRoot.PersistentDataPath);
        SimpleSaveTextFile.DeleteStockText(Path.Combine("GachaAndPresentFile", DraVending.RewardType.REWARD_CARD_S.ToString() + ".data"), SimpleDirRoot.PersistentDataPath);
        SimpleSaveTextFile.DeleteStockText(Path.Combine("GachaAndPresentFile", DraVending.RewardType.REWARD_CARD_U.ToString() + ".data"), SimpleDirRoot.PersistentDataPath);
        SimpleSaveTextFile.DeleteStockText(Path.Combine("GachaAndPresentFile", DraVending.RewardType.REWARD_WAKU_CARD.ToString() + ".data"), SimpleDirRoot.PersistentDataPath);

        List<int> num = new List<int>();

        // Resets RewardType values 0 to 3 as DoInit does: value 0 gets the same five seeded ids
        // and the others become empty.
        for (int i = 0; i < 4; i++)
        {
            if(i == 0)
            {
                num = new List<int>() {
                    1,
                    16,
                    18,
                    35,
                    54
                };
            }
            else
            {
                num = new List<int>() {
                    
                };

            }
            //C S R U
            SetOwnedCardListByRarity((RewardType)i, num);
        }

        // Clearing the waku record means Flush writes an empty waku entry, while present counts
        // are written unchanged.
        gachaOwnedWakuCardListRecord.Clear();

        Flush();
        
        // After the save, every child of PageTop whose name contains DraGachaMachineModal has its
        // gacha machine reinitialized.
        foreach (Transform ele in Browser.Instance.PageTop.transform)
        {
            if(ele.name.Contains("DraGachaMachineModal"))
            {
                ele.gameObject.GetComponent<DraGachaMachineModal>().gacha.GachaMachine.InitGacha();
            }
        }
    }

    public void ClearAllPresentData()
    {
        // Deletes only the present file; Flush then writes every entry again, including an empty
        // present list.
        SimpleSaveTextFile.DeleteStockText(Path.Combine("GachaAndPresentFile", DraVending.RewardType.REWARD_PRESENT.ToString() + ".data"), SimpleDirRoot.PersistentDataPath);

        gachaOwnedPresentListRecord.Clear();
        Flush();
    }


    private bool CheckSaveHas(string path)
    {
        // A save counts as present when its stored text is not empty.
        return !(SimpleSaveTextFile.ReadTextFromMemory(path,SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte) == "");
    }

    public void SaveGachaCardData(bool checkIsExist = false)
    {
        // convert wakuCardRecord into [JSON] format
        List<string> listToConvert = new List<string>();
        // Each waku entry becomes the character id followed by its waku ids, all joined by
        // underscores; an empty list gives text like 12_.
        foreach(int key in gachaOwnedWakuCardListRecord.Keys)
        {
            List<int> value = gachaOwnedWakuCardListRecord[key];
            
            string listStr =  key + "_" + string.Join("_", value);
            listToConvert.Add(listStr);
        }

        // Needs the REWARD_WAKU_CARD and REWARD_PRESENT keys that DoInit creates, or the indexer
        // throws.
        SaveDic[DraVending.RewardType.REWARD_WAKU_CARD.ToString()].Value = listToConvert.ToArray();  

        // convert presentRecord into [JSON] format

        listToConvert = new List<string>();
        foreach(int key in gachaOwnedPresentListRecord.Keys)
        {
            int value = gachaOwnedPresentListRecord[key];
            
            // Present 7 with count 4 becomes 7_4.
            string listStr =  key + "_" + value;
            listToConvert.Add(listStr);
        }

        SaveDic[DraVending.RewardType.REWARD_PRESENT.ToString()].Value = listToConvert.ToArray();  

        foreach (string key in SaveDic.Keys)
        {
            string path = Path.Combine("GachaAndPresentFile", key + ".data");
            // With checkIsExist set, only files with no stored text are written; otherwise every
            // entry is overwritten.
            if (checkIsExist)
            {
                if(!CheckSaveHas(path))
                {
                    SimpleSaveTextFile.StockTextInMemory(path, SaveDic[key].ToJson(), SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
                }
            }
            else
            {
                SimpleSaveTextFile.StockTextInMemory(path, SaveDic[key].ToJson(), SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
            }
        }
    }

    public void LoadGachaCardData()
    {
        foreach (string key in SaveDic.Keys)
        {
            // If parsing yields null, Load keeps the entry's current values, so in-memory defaults
            // stand.
            SaveDic[key].Load(SimpleSaveTextFile.ReadTextFromMemory(Path.Combine("GachaAndPresentFile", key + ".data"), SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte));
            // Keys are RewardType names, so parsing the key gives the type whose record this entry
            // feeds.
            RewardType rarity = (RewardType)Enum.Parse(typeof(RewardType), key);

            switch (rarity)
            {
                case RewardType.REWARD_WAKU_CARD:
                    foreach(string ele in SaveDic[key].Value.ToList())
                    {
                        List<string> wakuNumbers = ele.Split('_').ToList();
                        int charaId = int.Parse(wakuNumbers[0]);

                        if(!gachaOwnedWakuCardListRecord.ContainsKey(charaId))
                        {
                            gachaOwnedWakuCardListRecord.Add(charaId, new List<int>());
                        }

                        // 12_3_5 leaves [3,5] after the id is removed; 12_ leaves a single empty
                        // string, so the character is recorded with no waku ids.
                        wakuNumbers.RemoveAt(0);

                        if(wakuNumbers[0] != "")
                        {
                            List<int> newList = wakuNumbers.Select(x => int.Parse(x)).ToList();
                            if(newList.Count != 0)
                            {
                                // A loaded entry replaces any list already held for that
                                // character, while characters absent from the file keep what was
                                // in memory.
                                gachaOwnedWakuCardListRecord[charaId] = newList;
                            }
                        }
                    }

                    break;
                case RewardType.REWARD_PRESENT:
                    foreach(string ele in SaveDic[key].Value.ToList())
                    {
                        List<string> presentNumbers = ele.Split('_').ToList();
                        int presentId = int.Parse(presentNumbers[0]);

                        if(!gachaOwnedPresentListRecord.ContainsKey(presentId))
                        {
                            gachaOwnedPresentListRecord.Add(presentId, 0);
                        }

                        // The second part is the saved count, in the id_count form written by
                        // SaveGachaCardData.
                        gachaOwnedPresentListRecord[presentId] = int.Parse(presentNumbers[1]);
                    }

                    break; 
            }
        }
    }   

    #endregion
}
