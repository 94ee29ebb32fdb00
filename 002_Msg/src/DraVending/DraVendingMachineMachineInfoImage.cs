/*
 * Initialize looks up the character for a sprite id and loads its dot texture with the id
 * zero-padded to three characters, so "7" becomes "007". It picks the background sprite and
 * description colour by inclination type, where value 1 maps to index 0 of both arrays.
 */
namespace DraVending
{
    using UnityEngine;
    using UnityEngine.UI;
    using static CharacterGrothTable;

    public class DraVendingMachineMachineInfoImage : MonoBehaviour
    {
        public RawImage CharaImg;
        public Image BgImg;
        public TMPro.TextMeshProUGUI DescriptionText;

        public Sprite[] BgSprites;
        public Color[] InclinationTypeColor;

        public void Initialize(string spriteId)
        {
            var c = DataConvertBase<CharacterDataManager>.Instance.GetCharacterBySpriteId(spriteId);

            CharaImg.texture = DataConvertBase<CharacterDataManager>.Instance
                                .GetDotTextureById(spriteId.PadLeft(3, '0'));

            BgImg.sprite = BgSprites[(int)c.InclinationType - 1];

            DescriptionText.SetColor(InclinationTypeColor[(int)c.InclinationType - 1]);
        }
    }
}
