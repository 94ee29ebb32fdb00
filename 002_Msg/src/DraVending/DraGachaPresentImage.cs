/*
 * Fills one present's display from its reward: the localized name and description, the cached
 * present sprite and, in touch mode, a background tint. The name, the description and the info
 * panel are optional and are skipped when unassigned, while PresentImg must be set.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace DraVending
{
    public class DraGachaPresentImage : MonoBehaviour
    {
        //道具圖片 : 透明底
        public Image PresentImg;

        //背景圖片(灰色)
        public Image StaticBackgroundImg;
        //灰色底圖顏色
        public Color TouchModeBGColor;

        //顯示道具詳細內容
        public bool ShowInfo;
        public GameObject Info;
        public TextMeshProUGUI PresentName;
        public TextMeshProUGUI PresentDescription;

        public void Initialize(Reward data)
        {
            SettingTouchModeUI();

            int id = data.RewardID;

            // RewardID is used directly as the key into both the present list and PresentCache, so
            // the present's sprite must already be in that cache before this runs.
            var presentKey = DataConvertBase<IkuseiCardDataManager>.Instance.GetPresentList()[id].Languagekey;

            if (Info != null)
                Info.SetActive(ShowInfo);

            if (PresentName != null)
                PresentName.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiPresent, presentKey);
            if (PresentDescription != null)
                PresentDescription.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiPresent, "info_" + presentKey);

            PresentImg.sprite = DataConvertBase<IkuseiCardDataManager>.Instance.PresentCache[id];
        }

        private void SettingTouchModeUI() {
            // Outside touch mode the background keeps whatever color it already has; nothing
            // resets it.
            if (GameSetting.IsTouchMode) {
                if (StaticBackgroundImg != null) {
                    StaticBackgroundImg.color = TouchModeBGColor;      
                }
            }
        }

    }
}
