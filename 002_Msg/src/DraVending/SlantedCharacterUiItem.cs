/*
 * Fills one slanted card slot with a character sprite or a Waku card thumbnail chosen by reward
 * type, tinting it black when locked and fading the character canvas group in. InitImage sends
 * each type to SetCharacterCard or SetWakuCard. SetWakuCardBackground separately picks a
 * background from the S, I, V sprite arrays by the character's inclination and by whether the card
 * is a WR card. BindComponent is a context-menu helper that wires child references by name.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using static DraIkuseiEnums;

namespace DraVending
{
    public class SlantedCharacterUiItem : SlantedUiItem
    {
        public Image CharacterImg;
        public Image BackgroundImg;
        
        [Tooltip("S, I, V")]
        public Sprite[] WakuBgSprites;
        [Tooltip("S, I, V")]
        public Sprite[] WrBgSprites;

        /// <summary>
        /// Finds children by name: Chara anywhere in the hierarchy, inactive children included, and
        /// Type and Cursor as direct children; a missing name gives a null lookup that throws when
        /// its component is read.
        /// </summary>
        [ContextMenu("BindComponent")]
        public void BindComponent()
        {
            UIPlayable = gameObject.GetComponentInChildren<UIPlayable>();

            var compList = gameObject.GetComponentsInChildren<Transform>(true);
            foreach(Transform trans in compList)
            {
                Debug.Log(trans.name);
            }

            CharacterImg = compList.ToList().Find(x => x.name == "Chara").GetComponent<Image>();

            BackgroundImg = transform.rectTransform().Find("Type").GetComponent<Image>();

            var cursor = transform.rectTransform().Find("Cursor");
            Cursor = cursor.gameObject;
        }

        /// <summary>
        /// Only the four character rarities and the two Waku types are handled; any other type logs
        /// a warning and leaves the image unchanged.
        /// </summary>
        public override void InitImage(UiData data)
        {
            switch (data.Rarity)
            {
                case RewardType.REWARD_CARD_N:
                case RewardType.REWARD_CARD_R:
                case RewardType.REWARD_CARD_S:
                case RewardType.REWARD_CARD_U:
                    SetCharacterCard(data);
                    break;
                case RewardType.REWARD_WAKU_CARD:
                case RewardType.REWARD_WAKU_CARD_RARITY:
                    SetWakuCard(data);
                    break;
                default:
                    Debug.LogWarning("Rarity is out range");
                    break;
            }
        }

        /// <summary>
        /// The reward type is cast straight to CardRarity, and uId is left-padded to three digits
        /// before lookup, e.g. "7" becomes "007"; alpha then tweens to 1 over 0.25.
        /// </summary>
        void SetCharacterCard(UiData data)
        {
            var spirte = CharacterDataManager.Instance.GetCharacterByRareAndId(
                (DraIkuseiEnums.CardRarity)data.Rarity, data.uId.PadLeft(3,'0'));
            CharacterImg.sprite = spirte;

            CharacterImg.color = data.isUnlock ? Color.white : Color.black;
            Debug.Log($"{gameObject.name} character maskable :{CharacterImg.maskable}");

            DOTween.To(
            () => {return CharaCanvasGroup.alpha;},
            (val) => { CharaCanvasGroup.alpha = val; },
                1.0f, 0.25f);
        }

        void SetWakuCard(UiData data)
        {
            //　枠＆Ｗ枠
            var charaId = data.uId.ToString();
            // The thumbnail lookup uses WakuId minus one (WakuId 2 becomes "1"), while
            // SetWakuCardBackground passes WakuId unchanged.
            var wakuId = (data.WakuId - 1).ToString();
            var sprite = GachaCardAndPresentManager.Instance.GetWakuCardThumbnailCacheBySpriteIdAndWakuId(charaId, wakuId);
            // A missing thumbnail keeps the previous sprite.
            CharacterImg.sprite = sprite != null ? sprite : CharacterImg.sprite;
            CharacterImg.color = data.isUnlock ? Color.white : Color.black;

            DOTween.To(
            () => {return CharaCanvasGroup.alpha;},
            (val) => { CharaCanvasGroup.alpha = val; },
                1.0f, 0.25f);
        }

        public void SetWakuCardBackground(UiData data)
        {
            var charaId = data.uId.ToString();
            var wakuId = data.WakuId.ToString();
            var isWR = GachaCardAndPresentManager.Instance.CheckIsWRCard(charaId, wakuId);
            var charaData = CharacterDataManager.Instance.GetCharacterBySpriteId(charaId);
            if (isWR)
            {
                // Both arrays are indexed by InclinationType minus one, so type 1 selects index 0
                // and values must run from 1 up to the array length.
                BackgroundImg.sprite = WrBgSprites[(int)charaData.InclinationType - 1];
            }
            else
            {
                BackgroundImg.sprite = WakuBgSprites[(int)charaData.InclinationType - 1];
            }
        }

        public void ChangeCharacterImgColor(bool isUnlock)
        {
            CharacterImg.color = isUnlock ? Color.white : Color.black;
        }
    }
}
