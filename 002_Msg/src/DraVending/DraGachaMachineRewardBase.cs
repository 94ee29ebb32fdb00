/*
 * Shows one drawn reward as a selectable tile in the results grid. SetRewardInfo fills it with
 * either a card thumbnail or a present image and lights a special effect for high-ranking rewards.
 * The touch-mode helpers turn the button image into a cursor that the results modal shows and
 * hides.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


namespace DraVending
{
    public class DraGachaMachineRewardBase : MonoBehaviour
    {
        private Color forcus_   = new Color(255,255,255,255);
        /// <summary>
        /// Zero alpha, so assigning this colour hides the button image without disabling the
        /// button.
        /// </summary>
        private Color invisable_ = new Color(255, 255, 255, 0);

        [HideInInspector]public Reward reward;
        public Button Button;
        public DraGachaMachineRewardResultsThumbnailCardTemp ThumbnailCardImg;
        public GameObject PresentObj;
        public Image PresentImg;

        [Space(15)][Header("=====【 Special LightImg 】=====")]
        public RewardPermutation SpecialLightType;
        public GameObject SpecialLightObj;

        public void SetRewardInfo(Reward data)
        {
            reward = data;

            // Card and present tiles share one object, and only one of the two children stays
            // active.
            ThumbnailCardImg.gameObject.SetActive(data.isCard);
            PresentObj.SetActive(!data.isCard);

            if (data.isCard)
                ThumbnailCardImg.SetImageByRewardRarity(data);
            else
            {
                ThumbnailCardImg.RarityImg.gameObject.SetActive(false);
                PresentImg.sprite = DataConvertBase<IkuseiCardDataManager>.Instance.PresentCache[data.RewardID];
            }

            RewardPermutation currentPermutation = GachaCardAndPresentManager.Instance
                                                                        .ConvertRewardTypeToPermutation(data.Rarity, data.RewardID.ToString(), -1);

            // The effect shows for any reward whose permutation ranks at or above the configured
            // SpecialLightType, so lowering that field lights more tiles.
            SpecialLightObj.SetActive(currentPermutation >= SpecialLightType);

            SettingMaskColorState();
        }

        void SettingMaskColorState()
        {
            // The highlighted colour is set to the normal colour, so hovering changes nothing.
            if (GameSetting.IsTouchMode)
            {
                var colors = Button.colors;
                colors.highlightedColor = colors.normalColor;
                Button.colors = colors;
            }
        }
        
        /// <summary>
        /// This Function is Use In Timeline
        /// </summary>
        public void SetInvisable()
        {
            gameObject.SetActive(false);
        }

        public void ChangeButtonSettingToTouchMode()
        {
            this.Button.transition = Selectable.Transition.None;
            this.Button.image.color = invisable_;
        }
        
        public void OnClicked()
        {
            // The click shows the cursor on this tile, and ShowRewardDetail hides it on every
            // other tile through HideCursorIfNeed.
            if (GameSetting.IsTouchMode)
            {
                Button.image.color = forcus_;
                Button.image.enabled = false;
                Button.image.enabled = true;
            }
        }
        
        public void HideCursorIfNeed()
        {
            if (GameSetting.IsTouchMode)
            {
                Button.image.color = invisable_;
            }
        }
    }
}
