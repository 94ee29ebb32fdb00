/*
 * Modal that shows a character's swim-suit thumbnail from the shared cache, looked up by the
 * SpriteId in the SwimDetailParam it receives. Locked entries are tinted black and unlocked ones
 * are shown in white. Cancel or the back button closes it with a null result.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DraVending
{
    //看比基尼的modal
    public class DraGachaShowSwimDetailModal : Modal
    {
        public Image SwimCharaImg;
        public Button FullScreenBtn;

        private SwimDetailParam param;

        [Header("=====【 Other 】=====")]
        [Space(10)]
        public SimpleGamePadCatcher SGPC;
        public class SwimDetailParam
        {
            public string SpriteId;
            public bool IsUnlock;
        }

        public override void OnActivateWidget(ModalOption Option)
        {
            ModalResult = false;
            AudioSystem.Common_MenuOpenSe();

            param = (SwimDetailParam)Option.Param;
            SetSwimCharaImg();
            SGPC.BindDefaultButtonAndAutoSelect(FullScreenBtn, .2f);
            SGPC.Cancel_ButtonDownAction = () => OnBack();
        }

        //去取得這個 SpriteId的水著資訊
        private void SetSwimCharaImg()
        {
            var swimSuit = GachaCardAndPresentManager.Instance.GetSwimThumbnailCacheBySpriteId(param.SpriteId);
            // Multiplying the sprite by black hides its colors, so a locked entry shows only as a
            // dark shape.
            var color = param.IsUnlock ? Color.white : Color.black;
            SwimCharaImg.sprite = swimSuit;
            SwimCharaImg.color = color;
        }

        #region close modal

        public void OnBack()
        {
            AudioSystem.Common_MenuCloseSe();
            Close(null);
        }

        #endregion
    }
}
