/*
 * Character select button showing the character's dot face and localized name, with its background
 * swapped between a normal sprite and a focused one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DraVending
{
    public class DraVendingMachineCharacterSelectButton : MonoBehaviour
    {
        public enum BtnType { OnNormal, OnFocus }
        public Image charaImg;
        public Image BgImg;
        public Button Button;

        /// <summary>
        /// The array is indexed by BtnType, so element 0 is the normal background and element 1 the
        /// focused one; at least two are needed.
        /// </summary>
        public Sprite[] BgSprites;

        public string CharaName;

        public void Initialize(string charaSpriteId)
        {
            var name = DataConvertBase<CharacterDataManager>.Instance.GetCharacterBySpriteId(charaSpriteId).Name;
            CharaName = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.CharacterName, name);
            // Face textures are keyed by a three-digit id: "7" becomes "007", while ids of three
            // or more digits stay unchanged.
            charaImg.sprite = DataConvertBase<CharacterDataManager>.Instance.GetDotFaceTextureById(charaSpriteId.PadLeft(3, '0'));
            BgImg.sprite = BgSprites[(int)BtnType.OnNormal];
        }

        public void SetOnFocusOrNot(bool isFocus)
        {
            BtnType type = isFocus ? BtnType.OnFocus : BtnType.OnNormal;
            BgImg.sprite = BgSprites[(int)type];
        }
    }
}
