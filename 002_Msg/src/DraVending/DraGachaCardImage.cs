/*
 * Fills one gacha result card from a Reward: it looks up the character record by RewardID, picks
 * the portrait and background sprites by rarity, tints locked cards black, and then sets the
 * rarity badge, type icon, name, info and line texts. The N, R, S and U rarities and the two
 * waku-card rarities take separate branches in two switches, one for images and one for texts. U
 * alone uses the full-card image and its mask. Sprite caches, character data and localized text
 * all come from singleton managers, and each call overwrites the fields it sets.
 */
namespace DraVending {
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;
    using TMPro;

    public class DraGachaCardImage : MonoBehaviourEx
    {
        public GameObject CharaMaskObj; // For Normal
        public GameObject CharaFullMaskObj; // For Normal

        public Image      CharaImg; // For Normal
        public Image      CharaFullImg; // For Normal
        public Image      CharaBgImg; // For Normal
        public Image      RarityImg; //N U S R
        public Image      IconTypeImg;
        public Image      StaticBackgroundImg;

        public Color TouchModeBGColor; // タッチモードの背景色

        public TextMeshProUGUI LineText;
        public TextMeshProUGUI NameText;
        public TextMeshProUGUI InfoText;
        public TextMeshProUGUI WakuCardRightMarkText;
        
        /// <summary>
        /// Matched exactly against the character's SpriteId; only U cards consult this list.
        /// </summary>
        private string[] needModifyPositionSprites = {"160", "161", "162", "163", "164", "165"}; // These full card sprites need a y offset

        public List<Sprite> NormalBgSprites = new List<Sprite>();
        public List<Sprite> BgSprites        = new List<Sprite>();
        public List<Sprite> WakuBgSprites  = new List<Sprite>();
        public List<Sprite> WrBgSprites      = new List<Sprite>();

        public List<Sprite> RaritySpriteList = new List<Sprite>();
        public List<Sprite> IconTypeList     = new List<Sprite>();
        
        
        /// <summary>
        /// Assumes a character exists for data.RewardID and that InclinationType starts at 1, since
        /// it becomes a zero-based index into NormalBgSprites, WakuBgSprites, WrBgSprites and
        /// IconTypeList (type 1 gives index 0). Rarities outside the six handled ones skip both
        /// switches, leaving the portrait, background and line text as they were.
        /// </summary>
        public void Initialize(Reward data) {
            SettingTouchModeUI();

            int            charaId       = data.RewardID;
            string         spriteId      = CharacterDataManager.Instance.GetCharacterById(charaId).SpriteId;
            string         wakuCardId    = data.WakuCardID.ToString();
            int            iconTypeIndex = (int) CharacterDataManager.Instance.GetCharacterById(charaId).InclinationType - 1;
            RewardType     rarity        = data.Rarity;
            // isWr chooses the waku background, and it also forces RaritySpriteList entry 5 as the
            // rarity badge in place of the entry at the rarity's enum value.
            bool           isWr          = GachaCardAndPresentManager.Instance.CheckIsWRCard(spriteId, wakuCardId);

            // Set Card Image
            switch (rarity) {
                case RewardType.REWARD_CARD_N:
                case RewardType.REWARD_CARD_R:
                case RewardType.REWARD_CARD_S:
                case RewardType.REWARD_CARD_U: {
                    if (rarity == RewardType.REWARD_CARD_U) {
                        // If the cache has no sprite for this rarity and sprite id, the ?? keeps
                        // an existing sprite instead of clearing the image.
                        CharaFullImg.sprite = GachaCardAndPresentManager.Instance.GetCharacterCardCacheByRarityAndSpriteId((CardSpriteType) rarity, spriteId, "")
                                               ?? CharaImg.sprite;
                    } else {
                        CharaImg.sprite =GachaCardAndPresentManager.Instance.GetCharacterCardCacheByRarityAndSpriteId((CardSpriteType) rarity, spriteId, "")
                                         ?? CharaImg.sprite;
                    }
                    
                    // N cards pick a background by character type; R, S and U index BgSprites by
                    // the rarity enum's numeric value, so that list must be laid out in enum
                    // order.
                    CharaBgImg.sprite = rarity == RewardType.REWARD_CARD_N ? NormalBgSprites[iconTypeIndex] : BgSprites[(int) rarity];
                    
                    break;
                }
                
                
                case RewardType.REWARD_WAKU_CARD:
                case RewardType.REWARD_WAKU_CARD_RARITY: {
                    // Waku cards look up the portrait by both sprite id and waku card id under
                    // CardSpriteType.w.
                    CharaImg.sprite = GachaCardAndPresentManager.Instance.GetCharacterCardCacheByRarityAndSpriteId(CardSpriteType.w, spriteId, wakuCardId)
                                   ?? CharaImg.sprite;

                    if (isWr) {
                        CharaBgImg.sprite = WrBgSprites[iconTypeIndex];
                    } else {
                        CharaBgImg.sprite = WakuBgSprites[iconTypeIndex];
                    }

                    break;
                }
    
            }
            
            // Locked rewards show as a black silhouette; both images are tinted even though only
            // one is visible.
            CharaImg.color = data.isUnlock ? Color.white : Color.black;
            CharaFullImg.color = data.isUnlock ? Color.white : Color.black;

            // Full Card don't need mask
            CharaMaskObj.SetActive(rarity != RewardType.REWARD_CARD_U);
            // Exactly one of the two masks is active at a time, which hides the portrait that is
            // not in use.
            CharaFullMaskObj.SetActive(rarity == RewardType.REWARD_CARD_U);
            
                
            // Some full card sprites need a y offset, the others sit at 0
            if (rarity == RewardType.REWARD_CARD_U) {
                
                // The reset to 0 in the else branch matters when the same card is filled again:
                // without it an offset from an earlier U card would carry over. Example: "160"
                // gets -3.5, "163" gets -2.5, "42" gets 0.
                if (needModifyPositionSprites.Contains(spriteId)) {
                    float modifyYPosition = spriteId == "160" ? -3.5f : -2.5f;
                    CharaFullImg.transform.rectTransform().SetAnchoredPositionY(modifyYPosition);
                } else {
                    CharaFullImg.transform.rectTransform().SetAnchoredPositionY(0);
                }
            }
            
            

            // Set Others
            RarityImg.sprite   = isWr ? RaritySpriteList[5] : RaritySpriteList[(int) rarity];
            IconTypeImg.sprite = IconTypeList[iconTypeIndex];

            // The raw character Name serves as a lookup key: it is translated for display here and
            // reused below to fetch the info and line text.
            string charaName      = CharacterDataManager.Instance.GetCharacterById(charaId).Name;
            NameText.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, charaName);
            // Any line breaks in the info text are removed, so it shows as one run.
            InfoText.text     = CommonTextManager.Instance.GetCharaInfo(charaName, (DraIkuseiEnums.CardRarity) rarity).Replace("\n", "");

            switch (rarity) {
                case RewardType.REWARD_CARD_N:
                case RewardType.REWARD_CARD_R:
                case RewardType.REWARD_CARD_S:
                case RewardType.REWARD_CARD_U: {
                    // Normal cards clear the right-mark text, which a waku card may have set on an
                    // earlier call.
                    WakuCardRightMarkText.text = "";
                    LineText.text     = CommonTextManager.Instance.GetCharaSerif(charaName, (DraIkuseiEnums.CardRarity) rarity);
                    break;
                }

                case RewardType.REWARD_WAKU_CARD: {
                    if (GachaCardAndPresentManager.Instance.CheckIsWRCard(spriteId, data.WakuCardID.ToString())) {
                        // Text keys combine name and waku id; for example, Name "Abc" with
                        // WakuCardID 7 gives "Abc_7", or "Abc_7_WR" for a WR card.
                        charaName = $"{charaName}_{data.WakuCardID.ToString()}_WR";
                    } else {
                        charaName = $"{charaName}_{data.WakuCardID.ToString()}";    
                    }
                    
                    LineText.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharaWakuCardInfo, charaName);
                    // TrimEnd removes any trailing hyphens from the right-mark text.
                    WakuCardRightMarkText.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.WakuCardRightMark, charaName).TrimEnd('-');

                    break;
                }

                case RewardType.REWARD_WAKU_CARD_RARITY: {
                    // This rarity always uses the _WR key, without calling CheckIsWRCard.
                    charaName = $"{charaName}_{data.WakuCardID.ToString()}_WR";
                
                    LineText.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharaWakuCardInfo, charaName);
                    WakuCardRightMarkText.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.WakuCardRightMark, charaName).TrimEnd('-');

                    break;
                }
            }
        }

        /// <summary>
        /// Changes the background only in touch mode; otherwise the colour set in the scene is left
        /// untouched.
        /// </summary>
        private void SettingTouchModeUI() {
            if (GameSetting.IsTouchMode) {
                StaticBackgroundImg.color = this.TouchModeBGColor;
            }
        }
    }
}
