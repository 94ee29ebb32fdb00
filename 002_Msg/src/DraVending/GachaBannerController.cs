/*
 * Sets the banner image for a gacha type by picking, from that type's sprites, the one for the
 * current language.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DraVending
{
    public class GachaBannerController : MonoBehaviour
    {
        public Image BannerImg;

        [Tooltip("Y, M, G")]
        public List<MutilingualSprites> BannerSprites;
        [Serializable]
        public class MutilingualSprites
        {
            public List<SimpleImageLanguageSwaper.ImageLanguageInfo> BannerMutilingualSprites;
        }

        public void SetBannerImg(int gachaType)
        {
            int type = gachaType;
            // gachaType indexes BannerSprites directly. Within that entry the last sprite matching
            // the language wins, and with no match the sprite stays as it was.
            foreach (var info in BannerSprites[type].BannerMutilingualSprites)
            {
                //因為這邊的Sprite長度用List的長度不見得會對
                if (info.targetLanguage == CommonTextManager.CurrentUseLanguage)
                    BannerImg.sprite = info.sprite;
            }
        }
    }
}
